using Caliburn.Micro;
using FeedbackTool.Models;
using FeedbackTool.Properties;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using System.Windows;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// CreateScreenshotViewModel class: the dialog that waits while the user arranges the screen.
    /// </summary>
    [Export(typeof(ICreateScreenshotViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CreateScreenshotViewModel : Screen, ICreateScreenshotViewModel
    {
        private const int BifHiddenDelayMilliseconds = 300;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CreateScreenshotViewModel));

        /// <summary>
        /// Takes the screenshot into the session folder, where the model's folder watcher picks it
        /// up for the list, and closes the dialog.
        /// </summary>
        public void TakeScreenshot()
        {
            // The dialog is hidden first and the screen given a moment to redraw without it, so it
            // does not show up in the capture.
            (GetView() as Window)?.Hide();
            Thread.Sleep(BifHiddenDelayMilliseconds);

            var screenshotPath = Path.Combine(
                Settings.Default.CurrentSessionTargetDirectory,
                $"Screenshot_{DateTime.Now:yyyyMMdd_HHmmss_fff}.png");
            Logger.Info($"Taking screenshot {screenshotPath}");
            IoC.Get<IPrintScreenModel>().CreateAndSaveFullScreenPicture(screenshotPath);

            TryCloseAsync();
        }

        /// <summary>
        /// Closes the dialog without a screenshot.
        /// </summary>
        public void Cancel()
        {
            TryCloseAsync();
        }
    }
}
