// Example of the AbApi host's part for the update handler: the event data from the arguments
// (url and version), a console logger, Execute; the download finishes on its own thread.
using System;
using AbApi.Models;
using AbCommons.Logging;
using Data2Pocket.AbApi.Handlers;

namespace UpdateHost
{
    class Program
    {
        static void Main(string[] args)
        {
            var data = new AbApiEventData { AppName = "Data2Pocket" };
            data.Data["url"] = args[0];
            data.Data["version"] = args.Length > 1 ? args[1] : "";
            new Data2PocketUpdateHandler { Data = data, Logger = new ConsoleLogger() }.Execute();
        }
    }

    class ConsoleLogger : ILogger
    {
        public void Info(string message) => Console.WriteLine("INFO  " + message);

        public void Error(string message) => Console.WriteLine("ERROR " + message);

        public void Error(Exception exception) => Console.WriteLine("ERROR " + exception);

        public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + " " + exception);
    }
}
