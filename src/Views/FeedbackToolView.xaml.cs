/*
 * Code-behind of the main window that turns each button click into one call on the view model. The
 * media-item buttons also pass the screenshot element that the clicked button is bound to.
 */
using System.Windows;
using FeedbackTool.ViewModels;

namespace FeedbackTool.Views
{
    /// <summary>
    /// The main window; its buttons call the FeedbackToolViewModel that is its DataContext.
    /// </summary>
    public partial class FeedbackToolView : Window
    {
        public FeedbackToolView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A DataContext of another type makes this cast throw InvalidCastException; an unset one
        /// gives null, and the handler's call then throws NullReferenceException.
        /// </summary>
        private FeedbackToolViewModel ViewModel => (FeedbackToolViewModel)DataContext;

        private void AddMarking_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's own DataContext must be an IScreenshotElementViewModel, or the
            // cast throws.
            ViewModel.AddMarking((IScreenshotElementViewModel)((FrameworkElement)sender).DataContext);
        }

        private void CreateAndAddNewScreenshot_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.CreateAndAddNewScreenshot();
        }

        private void DeleteMedia_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.DeleteMedia((IScreenshotElementViewModel)((FrameworkElement)sender).DataContext);
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Send();
        }

        private void ShowInfoDocument_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ShowInfoDocument();
        }
    }
}
