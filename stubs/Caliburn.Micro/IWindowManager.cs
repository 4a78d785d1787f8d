// Stand-in for IWindowManager of Caliburn.Micro's WPF package, which is not served.
using System.Collections.Generic;

namespace Caliburn.Micro
{
    /// <summary>
    /// Shows view models in windows.
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Shows the view of rootModel as a modal dialog and returns its dialog result.
        /// </summary>
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);

        /// <summary>
        /// Shows the view of rootModel as a window and returns at once.
        /// </summary>
        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }
}
