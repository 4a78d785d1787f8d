using Caliburn.Micro;
using FeedbackTool.Enums;
using log4net;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace FeedbackTool.ViewModels.Shapes
{
    /// <summary>
    /// TextViewModel class implements IHandle and ShapeViewModel.
    /// </summary>
    /// <seealso cref="FeedbackTool.ViewModels.ShapeViewModel" />
    /// <seealso cref="Caliburn.Micro.IHandle{System.Object}" />
    internal class TextViewModel : ShapeViewModel, IHandle<object>
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(TextViewModel));
        private double _height;
        private Point _startPoint;
        private double _width;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextViewModel" /> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="stroke">The stroke.</param>
        /// <param name="strokeThickness">The stroke thickness.</param>
        /// <param name="opacity">The opacity.</param>
        public TextViewModel(Point point, Color stroke, int strokeThickness, double opacity)
            : base(stroke, strokeThickness, opacity)
        {
            _startPoint = point;
            Left = point.X;
            Top = point.Y;

            var events = IoC.Get<IEventAggregator>();
            // Subscribes on creation so colour messages reach this text box while it is active;
            // LostFocus unsubscribes.
            events.Subscribe(this);
        }

        /// <summary>
        /// Gets or sets the height.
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

            set
            {
                if (_height != value)
                {
                    _height = value;
                    NotifyOfPropertyChange(() => Height);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string UserText { get; set; }

        /// <summary>
        /// Gets or sets the width.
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

            set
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
                Left = Math.Min(endPoint.X, _startPoint.X);
                Top = Math.Min(endPoint.Y, _startPoint.Y);
                Width = Math.Abs(endPoint.X - _startPoint.X);
                Height = Math.Abs(endPoint.Y - _startPoint.Y);
            }
            catch (Exception e)
            {
                Logger.Error("Error in Drawing TextMarker " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Handles the specified color.
        /// </summary>
        /// <param name="message">The message.</param>
        public Task HandleAsync(object message, CancellationToken cancellationToken)
        {
            // Every message published on the aggregator is cast to Color, so publishing any other
            // type throws here.
            Stroke = (Color)message;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Losts the focus.
        /// </summary>
        public void LostFocus()
        {
            var events = IoC.Get<IEventAggregator>();
            // After unsubscribing, later colour changes no longer alter this text.
            events.Unsubscribe(this);
        }

        /// <summary>
        /// Stops the drawing.
        /// </summary>
        public override void StopDrawing()
        {
            // A click without a drag leaves a zero-size box, so it is given a default 250 by 50
            // area to type in.
            if (Height == 0 && Width == 0)
            {
                Height = 50;
                Width = 250;
            }
        }
    }
}
