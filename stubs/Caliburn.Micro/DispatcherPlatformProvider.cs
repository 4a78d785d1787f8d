// Stand-in for the WPF platform provider of Caliburn.Micro's WPF package, which is not served: runs
// Caliburn's UI-thread work on the application's dispatcher and closes window views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    /// <summary>
    /// Platform provider for WPF applications.
    /// </summary>
    public class DispatcherPlatformProvider : DefaultPlatformProvider
    {
        private static Dispatcher Dispatcher => Application.Current?.Dispatcher;

        public override void OnUIThread(Action action)
        {
            if (Dispatcher == null || Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.Invoke(action);
            }
        }

        public override void BeginOnUIThread(Action action)
        {
            if (Dispatcher == null)
            {
                action();
            }
            else
            {
                Dispatcher.BeginInvoke(action);
            }
        }

        public override Task OnUIThreadAsync(Func<Task> action)
        {
            return Dispatcher == null || Dispatcher.CheckAccess()
                ? action()
                : Dispatcher.InvokeAsync(action).Task.Unwrap();
        }

        /// <summary>
        /// Closes every window among the views.
        /// </summary>
        public override Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult)
        {
            return cancellationToken =>
            {
                foreach (var window in views.OfType<Window>().ToList())
                {
                    window.Close();
                }

                return Task.CompletedTask;
            };
        }
    }
}
