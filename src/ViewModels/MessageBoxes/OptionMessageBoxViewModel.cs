using FeedbackTool.Enums;

namespace FeedbackTool.ViewModels.MessageBoxes
{
    /// <summary>
    /// OptionMessageBoxViewModel class extends SimpleMessageBoxViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.MessageBoxes.SimpleMessageBoxViewModel" />
    public class OptionMessageBoxViewModel : SimpleMessageBoxViewModel
    {
        /// <summary>
        /// Gets or sets the left button text.
        /// </summary>
        /// <value>
        /// The left button text.
        /// </value>
        public string LeftButtonText { get; set; }

        /// <summary>
        /// Gets or sets the right button text.
        /// </summary>
        /// <value>
        /// The right button text.
        /// </value>
        public string RightButtonText { get; set; }
    }
}
