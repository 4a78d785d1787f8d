using System.Windows;
using FeedbackTool.ViewModels;

namespace FeedbackTool.Views
{
    /// <summary>
    /// The new-screenshot dialog; its buttons call the ICreateScreenshotViewModel that is its
    /// DataContext.
    /// </summary>
    public partial class CreateScreenshotView : Window
    {
        public CreateScreenshotView()
        {
            InitializeComponent();
        }

        private ICreateScreenshotViewModel ViewModel => (ICreateScreenshotViewModel)DataContext;

        private void TakeScreenshot_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.TakeScreenshot();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Cancel();
        }
    }
}
