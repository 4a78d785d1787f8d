// Stand-in for the diagnosis platform's notification tool (a host program, not rebuilt): the
// message goes into a file in the temp folder, and launching the tool writes it to standard output.
using System;
using System.IO;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Shows notifications through the platform's tooltip tool.
    /// </summary>
    public static class ToolTipHelper
    {
        /// <summary>
        /// Writes the notification into a new message file and returns its path.
        /// </summary>
        public static string CreateMessageFile(string title, string message, int timeout, string type, string header)
        {
            var messageFile = Path.GetTempFileName();
            File.WriteAllLines(messageFile, new[] { title, message, timeout.ToString(), type, header });
            return messageFile;
        }

        /// <summary>
        /// Shows the notification of the message file.
        /// </summary>
        public static void LaunchToolTipTool(string messageFile)
        {
            Console.WriteLine(File.ReadAllText(messageFile));
        }
    }
}
