/*
 * Builds the default screenshot path by joining the current session's target directory, read from
 * application settings, with a fixed file name.
 */
using FeedbackTool.Properties;
using System.IO;

namespace FeedbackTool.Models
{
    public static class PrintScreenPathHelper
    {
        private const string BifPrintScreenName = "Printscreen.png";

        /// <summary>
        /// Gets the initial printscreen path.
        /// </summary>
        public static string InitialPrintScreenPath
        {
            get
            {
                // The setting is read again on every access, so the path follows its current
                // value.
                var currentSessionSupportPackageDirectory = Settings.Default.CurrentSessionTargetDirectory;
                return Path.Combine(currentSessionSupportPackageDirectory, BifPrintScreenName);
            }
        }
    }
}
