using System.ComponentModel.Composition;
using Caliburn.Micro;
using FeedbackTool.Enums;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// SaveMessageBoxViewModel class.
    /// </summary>
    [Export(typeof(ISaveMessageBoxViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SaveMessageBoxViewModel : Screen, ISaveMessageBoxViewModel
    {
        /// <summary>
        /// Gets or sets the save dialog result.
        /// </summary>
        /// <value>
        /// The save dialog result.
        /// </value>
        public DialogResult SaveDialogResult { get; private set; }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public void Cancel()
        {
            // Each button records its choice before closing, so the caller reads SaveDialogResult
            // after the dialog returns.
            SaveDialogResult = DialogResult.Cancel;
            TryCloseAsync();
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete()
        {
            SaveDialogResult = DialogResult.No;
            TryCloseAsync();
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            SaveDialogResult = DialogResult.Yes;
            TryCloseAsync();
        }
    }
}
