// Stand-in for the maker's AbCommons library (not served by any registry): ApplicationPathHelper.
using System;

namespace AbCommons.Helper
{
    /// <summary>
    /// Tells where the running program lives.
    /// </summary>
    public static class ApplicationPathHelper
    {
        /// <summary>
        /// Gets the folder of the running program.
        /// </summary>
        public static string GetApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
