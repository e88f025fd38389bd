// Stand-in for the maker's AbCommons library (not served by any registry): the logger that the AbApi host hands to its handlers.
using System;

namespace AbCommons.Logging
{
    /// <summary>
    /// Writes a handler's messages to the host's log.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs an information.
        /// </summary>
        void Info(string message);

        /// <summary>
        /// Logs an error message.
        /// </summary>
        void Error(string message);

        /// <summary>
        /// Logs an exception.
        /// </summary>
        void Error(Exception exception);

        /// <summary>
        /// Logs an error message with its exception.
        /// </summary>
        void Error(string message, Exception exception);
    }
}
