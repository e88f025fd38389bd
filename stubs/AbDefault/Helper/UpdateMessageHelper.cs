// Stand-in for the maker's AbDefault library (not served by any registry): it logs the ready update instead of showing the maker's window.
using AbCommons.Logging;

namespace AbDefault.Helper
{
    /// <summary>
    /// Tells the user that an update is ready.
    /// </summary>
    public static class UpdateMessageHelper
    {
        /// <summary>
        /// Reports that the update of the application is ready to be installed.
        /// </summary>
        public static void ShowUpdateAvailable(string appName, string message, ILogger logger)
        {
            logger?.Info("Update for " + appName + " is ready to be installed. " + message);
        }
    }
}
