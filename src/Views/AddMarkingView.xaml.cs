/*
 * Turns left-button press, move and release on the drawing layer into StartDrawing, Draw and
 * StopDrawing calls on the view model. The mouse is captured from press to release, so moves and
 * the release still arrive when the pointer leaves the layer.
 */
using System.Windows;
using System.Windows.Input;
using FeedbackTool.ViewModels;
using FeedbackTool.ViewModels.Shapes;

namespace FeedbackTool.Views
{
    /// <summary>
    /// The marking dialog; its mouse handlers and buttons call the AddMarkingViewModel that is its
    /// DataContext.
    /// </summary>
    public partial class AddMarkingView : Window
    {
        public AddMarkingView()
        {
            InitializeComponent();

            // A text box handles the press itself; the handler still hears it, so that the eraser
            // can remove text too.
            DrawingLayer.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(DrawingLayer_MouseLeftButtonDown), true);
        }

        /// <summary>
        /// The cast throws if the DataContext is not an AddMarkingViewModel.
        /// </summary>
        private AddMarkingViewModel ViewModel => (AddMarkingViewModel)DataContext;

        private void DrawingLayer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Handled && ViewModel.SelectedTool != Enums.Tools.Eraser)
            {
                return;
            }

            DrawingLayer.CaptureMouse();
            // The clicked element's DataContext tells the view model which item was hit; it is
            // null when the source is not a FrameworkElement.
            ViewModel.StartDrawing(e.GetPosition(DrawingLayer), (e.OriginalSource as FrameworkElement)?.DataContext);
        }

        private void DrawingLayer_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves without the left button held are ignored, so hovering draws nothing.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ViewModel.Draw(e.GetPosition(DrawingLayer));
            }
        }

        private void DrawingLayer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DrawingLayer.ReleaseMouseCapture();
            ViewModel.StopDrawing();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextViewModel)((FrameworkElement)sender).DataContext).LostFocus();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Save();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Close();
        }
    }
}
