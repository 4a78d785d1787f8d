/*
 * Draws a frame with four corner thumbs over one element, so the user can resize it by the corners
 * or move it by dragging the frame. The element itself is not moved: its visual parent, which must
 * sit on a Canvas, gets new Canvas.Left and Canvas.Top values, and the adorner keeps the last
 * values it wrote in its Left and Top properties. Corner drags set the element's Width directly
 * but set its height through MinHeight and leave Height automatic. A frame drag runs press, move,
 * release: the press records the pointer and position, each move applies the saved offset, and a
 * release or a move with the button up ends it.
 */
using FeedbackTool;
using log4net;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace FeedbackTool.Controls
{
    public class ResizingAdorner : Adorner
    {
        Rectangle _blueRectangle;
        /// <summary>
        /// _startPoint, _originalLeft and _originalTop are set together on each press and stay
        /// fixed for the whole drag.
        /// </summary>
        double _originalLeft;
        double _originalTop;
        /// <summary>
        /// A band wider than the visible frame. Opacity 0 does not stop WPF hit testing, so this
        /// band enlarges the area that can start a frame drag.
        /// </summary>
        Rectangle _outerFocusRectangle;
        Point _startPoint;
        Rectangle _whiteRectangle;
        /// <summary>
        /// True only between a press on the frame and its release; a move outside a drag leaves the
        /// position alone.
        /// </summary>
        bool IsDragged;
        Thumb topLeft, topRight, bottomLeft, bottomRight;
        /// <summary>
        /// Holds every child visual in drawing order. Children added later draw on top, so the
        /// frame rectangles cover the thumbs where they overlap.
        /// </summary>
        VisualCollection visualChildren;

        public ResizingAdorner(UIElement adornedElement) : base(adornedElement)
        {
            visualChildren = new VisualCollection(this);
            // The diagonal cursors match the corner: NWSE for top-left and bottom-right, NESW for
            // the other two.
            BuildAdornerCorner(ref topLeft, Cursors.SizeNWSE);
            BuildAdornerCorner(ref topRight, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomLeft, Cursors.SizeNESW);
            BuildAdornerCorner(ref bottomRight, Cursors.SizeNWSE);

            _whiteRectangle = new Rectangle()
            {
                StrokeThickness = 2,
                Stroke = new SolidColorBrush(Colors.White),
            };
            visualChildren.Add(_whiteRectangle);

            _blueRectangle = new Rectangle()
            {
                StrokeThickness = 2,
                Stroke = new SolidColorBrush(Colors.Navy),
                StrokeDashArray = new DoubleCollection() { 3, 4 }
            };
            visualChildren.Add(_blueRectangle);

            _outerFocusRectangle = new Rectangle()
            {
                StrokeThickness = Properties.Settings.Default.TextBoxFocusStroke,
                Stroke = new SolidColorBrush(Colors.White),
                Opacity = 0
            };

            visualChildren.Add(_outerFocusRectangle);

            bottomLeft.DragDelta += HandleBottomLeft;
            bottomRight.DragDelta += HandleBottomRight;
            topLeft.DragDelta += HandleTopLeft;
            topRight.DragDelta += HandleTopRight;

            _whiteRectangle.PreviewMouseDown += Rectangle_MouseDown;
            _whiteRectangle.MouseMove += Rectangle_MouseMove;
            _whiteRectangle.MouseLeftButtonUp += WhiteRectangle_MouseLeftButtonUp;

            _blueRectangle.PreviewMouseDown += Rectangle_MouseDown;
            _blueRectangle.MouseMove += Rectangle_MouseMove;
            _blueRectangle.MouseLeftButtonUp += WhiteRectangle_MouseLeftButtonUp;

            _outerFocusRectangle.PreviewMouseDown += Rectangle_MouseDown;
            _outerFocusRectangle.MouseMove += Rectangle_MouseMove;
            _outerFocusRectangle.MouseLeftButtonUp += WhiteRectangle_MouseLeftButtonUp;

            _whiteRectangle.Cursor = Cursors.SizeAll;
            _blueRectangle.Cursor = Cursors.SizeAll;
            _outerFocusRectangle.Cursor = Cursors.SizeAll;

            // Reads the start position from the visual parent's Canvas attached properties. These
            // are NaN if the parent never had them set.
            Top = System.Windows.Controls.Canvas.GetTop(
                VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement);

            Left = System.Windows.Controls.Canvas.GetLeft(
                VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement);
        }

        /// <summary>
        /// Last Canvas.Left written to the parent, by a move or by a left-side resize; the
        /// bottom-right and top-right thumbs leave it unchanged.
        /// </summary>
        public double Left { get; private set; }

        /// <summary>
        /// Last Canvas.Top written to the parent, by a move or by a top-side resize.
        /// </summary>
        public double Top { get; private set; }
        /// <summary>
        /// WPF renders and hit-tests only the children reported through this count and
        /// GetVisualChild, so both read the same collection.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            var desiredWidth = DesiredSize.Width;
            var desiredHeight = DesiredSize.Height;
            var adornerWidth = DesiredSize.Width;
            var adornerHeight = DesiredSize.Height;

            // Each slot is the adorner's desired size, centred on one corner. For a size of 100 by
            // 40 the top-right slot starts at (50, -20). The thumbs' fixed 10 by 10 size keeps
            // them from filling their slots.
            topLeft.Arrange(new Rect(-adornerWidth / 2, -adornerHeight / 2, adornerWidth, adornerHeight));
            topRight.Arrange(
                new Rect(desiredWidth - adornerWidth / 2, -adornerHeight / 2, adornerWidth, adornerHeight));
            bottomLeft.Arrange(new Rect(-adornerWidth / 2, desiredHeight - adornerHeight / 2, adornerWidth,
                adornerHeight));
            bottomRight.Arrange(new Rect(desiredWidth - adornerWidth / 2, desiredHeight - adornerHeight / 2, adornerWidth,
                adornerHeight));

            _whiteRectangle.Arrange(new Rect(DesiredSize));
            _blueRectangle.Arrange(new Rect(DesiredSize));

            // The rect starts at the origin, so the extra 10 pixels extend only past the right and
            // bottom edges.
            _outerFocusRectangle.Arrange(new Rect(new Size(DesiredSize.Width + 10, DesiredSize.Height + 10)));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        private void BuildAdornerCorner(ref Thumb cornerThumb, Cursor customizedCursor)
        {
            // Leaves a thumb that is already built alone, so a second call adds no extra visual.
            if (cornerThumb != null) return;

            cornerThumb = new Thumb
            {
                Cursor = customizedCursor,
                BorderThickness = new Thickness(1),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Background = new SolidColorBrush(Colors.White)
            };
            cornerThumb.Height = cornerThumb.Width = 10;

            visualChildren.Add(cornerThumb);
        }

        private void EnforceSize(FrameworkElement adornedElement)
        {
            try
            {
                // Equals is used here because NaN == NaN is false while NaN.Equals(NaN) is true.
                // An automatic (NaN) size is replaced by the measured size so that the handlers'
                // additions do not produce NaN.
                if (adornedElement.Width.Equals(double.NaN))
                    adornedElement.Width = adornedElement.DesiredSize.Width;

                if (adornedElement.Height.Equals(double.NaN))
                    adornedElement.Height = adornedElement.DesiredSize.Height;

                // Caps the element at its logical parent's rendered size. With no FrameworkElement
                // parent, the caps stay as they were.
                var parent = adornedElement.Parent as FrameworkElement;
                if (parent == null) return;
                adornedElement.MaxHeight = parent.ActualHeight;
                adornedElement.MaxWidth = parent.ActualWidth;
            }
            catch (Exception e)
            {
                Logger.Error(" Error in Adorner EnforceSize: " + e.Message);
                // A bare throw rethrows the same exception with its stack trace intact after
                // logging.
                throw;
            }
        }

        private void HandleBottomLeft(object sender, DragDeltaEventArgs args)
        {
            try
            {
                var adornedElement = AdornedElement as FrameworkElement;
                var thumb = sender as Thumb;
                // Ignores events not raised by a Thumb, and events where the adorned element is
                // not a FrameworkElement.
                if (adornedElement == null || thumb == null) return;
                EnforceSize(adornedElement);

                // The new height goes into MinHeight and Height is reset to automatic. The element
                // is then at least the dragged height but can still grow with its content. The
                // thumb's own height is the floor.
                adornedElement.MinHeight = Math.Max(args.VerticalChange + adornedElement.Height, thumb.DesiredSize.Height);
                adornedElement.Height = double.NaN;

                var width = adornedElement.Width;
                // Dragging left gives a negative HorizontalChange and so a wider element. The
                // parent then moves left by the width gained so the right edge stays put: width
                // 100, change -20 and left 50 give width 120 and left 30.
                var newWidth = Math.Max(adornedElement.Width - args.HorizontalChange, thumb.DesiredSize.Width);
                var left = System.Windows.Controls.Canvas.GetLeft(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement);
                adornedElement.Width = newWidth;
                System.Windows.Controls.Canvas.SetLeft(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement, left - (newWidth - width));
                Left = left - (newWidth - width);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Adorner HandleBottomLeft: " + e.Message);
                throw;
            }
        }

        private void HandleBottomRight(object sender, DragDeltaEventArgs args)
        {
            var adornedElement = AdornedElement as FrameworkElement;
            var thumb = sender as Thumb;
            if (adornedElement == null || thumb == null) return;

            EnforceSize(adornedElement);

            // The right and bottom edges follow the pointer, so no Canvas position changes here.
            adornedElement.Width = Math.Max(adornedElement.Width + args.HorizontalChange, thumb.DesiredSize.Width);
            adornedElement.MinHeight = Math.Max(args.VerticalChange + adornedElement.Height, thumb.DesiredSize.Height);
            adornedElement.Height = double.NaN;
        }

        private void HandleTopLeft(object sender, DragDeltaEventArgs args)
        {
            try
            {
                var adornedElement = AdornedElement as FrameworkElement;
                var thumb = sender as Thumb;
                if (adornedElement == null || thumb == null) return;
                EnforceSize(adornedElement);

                // Same left-edge handling as the bottom-left thumb: the parent shifts left by the
                // width gained.
                var width = adornedElement.Width;
                var newWidth = Math.Max(adornedElement.Width - args.HorizontalChange, thumb.DesiredSize.Width);
                var left = System.Windows.Controls.Canvas.GetLeft(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement);
                adornedElement.Width = newWidth;
                System.Windows.Controls.Canvas.SetLeft(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement, left - (newWidth - width));
                Left = left - (newWidth - width);

                // The top edge works from Height, which EnforceSize has just pinned to the real
                // height; the resize handlers leave Height at NaN between drags.
                var height = adornedElement.Height;
                var newHeight = Math.Max(adornedElement.Height - args.VerticalChange, thumb.DesiredSize.Height);
                var top = System.Windows.Controls.Canvas.GetTop(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement);
                adornedElement.MinHeight = newHeight;
                adornedElement.Height = double.NaN;
                // Shifts the top by the height gained so the bottom edge stays put. Height 40
                // growing to 55 with top 10 gives a new top of -5.
                System.Windows.Controls.Canvas.SetTop(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement, top - (newHeight - height));
                Top = top - (newHeight - height);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Adorner HandleTopLeft: " + e.Message);
                throw;
            }
        }

        private void HandleTopRight(object sender, DragDeltaEventArgs args)
        {
            try
            {
                var adornedElement = AdornedElement as FrameworkElement;
                var thumb = sender as Thumb;
                if (adornedElement == null || thumb == null) return;

                EnforceSize(adornedElement);

                // The right edge moves freely; only the top edge shifts the parent, as it does for
                // the top-left thumb.
                adornedElement.Width = Math.Max(adornedElement.Width + args.HorizontalChange, thumb.DesiredSize.Width);

                var height = adornedElement.Height;
                var newHeight = Math.Max(adornedElement.Height - args.VerticalChange, thumb.DesiredSize.Height);
                var top = System.Windows.Controls.Canvas.GetTop(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement);
                adornedElement.MinHeight = newHeight;
                adornedElement.Height = double.NaN;
                System.Windows.Controls.Canvas.SetTop(VisualTreeHelper.GetParent(adornedElement) as FrameworkElement, top - (newHeight - height));
                Top = top - (newHeight - height);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Adorner HandleTopRight: " + e.Message + " ");
                throw;
            }
        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                IsDragged = true;
                // Positions are read relative to the parent's own parent, the element whose
                // coordinates Canvas.Left and Canvas.Top use, so they stay comparable while the
                // parent moves.
                _startPoint = e.GetPosition(VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(AdornedElement)) as FrameworkElement);
                _originalTop =
                    System.Windows.Controls.Canvas.GetTop(VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement);
                _originalLeft =
                    System.Windows.Controls.Canvas.GetLeft(VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement);
                // Only one element can hold mouse capture at a time. After these three calls the
                // outer band holds it and receives the move and release events, which go to the
                // same handlers.
                _whiteRectangle.CaptureMouse();
                _blueRectangle.CaptureMouse();
                _outerFocusRectangle.CaptureMouse();
                // Marking the press handled keeps later handlers on its route from acting on it.
                e.Handled = true;
            }
            catch (Exception exception)
            {
                Logger.Error("Error in Adorner Rectangle_MouseDown: " + exception.Message);
                throw;
            }
        }

        private void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // With the left button up, the drag ends just as it does on release, and capture
                // is dropped.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    IsDragged = false;
                    _whiteRectangle.ReleaseMouseCapture();
                    _blueRectangle.ReleaseMouseCapture();
                    _outerFocusRectangle.ReleaseMouseCapture();
                    return;
                }

                var position = e.GetPosition(VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(AdornedElement)) as FrameworkElement);
                // diffX and diffY are the pointer's offset from the parent's top-left at press
                // time, so the element follows the pointer without jumping. A press at x 150 with
                // left 100 gives 50; a pointer at 180 then gives left 130.
                var diffX = _startPoint.X - _originalLeft;
                var diffY = _startPoint.Y - _originalTop;

                // IsDragged is set by a press on the frame and cleared on release, so only a drag
                // that started on the frame repositions the element.
                if (IsDragged)
                {
                    Left = position.X - diffX;
                    Top = position.Y - diffY;
                    System.Windows.Controls.Canvas.SetTop(VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement, Top);
                    System.Windows.Controls.Canvas.SetLeft(VisualTreeHelper.GetParent(AdornedElement) as FrameworkElement, Left);
                }
                e.Handled = true;
            }
            catch (Exception exception)
            {
                Logger.Error("Error in Adorner Rectangle_MouseMove: " + exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Shared by all three frame rectangles despite its name; ends the drag and drops capture.
        /// </summary>
        private void WhiteRectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsDragged = false;
            _whiteRectangle.ReleaseMouseCapture();
            _blueRectangle.ReleaseMouseCapture();
            _outerFocusRectangle.ReleaseMouseCapture();
        }

        #region Properties

        /// <summary>
        /// log4net logger named after the type that declares this static initializer, found through
        /// reflection.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Properties
    }
}
