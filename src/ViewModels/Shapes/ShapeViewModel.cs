using Caliburn.Micro;
using FeedbackTool.Enums;
using log4net;
using System.Windows;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// ShapeViewModel class.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.IShapeViewModel" />
    /// <seealso cref="Caliburn.Micro.PropertyChangedBase" />
    internal abstract class ShapeViewModel : PropertyChangedBase, IShapeViewModel
    {
        private double _left;
        private Color _stroke;
        private int _strokeThickness;
        private double _top;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeViewModel" /> class.
        /// </summary>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public ShapeViewModel(Color stroke, int strokeThickness, double opacity)
        {
            // Stroke and thickness go through their setters; Opacity has only a private setter and
            // is fixed after construction.
            Stroke = stroke;
            StrokeThickness = strokeThickness;
            Opacity = opacity;
        }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        public double Left
        {
            get
            {
                return _left;
            }

            set
            {
                // Setters notify only when the value changes, so repeated Draw calls with the same
                // point trigger no binding updates.
                if (_left != value)
                {
                    _left = value;
                    NotifyOfPropertyChange(() => Left);
                }
            }
        }

        /// <summary>
        /// Gets the opacity.
        /// </summary>
        /// <value>
        /// The opacity.
        /// </value>
        public double Opacity { get; private set; }

        /// <summary>
        /// Gets or sets the stroke.
        /// </summary>
        /// <value>
        /// The stroke.
        /// </value>
        public Color Stroke
        {
            get
            {
                return _stroke;
            }

            set
            {
                if (_stroke != value)
                {
                    _stroke = value;
                    NotifyOfPropertyChange(() => Stroke);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the stroke.
        /// </summary>
        /// <value>
        /// The width of the stroke.
        /// </value>
        public int StrokeThickness
        {
            get
            {
                return _strokeThickness;
            }

            set
            {
                if (_strokeThickness != value)
                {
                    _strokeThickness = value;
                    NotifyOfPropertyChange(() => StrokeThickness);
                }
            }
        }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>
        /// The top.
        /// </value>
        public double Top
        {
            get
            {
                return _top;
            }

            set
            {
                if (_top != value)
                {
                    _top = value;
                    NotifyOfPropertyChange(() => Top);
                }
            }
        }

        /// <summary>
        /// Draws the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        public abstract void Draw(Point point);

        /// <summary>
        /// Stops drawing.
        /// </summary>
        public virtual void StopDrawing()
        {
        }
    }
}
