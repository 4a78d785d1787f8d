/*
 * Shows a message window that closes on the close button, a stylus touch or a mouse release
 * handled by the wired events. The code tries to make the main window the owner; if that fails, it
 * only logs a warning and the window still opens without an owner.
 */
using System.Windows;
using System.Windows.Input;
using FeedbackTool.Extensions;
using log4net;

namespace FeedbackTool.Views
{
    public partial class SimpleMessageBoxView : Window
    {
        public SimpleMessageBoxView()
        {
            InitializeComponent();
            this.PositionWindow();
            try
            {
                Owner = Application.Current.MainWindow;
            }
            catch (System.Exception e)
            {
                Logger.Warn(e);
            }
        }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SimpleMessageBoxView_OnStylusDown(object sender, StylusEventArgs e)
        {
            this.Close();
        }

        private void SupportToolSimpleMessageBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        #region Logger

        private static readonly ILog Logger = LogManager.GetLogger(typeof(SimpleMessageBoxView));

        #endregion Logger
    }
}
