namespace FeedbackTool.ViewModels
{
    internal interface ICreateScreenshotViewModel
    {
        /// <summary>
        /// Hides the dialog, saves a capture of the whole screen into the session folder and
        /// closes the dialog.
        /// </summary>
        void TakeScreenshot();

        void Cancel();
    }
}
