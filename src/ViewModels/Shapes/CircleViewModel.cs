using FeedbackTool.Enums;
using log4net;
using System;
using System.Windows;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// CircleViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.ShapeViewModel" />
    internal class CircleViewModel : ShapeViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CircleViewModel));
        private double _height;
        private Point _startPoint;
        private double _width;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircleViewModel" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public CircleViewModel(Point point, Color stroke, int strokeThickness, double opacity)
            : base(stroke, strokeThickness, opacity)
        {
            _startPoint = point;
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
                // Left/Top take the smaller coordinate so dragging up or left still gives a
                // positive box. Start (10,40) to end (30,20) gives Left 10, Top 20.
                if (_startPoint.X < endPoint.X)
                {
                    Left = _startPoint.X;
                }
                else
                {
                    Left = endPoint.X;
                }

                if (_startPoint.Y < endPoint.Y)
                {
                    Top = _startPoint.Y;
                }
                else
                {
                    Top = endPoint.Y;
                }

                // Max minus Min is the absolute span; for the same points Width = 30 - 10 = 20 and
                // Height = 40 - 20 = 20.
                Width = Math.Max(endPoint.X, _startPoint.X) - Math.Min(endPoint.X, _startPoint.X);
                Height = Math.Max(endPoint.Y, _startPoint.Y) - Math.Min(endPoint.Y, _startPoint.Y);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Draw Circle " + e.Message);
                throw;
            }
        }
    }
}
