/*
 * Runs Data2PocketUpdateHandler against a small HTTP server on the loopback address and checks its
 * log and the download folder. A background thread answers /update.zip with the bytes a test put
 * in _zip, and any other path with 404. Execute hands the handler a URL and waits for an expected
 * log line. ListLogger gathers the handler's messages into a list shared under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AbApi.Models;
using AbCommons.Logging;
using Data2Pocket.AbApi.Handlers;
using Xunit;

namespace Data2Pocket.Tests
{
    public class UpdateHandlerTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _address;
        /// <summary>
        /// The folder the unpacked update is read from, one level above the test binaries.
        /// </summary>
        private readonly string _downloadDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Download"));
        private readonly List<string> _log = new List<string>();
        private byte[] _zip;

        public UpdateHandlerTests()
        {
            // A state file left by an earlier run would resume that run's download.
            if (Directory.Exists(_downloadDirectory))
            {
                Directory.Delete(_downloadDirectory, true);
            }

            // Port 0 lets the system pick a free port, which is released again so that
            // HttpListener can take it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            _address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            _listener.Prefixes.Add(_address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives. Closing the listener in Dispose
                    // makes it throw, which ends the loop through the catch.
                    var context = _listener.GetContext();
                    if (context.Request.Url.AbsolutePath == "/update.zip")
                    {
                        context.Response.OutputStream.Write(_zip, 0, _zip.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }

                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }

        private Data2PocketUpdateHandler Execute(string url, string expectedLog)
        {
            var data = new AbApiEventData { AppName = "Data2Pocket" };
            data.Data["url"] = url;
            data.Data["version"] = "2.0";
            var handler = new Data2PocketUpdateHandler { Data = data, Logger = new ListLogger(_log) };
            handler.Execute();
            // The handler may log after Execute returns, so this polls up to 200 times at 50 ms,
            // about 10 seconds. A null expectedLog skips the wait.
            for (var i = 0; i < 200 && expectedLog != null && !Logged(expectedLog); i++)
            {
                Thread.Sleep(50);
            }

            return handler;
        }

        private bool Logged(string text)
        {
            // Lines may be added from another thread, so reads take the same lock as
            // ListLogger.Add.
            lock (_log)
            {
                return _log.Any(line => line.Contains(text));
            }
        }

        [Fact]
        public void ZipIsDownloadedAndUnpacked()
        {
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    // A folder entry, a file inside it and an empty top-level file check that both
                    // folders and files get unpacked.
                    zip.CreateEntry("program/");
                    using (var writer = new StreamWriter(zip.CreateEntry("program/Data2Pocket.exe").Open()))
                    {
                        writer.Write("new program");
                    }

                    zip.CreateEntry("readme.txt");
                }

                _zip = stream.ToArray();
            }

            Execute(_address + "update.zip", "Successfully downloaded");

            Assert.Equal("new program", File.ReadAllText(Path.Combine(_downloadDirectory, "program", "Data2Pocket.exe")));
            // Only readme.txt may remain at the top, so neither the downloaded zip nor any other
            // file is left beside it.
            Assert.Equal(new[] { "readme.txt" }, Directory.GetFiles(_downloadDirectory).Select(Path.GetFileName));
            Assert.True(Logged("ready to be installed"));
        }

        [Fact]
        public void CorruptZipIsNotReportedAsReady()
        {
            // Three bytes are no zip archive. The download succeeds, but unpacking must fail and
            // no ready message may follow.
            _zip = new byte[] { 1, 2, 3 };

            Execute(_address + "update.zip", "Successfully downloaded");

            Assert.True(Logged("Could not unzip"));
            Assert.False(Logged("ready to be installed"));
        }

        [Fact]
        public void MissingUpdateUnreachableServerAndOtherSchemeAreRefused()
        {
            Execute(_address + "missing.zip", "Could not find the update");
            Assert.True(Logged("Could not find the update"));
            // Nothing is expected to accept connections on port 1, so the download cannot reach
            // the server.
            Execute("http://127.0.0.1:1/unreachable.zip", "not reachable");
            Assert.True(Logged("Download URL is not reachable"));

            // The ftp scheme fails validation, so there is no log to wait for, and no
            // update.zip.xml state file may appear.
            var handler = Execute("ftp://127.0.0.1/update.zip", null);
            Assert.False(handler.Validate());
            Assert.False(File.Exists(Path.Combine(_downloadDirectory, "update.zip.xml")));
        }

        /// <summary>
        /// Appends every message to the shared list under its lock, so the polling in Logged sees
        /// whole lines.
        /// </summary>
        private class ListLogger : ILogger
        {
            private readonly List<string> _lines;

            public ListLogger(List<string> lines)
            {
                _lines = lines;
            }

            public void Info(string message) => Add(message);

            public void Error(string message) => Add(message);

            public void Error(Exception exception) => Add(exception.Message);

            public void Error(string message, Exception exception) => Add(message + " " + exception.Message);

            private void Add(string line)
            {
                lock (_lines)
                {
                    _lines.Add(line);
                }
            }
        }
    }
}
