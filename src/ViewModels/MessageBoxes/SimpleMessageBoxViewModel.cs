using FeedbackTool.Enums;

namespace FeedbackTool.ViewModels.MessageBoxes
{
    /// <summary>
    /// SimpleMessageBoxViewModel class.
    /// </summary>
    public class SimpleMessageBoxViewModel
    {
        /// <summary>
        /// Gets or sets the message box text.
        /// </summary>
        /// <value>
        /// The message box text.
        /// </value>
        public string MessageBoxText { get; set; }

        /// <summary>
        /// Gets or sets the type of the message box.
        /// </summary>
        /// <value>
        /// The type of the message box.
        /// </value>
        public MessageBoxType MessageBoxType { get; set; }

        /// <summary>
        /// Gets or sets the ok button text.
        /// </summary>
        /// <value>
        /// The ok button text.
        /// </value>
        public string OkButtonText { get; set; }
    }
}
