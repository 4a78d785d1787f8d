using FeedbackTool.Enums;
using log4net;
using System;
using System.Windows;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// LineViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.ShapeViewModel" />
    internal class LineViewModel : ShapeViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(LineViewModel));
        private double _x1;
        private double _x2;
        private double _y1;
        private double _y2;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineViewModel" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public LineViewModel(Point point, Color stroke, int strokeThickness, double opacity)
            : base(stroke, strokeThickness, opacity)
        {
            // Both ends start at the press point, giving a zero-length line until the first Draw.
            X1 = point.X;
            Y1 = point.Y;
            X2 = point.X;
            Y2 = point.Y;
        }

        /// <summary>
        /// Gets the x1.
        /// </summary>
        /// <value>
        /// The x1.
        /// </value>
        public double X1
        {
            get
            {
                return _x1;
            }

            private set
            {
                // Each setter notifies only on a real change, which avoids redundant redraws while
                // dragging.
                if (_x1 != value)
                {
                    _x1 = value;
                    NotifyOfPropertyChange(() => X1);
                }
            }
        }

        /// <summary>
        /// Gets the x2.
        /// </summary>
        /// <value>
        /// The x2.
        /// </value>
        public double X2
        {
            get
            {
                return _x2;
            }

            private set
            {
                if (_x2 != value)
                {
                    _x2 = value;
                    NotifyOfPropertyChange(() => X2);
                }
            }
        }

        /// <summary>
        /// Gets the y1.
        /// </summary>
        /// <value>
        /// The y1.
        /// </value>
        public double Y1
        {
            get
            {
                return _y1;
            }

            private set
            {
                if (_y1 != value)
                {
                    _y1 = value;
                    NotifyOfPropertyChange(() => Y1);
                }
            }
        }

        /// <summary>
        /// Gets the y2.
        /// </summary>
        /// <value>
        /// The y2.
        /// </value>
        public double Y2
        {
            get
            {
                return _y2;
            }

            private set
            {
                if (_y2 != value)
                {
                    _y2 = value;
                    NotifyOfPropertyChange(() => Y2);
                }
            }
        }

        /// <summary>
        /// Draws the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        public override void Draw(Point point)
        {
            try
            {
                // Only the end point follows the pointer; X1/Y1 stay fixed at the start.
                X2 = point.X;
                Y2 = point.Y;
            }
            catch (Exception e)
            {
                Logger.Error("Error in Draw Line" + e.Message);
                throw;
            }
        }
    }
}
