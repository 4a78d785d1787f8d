using System.Windows;

namespace FeedbackTool.Extensions
{
    /// <summary>
    /// Extensions for the tool's windows.
    /// </summary>
    public static class WindowExtensions
    {
        /// <summary>
        /// Centres the window on its owner when it opens, so the owner may be set after this call.
        /// </summary>
        public static void PositionWindow(this Window window)
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
