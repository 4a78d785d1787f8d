/*
 * Shows a dialog with a close button and two option buttons. Each click handler sets its own flag
 * and closes the window, so the caller reads the flags after the window has closed. Making the
 * main window the owner keeps the dialog in front of it.
 */
using System.Windows;
using FeedbackTool.Extensions;

namespace FeedbackTool.Views
{
    /// <summary>
    /// This Message Dialog should be used in favour to MessageBox with OK and CANCEL options
    /// </summary>
    public partial class OptionMessageBoxView : Window
    {
        public OptionMessageBoxView()
        {
            this.InitializeComponent();
            this.PositionWindow();
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// If the window is closed any other way, all three flags stay false.
        /// </summary>
        public bool CloseButtonClicked { get; private set; }

        public bool LeftButtonClicked { get; private set; }

        public bool RightButtonClicked { get; private set; }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            this.CloseButtonClicked = true;
            this.Close();
        }

        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            this.LeftButtonClicked = true;
            this.Close();
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            this.RightButtonClicked = true;
            this.Close();
        }
    }
}
