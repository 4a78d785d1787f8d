using FeedbackTool.Enums;
using log4net;
using System;
using System.Windows;
using System.Windows.Media;
using Color = FeedbackTool.Enums.Color;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// FreehandViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.ShapeViewModel" />
    internal class FreehandViewModel : ShapeViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(FreehandViewModel));
        private PointCollection _points;

        /// <summary>
        /// Initializes a new instance of the <see cref="FreehandViewModel" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public FreehandViewModel(Point point, Color stroke, int strokeThickness, double opacity)
            : base(stroke, strokeThickness, opacity)
        {
            Points = new PointCollection { point };
        }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>
        /// The points.
        /// </value>
        public PointCollection Points
        {
            get
            {
                return _points;
            }

            set
            {
                // Setting a new collection raises no change notification; Draw raises it after
                // mutating the collection.
                if (_points != value)
                {
                    _points = value;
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
                // The collection is changed in place, so the property notification is raised
                // explicitly to make bindings redraw.
                Points.Add(point);
                NotifyOfPropertyChange(() => Points);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Freehand dawing" + e.Message);
                throw;
            }
        }
    }
}
