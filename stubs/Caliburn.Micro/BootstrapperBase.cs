// Stand-in for the bootstrapper of Caliburn.Micro's WPF package, which is not served: only the
// members that FeedbackTool's bootstrapper calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    /// <summary>
    /// Wires IoC to the overridable container methods, installs the WPF platform provider and
    /// hooks the application's start and unhandled exceptions.
    /// </summary>
    public abstract class BootstrapperBase
    {
        private readonly bool _useApplication;

        protected BootstrapperBase(bool useApplication = true)
        {
            _useApplication = useApplication;
        }

        /// <summary>
        /// The application this bootstrapper runs in; set by Start when useApplication is true.
        /// </summary>
        protected Application Application { get; set; }

        /// <summary>
        /// Sets up the framework once: assemblies, IoC, platform provider, Configure and the
        /// application events.
        /// </summary>
        public void Start()
        {
            if (!AssemblySource.Instance.Contains(GetType().Assembly))
            {
                AssemblySource.Instance.Add(GetType().Assembly);
            }

            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
            PlatformProvider.Current = new DispatcherPlatformProvider();

            Configure();

            if (_useApplication)
            {
                Application = Application.Current;
                Application.Startup += OnStartup;
                Application.DispatcherUnhandledException += OnUnhandledException;
            }
        }

        protected virtual void Configure()
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Shows the view model that IoC gives for T as the main window.
        /// </summary>
        protected void DisplayRootViewFor<T>(IDictionary<string, object> settings = null)
        {
            IoC.Get<IWindowManager>().ShowWindow(IoC.Get<T>(), null, settings);
        }
    }
}
