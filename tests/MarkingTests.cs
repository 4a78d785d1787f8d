/*
 * Unit tests for the marking shapes and the save dialog. They cover how rectangle, circle and text
 * turn a start and end point into a box, how a text marking follows colours published on the event
 * aggregator until it loses focus, and which DialogResult each save-dialog button leaves.
 */
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using FeedbackTool.Enums;
using FeedbackTool.ViewModels;
using FeedbackTool.ViewModels.Shapes;
using Xunit;

namespace FeedbackTool.Tests
{
    public class MarkingTests
    {
        [Fact]
        public void DragUpAndToTheLeftGivesTheSameNormalisedBoxForRectangleAndCircle()
        {
            // The end lies above and left of the start, so a naive end-minus-start box would have
            // negative width and height.
            var start = new Point(50, 60);
            var end = new Point(20, 10);
            var rectangle = new RectangleViewModel(start, Color.Red, 3, 1);
            var circle = new CircleViewModel(start, Color.Red, 3, 1);

            rectangle.Draw(end);
            circle.Draw(end);

            // Traced: left = min(50, 20) = 20, top = min(60, 10) = 10, width = 50 - 20 = 30,
            // height = 60 - 10 = 50.
            Assert.Equal(new Rect(20, 10, 30, 50), new Rect(rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height));
            Assert.Equal(new Rect(20, 10, 30, 50), new Rect(circle.Left, circle.Top, circle.Width, circle.Height));
        }

        /// <summary>
        /// In the first row the end equals the start, a click, and gets the 250 by 50 default. The
        /// second row is a real drag: 105 - 5 = 100 wide and 45 - 5 = 40 high.
        /// </summary>
        [Theory]
        [InlineData(5, 5, 250, 50)]
        [InlineData(105, 45, 100, 40)]
        public void TextGetsADefaultBoxOnlyForAClickWithoutADrag(double endX, double endY, double width, double height)
        {
            // TestSession gives IoC an IEventAggregator and points the settings at temp folders.
            using var session = new TestSession();
            var text = new TextViewModel(new Point(5, 5), Color.Black, 3, 1);

            text.Draw(new Point(endX, endY));
            text.StopDrawing();

            Assert.Equal(width, text.Width);
            Assert.Equal(height, text.Height);
        }

        [Fact]
        public async Task PublishedColourRecoloursTheTextUntilItLosesFocus()
        {
            using var session = new TestSession();
            var events = IoC.Get<IEventAggregator>();
            var text = new TextViewModel(new Point(5, 5), Color.Black, 3, 1);

            // Awaiting the publish on the current thread means the handler has run before the
            // assert.
            await events.PublishOnCurrentThreadAsync(Color.Red);
            Assert.Equal(Color.Red, text.Stroke);

            // After LostFocus, Blue is published yet Stroke stays Red, so focus loss ends the
            // recolouring.
            text.LostFocus();
            await events.PublishOnCurrentThreadAsync(Color.Blue);
            Assert.Equal(Color.Red, text.Stroke);
        }

        [Fact]
        public void SaveDialogButtonsGiveYesNoAndCancel()
        {
            // One dialog per button, so each result comes from that single call alone.
            var save = new SaveMessageBoxViewModel();
            var delete = new SaveMessageBoxViewModel();
            var cancel = new SaveMessageBoxViewModel();

            save.Save();
            delete.Delete();
            cancel.Cancel();

            Assert.Equal(DialogResult.Yes, save.SaveDialogResult);
            Assert.Equal(DialogResult.No, delete.SaveDialogResult);
            Assert.Equal(DialogResult.Cancel, cancel.SaveDialogResult);
        }
    }
}
