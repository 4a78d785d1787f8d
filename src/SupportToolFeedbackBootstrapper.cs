/*
 * Starts the WPF application through Caliburn.Micro, uses a MEF container as the service locator,
 * and lets only one instance run. The constructor calls Start, after which Configure builds the
 * container and sets up log4net. OnStartup then uses a named mutex to decide whether this process
 * is the first instance. The first instance runs Application_Startup and keeps a background thread
 * that brings the main window forward whenever the named event is signalled. A later instance only
 * signals that event and shuts down. Argument errors and unhandled dispatcher exceptions end the
 * process through Exit, each with its own exit code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using FeedbackTool.Localization;
using FeedbackTool.Models;
using FeedbackTool.ViewModels;
using log4net;
using log4net.Config;
using static System.Environment;
using static System.Threading.Thread;
using static FeedbackTool.Properties.Settings;

namespace FeedbackTool
{
    internal class ParsedArguments
    {
        private const string BifContextDiagnosis = "DIAGNOSIS";
        private const string BifContextSystem = "SYSTEM";

        /// <summary>
        /// Expects a context that ParseArguments has already checked and upper-cased; a null
        /// context throws on the Equals call.
        /// </summary>
        public ParsedArguments(string context, string xentryDiagnosisPage)
        {
            // Only the exact string "DIAGNOSIS" gives Diagnosis; every other string, including
            // lower-case "diagnosis", maps to System.
            Context = context.Equals(BifContextDiagnosis)
                ? Enums.Context.Diagnosis
                : Enums.Context.System;
            XentryDiagnosisPage = xentryDiagnosisPage;
        }

        public Enums.Context Context { get; }

        public string XentryDiagnosisPage { get; }
    }

    public class SupportToolFeedbackBootstrapper : BootstrapperBase
    {
        #region fields

        private CompositionContainer _container;

        /// <summary>
        /// These names are shared across processes on the machine, and every instance must use the
        /// same values for the single-instance handshake to work.
        /// </summary>
        private const string BifUniqueEventName = "3fe7c3fe-454d-4292-8f72-3c4a1ebd56e2";
        private const string BifUniqueMutexName = "12aa9b8a-126e-4696-a2a3-7489b2abb348";

        private Mutex _mutex;
        private EventWaitHandle _eventWaitHandle;

        #endregion fields

        private const int BifWindowHeight = 630;
        private const int BifWindowWidth = 720;

        private const string BifModeDiagnosis = "DIAGNOSIS";
        private const string BifModeSystem = "SYSTEM";

        /// <summary>
        /// The count check accepts two or three arguments, but only the first two are ever read.
        /// </summary>
        private const int BifExpectedMinNumberOfParameters = 2;
        private const int BifExpectedMaxNumberOfParameters = 3;

        /// <summary>
        /// Exit codes passed to Environment.Exit: -1 for an unhandled exception, and 1 to 4 for the
        /// argument checks in the order ParseArguments runs them.
        /// </summary>
        private const int BifExitCodeUnhandledException = -1;
        private const int BifExitCodeUnexpectedNumberOfParameters = 1;
        private const int BifExitCodeParameterContextMissing = 2;
        private const int BifExitCodeParameterValueContextUnknown = 3;
        private const int BifExitCodeParameterPageMissing = 4;

        /// <summary>
        /// Passing true lets the base class attach to the running WPF Application; Start then
        /// triggers Configure and the startup handling.
        /// </summary>
        public SupportToolFeedbackBootstrapper() : base(true)
        {
            Start();
        }

        protected override void Configure()
        {
            // Every assembly that Caliburn scans goes into one aggregate catalog, so GetInstance
            // can resolve exports from any of them.
            _container =
                new CompositionContainer(
                    new AggregateCatalog(AssemblySource.Instance.Select(x => new AssemblyCatalog(x)).OfType<ComposablePartCatalog>()));

            var batch = new CompositionBatch();

            batch.AddExportedValue<IWindowManager>(new WindowManager());
            batch.AddExportedValue<IEventAggregator>(new EventAggregator());
            batch.AddExportedValue(_container);

            _container.Compose(batch);

            XmlConfigurator.Configure();

            // Lets XAML actions pass $mousepoint, the mouse position relative to the event source;
            // the value is null when the event arguments are not MouseEventArgs.
            MessageBinder.SpecialValues.Add("$mousepoint", ctx => (ctx.EventArgs as MouseEventArgs)?.GetPosition(ctx.Source));
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            Logger.Debug("-----------------------------------------------------");

            // The out flag is true only when this call created the named mutex, meaning no other
            // running instance already holds it.
            _mutex = new Mutex(true, BifUniqueMutexName, out var bBifIsFirstInstance);
            Logger.Debug($"is this the first instance? {bBifIsFirstInstance}");
            // The event is auto-reset: each Set releases one WaitOne and then resets itself, so
            // each later launch causes exactly one activation.
            _eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, BifUniqueEventName);

            GC.KeepAlive(_mutex);

            if (bBifIsFirstInstance)
            {
                Logger.Debug("do stuff for first instance");
                // Startup work runs before the listener thread starts; the thread is marked as
                // background so it does not keep the process running at shutdown.
                Application_Startup(sender, e);
                new Thread(() =>
                {
                    // WaitOne blocks until another instance calls Set; the loop has no exit and
                    // ends only when the process ends.
                    while (_eventWaitHandle.WaitOne())
                    {
                        Logger.Debug("first instance activated");
                        // Window changes are sent to the UI thread because this loop runs on a
                        // worker thread.
                        Application.Current.Dispatcher.BeginInvoke(
                            (Action) (() =>
                            {
                                if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                                {
                                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                                }
                                Application.Current.MainWindow.Activate();
                                // Switching Topmost on and then straight off raises the window
                                // above the others without leaving it pinned on top.
                                Application.Current.MainWindow.Topmost = true;
                                Application.Current.MainWindow.Topmost = false;
                                Application.Current.MainWindow.Focus();
                                Application.Current.MainWindow.Show();
                            }));
                    }
                })
                { IsBackground = true }.Start();
            }
            else
            {
                Logger.Debug("activate first instance");
                // Wakes the first instance's listener thread; this instance shows no window
                // because it never reaches Application_Startup or base.OnStartup.
                _eventWaitHandle.Set();
                Logger.Debug("Terminate this instance.");
                Application.Shutdown();
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The culture is set first so that later resource look-ups, including the argument
            // prefixes and the message texts, use it.
            SetCurrentUiCulture();
            var sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Logger.Info("******************************************************************************");
            Logger.Info($"Feedback Tool Version {sVersion} starts");
            // Relative paths used later resolve against the executable's folder, not the folder
            // the tool was launched from.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Logger.Info($"Working dir set to: {Directory.GetCurrentDirectory()}");

            // Leaves an empty session directory, so nothing from an earlier run remains when this
            // run writes to it.
            PrepareEnvironment();

            // The screen is captured before the root view is displayed, so the tool's own window
            // is not in the picture; an invalid command line exits only after this capture.
            IoC.Get<IPrintScreenModel>().CreateAndSaveFullScreenPicture(PrintScreenPathHelper.InitialPrintScreenPath);
            ParsedArguments parsedArguments = ParseArguments(e);

            IoC.Get<IFeedbacktoolModel>()
                .Ctor(parsedArguments);
            // Setting equal minimum and maximum values fixes the root window at 720 by 630.
            dynamic settings = new ExpandoObject();
            settings.MaxWidth = BifWindowWidth;
            settings.MinWidth = BifWindowWidth;
            settings.MaxHeight = BifWindowHeight;
            settings.MinHeight = BifWindowHeight;
            DisplayRootViewFor<IFeedbackToolViewModel>(settings);
            base.OnStartup(sender, e);
        }

        private void PrepareEnvironment()
        {
            // The existing directory is deleted recursively with its contents; any I/O failure,
            // such as a locked file, goes up to the caller.
            if (Directory.Exists(Default.CurrentSessionTargetDirectory))
            {
                Directory.Delete(Default.CurrentSessionTargetDirectory, true);
            }

            Directory.CreateDirectory(Default.CurrentSessionTargetDirectory);
        }

        private static void SetCurrentUiCulture()
        {
            // The culture is always English; if setting it fails, the previous UI culture stays in
            // effect and the error is only logged.
            var culture = "en";
            try
            {
                CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Logger.Info($"Switching to language: {culture}...");
                Logger.Info("...successful.");
            }
            catch (Exception exception)
            {
                //fallback to default value in main resource file
                Logger.Error($"...unsuccessful! Could not set CurrentUICulture to locale: {culture}");
                Logger.Error(exception.Message);
            }
        }

        #region Argument-Parsing

        /// <summary>
        /// Runs the checks in a fixed order and stops the process at the first failure: argument
        /// count, prefix of the first argument, value of the first argument, prefix of the second
        /// argument. Exit ends the process, so each later step can rely on the earlier checks
        /// having passed, for example that e.Args has at least two entries.
        /// </summary>
        private static ParsedArguments ParseArguments(StartupEventArgs e)
        {
            Logger.Info($"Application was called with the following command: {CommandLine}");

            int nNumberOfParameters = e.Args.Length;

            if (nNumberOfParameters < BifExpectedMinNumberOfParameters || nNumberOfParameters > BifExpectedMaxNumberOfParameters)
            {
                Logger.Error($"Parsing arguments detected an error: Expected number of arguments ({BifExpectedMinNumberOfParameters} to {BifExpectedMaxNumberOfParameters}) is invalid. " +
                             $"Will show message box with text 'MessageBox_WrongCallParamCount'.");
                MessageBox.Show(
                    Resources.MessageBox_WrongCallParamCount,
                    Resources.Header,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                Exit(BifExitCodeUnexpectedNumberOfParameters);
            }

            bool bGiven;
            string sBifArg1 = Resources.Argument1;
            bGiven = e.Args[0].StartsWith(sBifArg1);
            if (!bGiven)
            {
                Logger.Error($"Parsing arguments detected an error: First argument is not '{sBifArg1}'. Will show message box with text 'MessageBox_WrongCallParam1'.");
                MessageBox.Show(
                    Resources.MessageBox_WrongCallParam1,
                    Resources.Header,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                Exit(BifExitCodeParameterContextMissing);
            }

            // Replace removes every occurrence of the prefix, not only the leading one; the rest
            // is trimmed and upper-cased, so the prefix followed by " system " yields "SYSTEM".
            string sBifA1Value = e.Args[0]
                .Replace(sBifArg1, string.Empty)
                .Trim()
                .ToUpper();

            if (!(sBifA1Value.Equals(BifModeDiagnosis)
                  || sBifA1Value.Equals(BifModeSystem)))
            {
                Logger.Error($"Parsing arguments detected an error: First argument value is not 'DIAGNOSIS' or 'SYSTEM'. Will show message box with text 'MessageBox_WrongCallParam1'.");
                MessageBox.Show(
                    Resources.MessageBox_WrongCallParam1,
                    Resources.Header,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                Exit(BifExitCodeParameterValueContextUnknown);
            }

            string sBifArg2 = Resources.Argument2;
            bGiven = e.Args[1].StartsWith(sBifArg2);
            if (!bGiven)
            {
                Logger.Error($"Parsing arguments detected an error: Second argument is not '{sBifArg2}'. Will show message box with text 'MessageBox_WrongCallParam2'.");
                MessageBox.Show(
                    Resources.MessageBox_WrongCallParam2,
                    Resources.Header,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                Exit(BifExitCodeParameterPageMissing);
            }

            // The page value keeps its case and any surrounding spaces; an argument equal to the
            // bare prefix yields an empty page.
            string sBifA2Value = e.Args[1].Replace(sBifArg2, string.Empty);

            return new ParsedArguments(sBifA1Value, sBifA2Value);
        }

        #endregion Argument-Parsing

        #region HandleExceptions

        /// <summary>
        /// Environment.Exit ends the process at once with the given code, so this method never
        /// returns to its caller.
        /// </summary>
        private static void Exit(int exitCode)
        {
            Logger.Error($"Closing application with exit code {exitCode}.");
            Environment.Exit(exitCode);
        }

        #endregion HandleExceptions

        #region OverridesBootstrapperBase

        protected override object GetInstance(Type serviceType, string key)
        {
            // A non-empty key is used directly as the contract name; otherwise the contract name
            // is taken from the requested type.
            var contract = string.IsNullOrEmpty(key)
                ? AttributedModelServices.GetContractName(serviceType)
                : key;
            var exports = _container.GetExportedValues<object>(contract).ToList();

            if (exports.Any())
            {
                // When several parts export the same contract, the first one the container returns
                // is used; if none is found, an exception is thrown.
                return exports.First();
            }

            throw new Exception($"Could not locate any instances of contract {contract}.");
        }

        protected override IEnumerable<object> GetAllInstances(Type serviceType)
        {
            // Unlike GetInstance, an unmatched contract yields an empty sequence instead of an
            // exception.
            return _container.GetExportedValues<object>(AttributedModelServices.GetContractName(serviceType));
        }

        protected override void BuildUp(object instance)
        {
            // Fills the imports of an object created outside the container once, without
            // recomposition.
            AttributedModelServices.SatisfyImportsOnce(_container, instance);
        }

        #endregion OverridesBootstrapperBase

        #region LoggerInstance

        private static readonly ILog Logger = LogManager.GetLogger(typeof(SupportToolFeedbackBootstrapper));

        #endregion LoggerInstance

        protected override void OnUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception as handled stops WPF's default crash handling; the Exit call
            // below then ends the process with code -1.
            e.Handled = true;
            // The outer message, followed by the inner message on a new line when there is one,
            // becomes the format argument; for example, outer "A" with inner "B" gives "A" +
            // NewLine + "B".
            string sExceptionMessage = string.Format(Resources.MessageBox_UnhandledExceptionShutdownApplication, e.Exception.Message + (e.Exception.InnerException != null ? NewLine + e.Exception.InnerException.Message : null));

            Logger.Error(sExceptionMessage);
            Logger.Error(e.Exception.StackTrace);

            base.OnUnhandledException(sender, e);

            Logger.Info($"Application will be closed with return code {BifExitCodeUnhandledException}");
            Exit(BifExitCodeUnhandledException);
        }
    }
}
