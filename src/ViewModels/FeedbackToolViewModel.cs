using Caliburn.Micro;
using Evlelix.DiagnosisPlatform;
using FeedbackTool.Enums;
using FeedbackTool.Localization;
using FeedbackTool.Models;
using FeedbackTool.Properties;
using FeedbackTool.ViewModels.MessageBoxes;
using FeedbackTool.Views;
using log4net;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// FeedbackToolViewModel class
    /// </summary>
    [Export(typeof(IFeedbackToolViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FeedbackToolViewModel : Screen, IFeedbackToolViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(FeedbackToolViewModel));
        private const int BifExitCodeSendSupportPackageSuccessful = 0;
        private const int BifExitCodeSendSupportPackageUnsuccessful = -2;
        private readonly IFeedbacktoolModel _feedbackToolModel;
        private bool _isBusy;
        private string _evaluationComments;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackToolViewModel" /> class.
        /// </summary>
        public FeedbackToolViewModel()
        {
            MediaElements = new NotifyObservableCollection<IScreenshotElementViewModel>();

            DisplayName = Resources.Header;

            _feedbackToolModel = IoC.Get<IFeedbacktoolModel>();
            _feedbackToolModel.NewScreenshotFileCreated += Model_OnNewScreenshotFileCreated;

            // The initial print screen is added before any screenshot created later, so it ends up
            // last once newer ones are inserted at the front.
            AddMediaElement(new FileInfo(_feedbackToolModel.PrintScreenPath));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [evaluation comment].
        /// </summary>
        /// <value>
        /// <c>true</c> if [evaluation comment]; otherwise, <c>false</c>.
        /// </value>
        public bool CheckBoxStateEvaluationComment { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the evaluation comment.
        /// </summary>
        /// <value>
        /// The evaluation comment.
        /// </value>
        public string EvaluationComment
        {
            get
            {
                // The stored text is kept while the checkbox is off, so ticking it again brings
                // the earlier text back.
                return CheckBoxStateEvaluationComment
                    ? this._evaluationComments
                    : string.Empty;
            }
            set { _evaluationComments = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Determines whether [is current context diagnosis].
        /// </summary>
        public bool IsCurrentContextDiagnosis
        {
            get
            {
                return _feedbackToolModel.CurrentContext.Equals(Context.Diagnosis);
            }
        }

        /// <summary>
        /// Determines whether [is current context system].
        /// </summary>
        public bool IsCurrentContextSystem
        {
            get
            {
                return _feedbackToolModel.CurrentContext.Equals(Context.System);
            }
        }

        /// <summary>
        /// Gets the media elements.
        /// </summary>
        public NotifyObservableCollection<IScreenshotElementViewModel> MediaElements { get; private set; }

        /// <summary>
        /// Adds the marking.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        public void AddMarking(IScreenshotElementViewModel dataContext)
        {
            dynamic settings = new ExpandoObject();
            settings.WindowState = WindowState.Maximized;

            var model = IoC.Get<IAddMarkingViewModel>().Ctor(dataContext.MediaThumbnailPath);

            IoC.Get<IWindowManager>().ShowDialog(model, null, settings);

            // Runs after the modal marking dialog closes so the thumbnail picks up the edited
            // image.
            dataContext.RefreshImage();
        }

        /// <summary>
        /// Creates the and add new screenshot.
        /// </summary>
        public void CreateAndAddNewScreenshot()
        {
            // The main window is hidden so it does not show up in the screenshot; ShowDialog
            // blocks until the capture dialog closes, then the window is shown again.
            Application.Current.MainWindow.Hide();

            dynamic settings = new ExpandoObject();
            settings.WindowState = WindowState.Normal;

            var model = IoC.Get<ICreateScreenshotViewModel>();
            IoC.Get<IWindowManager>().ShowDialog(model, null, settings);

            Application.Current.MainWindow.Show();
        }

        /// <summary>
        /// Deletes the media.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        public void DeleteMedia(IScreenshotElementViewModel dataContext)
        {
            var screenshotDeleteQuestionViewModel = new OptionMessageBoxViewModel
            {
                MessageBoxType = MessageBoxType.Question,
                MessageBoxText = Resources.ConfirmDeleteScreenshot,
                LeftButtonText = Resources.Button_Yes,
                RightButtonText = Resources.Button_No
            };

            var messageBox = new OptionMessageBoxView { DataContext = screenshotDeleteQuestionViewModel };
            messageBox.ShowDialog();

            if (messageBox.LeftButtonClicked)
            {
                // The element leaves the list before its file is deleted.
                MediaElements.Remove(dataContext);
                var model = IoC.Get<IScreenshotElementModel>().Ctor(dataContext.MediaThumbnailPath);
                model.DeleteMediaFile();
            }
        }

        /// <summary>
        /// Sends this instance.
        /// </summary>
        public void Send()
        {
            IsBusy = true;

            // Starts as Error so that if the worker throws before assigning, the completion
            // handler shows an error box instead of exiting as a success.
            var result = new OperationResult(ResultType.Error, null);

            var bgw = new BackgroundWorker();
            // The send runs off the UI thread so the busy indicator can render; Comments is read
            // here on the worker thread.
            bgw.DoWork += (e, s) =>
                {
                    var formattedComments = PrepareCommentText(Comments);
                    result = _feedbackToolModel.Send(formattedComments);
                };

            // RunWorkerCompleted is raised on the thread that called RunWorkerAsync, so the
            // dialogs and IsBusy updates below run on the UI thread.
            bgw.RunWorkerCompleted += (e, s) =>
                {
                    IsBusy = false;
                    if (result.Type == ResultType.Success)
                    {
                        Logger.Info("Showing tooltip");
                        ToolTipHelper.LaunchToolTipTool(ToolTipHelper.CreateMessageFile(Resources.Tooltip_Title, Resources.Tooltip_Message, Settings.Default.ToolTipTimeout, "message", Resources.Tooltip_Header));
                        Logger.Info("Closing app");
                        // Environment.Exit ends the process at once, so nothing after this call in
                        // the Success branch runs.
                        Exit(BifExitCodeSendSupportPackageSuccessful);
                    }
                    else
                    {
                        var messageBoxModel = new SimpleMessageBoxViewModel
                        {
                            MessageBoxType = MessageBoxType.Error,
                            MessageBoxText = result.ErrorMessage,
                            OkButtonText = Resources.Button_Ok
                        };

                        new SimpleMessageBoxView { DataContext = messageBoxModel }.ShowDialog();
                    }

                    // A Fatal result first shows the error box in the else branch above, then
                    // exits once the user closes it; an Error result leaves the app open for
                    // another try.
                    if (result.Type == ResultType.Fatal)
                    {
                        Logger.Info("Closing app");
                        Exit(BifExitCodeSendSupportPackageUnsuccessful);
                    }
                };

            bgw.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the information document.
        /// </summary>
        public void ShowInfoDocument()
        {
            string infoDocument;

            // Only German and Spanish have their own documents; every other UI language gets the
            // English one.
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "de":
                    infoDocument = "AddOn_ReleaseInfo_DE.pdf";
                    break;

                case "es":
                    infoDocument = "AddOn_ReleaseInfo_ES.pdf";
                    break;

                default:
                    infoDocument = "AddOn_ReleaseInfo_EN.pdf";
                    break;
            }

            StartProcessForInfoDocument(infoDocument);
        }

        /// <summary>
        /// Exits the specified exit code.
        /// </summary>
        /// <param name="exitCode">The exit code.</param>
        private static void Exit(int exitCode)
        {
            Logger.Error(string.Format("Closing application with exit code {0}.", exitCode));

            Environment.Exit(exitCode);
        }

        /// <summary>
        /// Starts the process for information document.
        /// </summary>
        /// <param name="infoDocument">The information document.</param>
        private static void StartProcessForInfoDocument(string infoDocument)
        {
            try
            {
                var currentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // If the assembly directory cannot be resolved, the bare file name is started
                // relative to the working directory.
                if (currentDirectory != null)
                {
                    infoDocument = Path.Combine(currentDirectory, infoDocument);
                }

                Process.Start(infoDocument);
            }
            catch (Exception exception)
            {
                Logger.Error("Could not find help document: " + infoDocument);
                Logger.Info(exception.Message);
            }
        }

        /// <summary>
        /// Adds a media element.
        /// </summary>
        /// <param name="newScreenshot">The new screenshot.</param>
        private void AddMediaElement(FileInfo newScreenshot)
        {
            var fileCheck = new FileOperationService();

            var isLocked = true;
            // Busy-waits with no delay or timeout until the screenshot file is no longer locked; a
            // file that stays locked blocks the caller forever.
            while (isLocked)
            {
                isLocked = fileCheck.IsFileLocked(newScreenshot.FullName);
            }

            var screenshotElement = IoC.Get<IScreenshotElementViewModel>().Ctor(newScreenshot.FullName);

            // Index 0 puts the newest screenshot first in the list.
            MediaElements.Insert(0, screenshotElement);
        }

        /// <summary>
        /// Models the on new screenshot file created.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="newScreenshot">The new screenshot.</param>
        private void Model_OnNewScreenshotFileCreated(object sender, FileInfo newScreenshot)
        {
            AddMediaElement(newScreenshot);
        }

        /// <summary>
        /// Prepares the comment text.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>Formatted comments</returns>
        private string PrepareCommentText(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Line breaks (CRLF, lone CR or LF) and semicolons each become one space, so
                // "a;b\r\nc" becomes "a b c". Null or empty input is returned unchanged.
                return Regex.Replace(input, @"\r\n?|\n|;", " ");
            }

            return input;
        }
    }
}
