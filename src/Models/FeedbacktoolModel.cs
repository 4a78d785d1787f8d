using Caliburn.Micro;
using FeedbackTool.Enums;
using FeedbackTool.Properties;
using System;
using System.ComponentModel.Composition;
using System.IO;

namespace FeedbackTool.Models
{
    /// <summary>
    /// FeedbacktoolModel class: the session of one start, shared by the bootstrapper and the main
    /// view model.
    /// </summary>
    [Export(typeof(IFeedbacktoolModel))]
    internal class FeedbacktoolModel : IFeedbacktoolModel
    {
        private const string BifScreenshotFilter = "*.png";
        private static readonly ILog Logger = LogManager.GetLogger(typeof(FeedbacktoolModel));
        private FileSystemWatcher _screenshotWatcher;

        /// <summary>
        /// Occurs when a new screenshot file is created in the session folder.
        /// </summary>
        public event EventHandler<FileInfo> NewScreenshotFileCreated;

        public Context CurrentContext { get; private set; }

        public string CurrentDiagnosisPage { get; private set; }

        public string PrintScreenPath { get; private set; }

        /// <summary>
        /// Keeps the arguments and starts watching the session folder for new screenshots.
        /// </summary>
        /// <param name="parsedArguments">The parsed arguments.</param>
        /// <returns>IFeedbacktoolModel object</returns>
        public IFeedbacktoolModel Ctor(ParsedArguments parsedArguments)
        {
            CurrentContext = parsedArguments.Context;
            CurrentDiagnosisPage = parsedArguments.XentryDiagnosisPage;
            PrintScreenPath = PrintScreenPathHelper.InitialPrintScreenPath;

            // The watcher raises its events on a thread-pool thread, so the handlers run off the UI
            // thread.
            _screenshotWatcher = new FileSystemWatcher(Settings.Default.CurrentSessionTargetDirectory, BifScreenshotFilter);
            _screenshotWatcher.Created += (sender, e) =>
            {
                Logger.Info($"New screenshot: {e.FullPath}");
                NewScreenshotFileCreated?.Invoke(this, new FileInfo(e.FullPath));
            };
            _screenshotWatcher.EnableRaisingEvents = true;

            return this;
        }

        /// <summary>
        /// Sends the session as a support package.
        /// </summary>
        /// <param name="comments">The comments.</param>
        /// <returns>The outcome of creating and uploading the package.</returns>
        public OperationResult Send(string comments)
        {
            return IoC.Get<ISupportPackageModel>().CreateAndUploadPackage(
                CurrentContext.ToString(),
                DiagnosisPlatformApiDataProxy.Platform.Fin,
                CurrentDiagnosisPage,
                comments);
        }
    }
}
