using System.Windows;
using FeedbackTool.ViewModels;

namespace FeedbackTool.Views
{
    /// <summary>
    /// Asks whether the markings are to be saved; its buttons call the SaveMessageBoxViewModel
    /// that is its DataContext.
    /// </summary>
    public partial class SaveMessageBoxView : Window
    {
        public SaveMessageBoxView()
        {
            InitializeComponent();
        }

        private SaveMessageBoxViewModel ViewModel => (SaveMessageBoxViewModel)DataContext;

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Save();
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Delete();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Cancel();
        }
    }
}
