using FeedbackTool.Enums;
using log4net;
using System;
using System.Windows;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// RectangleViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.ShapeViewModel" />
    internal class RectangleViewModel : ShapeViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(RectangleViewModel));
        private double _height;
        private Point _startPoint;
        private double _width;

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleViewModel" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public RectangleViewModel(Point point, Color stroke, int strokeThickness, double opacity)
            : base(stroke, strokeThickness, opacity)
        {
            _startPoint = point;
            // Setting Left/Top here places the zero-size box at the press point before the first
            // Draw.
            Left = point.X;
            Top = point.Y;
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        public double Height
        {
            get
            {
                return _height;
            }

            private set
            {
                if (_height != value)
                {
                    _height = value;
                    NotifyOfPropertyChange(() => Height);
                }
            }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public double Width
        {
            get
            {
                return _width;
            }

            private set
            {
                if (_width != value)
                {
                    _width = value;
                    NotifyOfPropertyChange(() => Width);
                }
            }
        }

        /// <summary>
        /// Draws the specified end point.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
        public override void Draw(Point endPoint)
        {
            try
            {
                // Normalises the drag into a top-left corner and positive size; from (50,50) to
                // (20,80) gives Left 20, Top 50, Width 30, Height 30.
                Left = Math.Min(endPoint.X, _startPoint.X);
                Top = Math.Min(endPoint.Y, _startPoint.Y);
                Width = Math.Abs(endPoint.X - _startPoint.X);
                Height = Math.Abs(endPoint.Y - _startPoint.Y);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Draw Rectangle " + e.Message);
                throw;
            }
        }
    }
}
