// Stand-in for WindowManager of Caliburn.Micro's WPF package, which is not served: finds a view by
// name only, without Caliburn's conventions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    /// <summary>
    /// Shows a view model in the window named after it: X.ViewModels.NameViewModel is shown in
    /// X.Views.NameView.
    /// </summary>
    public class WindowManager : IWindowManager
    {
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            return CreateWindow(rootModel, context, settings).ShowDialog();
        }

        public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, context, settings).Show();
        }

        private static Window CreateWindow(object rootModel, object context, IDictionary<string, object> settings)
        {
            var viewName = rootModel.GetType().FullName
                .Replace(".ViewModels.", ".Views.")
                .Replace("ViewModel", "View");
            var viewType = rootModel.GetType().Assembly.GetType(viewName)
                ?? throw new InvalidOperationException($"No view {viewName} for {rootModel.GetType().FullName}.");
            // Casting here makes any view that is not a Window throw InvalidCastException, whereas
            // Caliburn's WindowManager wraps such a view in a new Window.
            var window = (Window)Activator.CreateInstance(viewType);

            window.DataContext = rootModel;
            if (rootModel is IHaveDisplayName && window.ReadLocalValue(Window.TitleProperty) == DependencyProperty.UnsetValue)
            {
                window.SetBinding(Window.TitleProperty, new Binding(nameof(IHaveDisplayName.DisplayName)));
            }

            foreach (var setting in settings ?? new Dictionary<string, object>())
            {
                viewType.GetProperty(setting.Key)?.SetValue(window, setting.Value);
            }

            var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive)
                ?? Application.Current?.MainWindow;
            if (owner != null && owner != window && owner.IsVisible)
            {
                window.Owner = owner;
            }

            (rootModel as IViewAware)?.AttachView(window, context);
            (rootModel as IActivate)?.ActivateAsync(CancellationToken.None);

            if (rootModel is IGuardClose guard)
            {
                // This waits on CanCloseAsync inside Closing, unlike Caliburn, which cancels the
                // close and closes again once the guard allows it.
                window.Closing += (sender, e) => e.Cancel = !guard.CanCloseAsync(CancellationToken.None).GetAwaiter().GetResult();
            }

            if (rootModel is IDeactivate deactivatable)
            {
                window.Closed += (sender, e) => deactivatable.DeactivateAsync(true, CancellationToken.None);
            }

            return window;
        }
    }
}
