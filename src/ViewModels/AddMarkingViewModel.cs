using Caliburn.Micro;
using FeedbackTool.Controls;
using FeedbackTool.Enums;
using FeedbackTool.Models;
using FeedbackTool.ViewModels.Shapes;
using FeedbackTool.Views;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = FeedbackTool.Enums.Color;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// AddMarkingViewModel class: draws markings over one screenshot and saves them into its file.
    /// </summary>
    [Export(typeof(IAddMarkingViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AddMarkingViewModel : Screen, IAddMarkingViewModel
    {
        private const double BifDpi = 96;
        private const double BifOpacity = 1;
        private const int BifStrokeThickness = 3;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(AddMarkingViewModel));
        private ShapeViewModel _currentShape;
        private bool _hasUnsavedMarkings;
        private Color _selectedColor;
        private Tools _selectedTool;

        /// <summary>
        /// Gets the cursor of the selected tool.
        /// </summary>
        public CursorType CursorType
        {
            get
            {
                switch (SelectedTool)
                {
                    case Tools.Text:
                        return CursorType.IBeam;

                    case Tools.Eraser:
                        return CursorType.Eraser;

                    default:
                        return CursorType.Pen;
                }
            }
        }

        /// <summary>
        /// Gets or sets the screenshot that is marked.
        /// </summary>
        public BitmapImage PrintScreen { get; set; }

        /// <summary>
        /// Gets or sets the colour of new markings.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return _selectedColor;
            }

            set
            {
                _selectedColor = value;
                NotifyOfPropertyChange(() => SelectedColor);

                // The text being written listens on the aggregator and takes the colour until its
                // box loses focus.
                IoC.Get<IEventAggregator>().PublishOnCurrentThreadAsync(value);
            }
        }

        /// <summary>
        /// Gets or sets the selected tool.
        /// </summary>
        public Tools SelectedTool
        {
            get
            {
                return _selectedTool;
            }

            set
            {
                _selectedTool = value;
                NotifyOfPropertyChange(() => SelectedTool);
                NotifyOfPropertyChange(() => CursorType);
            }
        }

        /// <summary>
        /// Gets the markings drawn.
        /// </summary>
        public BindableCollection<ShapeViewModel> Shapes { get; } = new BindableCollection<ShapeViewModel>();

        /// <summary>
        /// Asks whether unsaved markings are to be saved: Save saves and closes, Delete closes
        /// without saving, Cancel keeps the dialog open.
        /// </summary>
        public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            if (!_hasUnsavedMarkings)
            {
                return Task.FromResult(true);
            }

            var saveMessageBox = IoC.Get<ISaveMessageBoxViewModel>();
            IoC.Get<IWindowManager>().ShowDialog(saveMessageBox);

            if (saveMessageBox.SaveDialogResult == DialogResult.Yes)
            {
                SaveMarkings();
            }

            return Task.FromResult(saveMessageBox.SaveDialogResult != DialogResult.Cancel);
        }

        /// <summary>
        /// Closes the dialog; unsaved markings are asked about first.
        /// </summary>
        public void Close()
        {
            TryCloseAsync();
        }

        /// <summary>
        /// Loads the screenshot without keeping its file open, so the markings can be saved over it.
        /// </summary>
        /// <param name="printScreen">The path of the screenshot.</param>
        /// <returns>IAddMarkingViewModel object</returns>
        public IAddMarkingViewModel Ctor(string printScreen)
        {
            PrintScreen = FileToImageConverter.Load(printScreen);
            return this;
        }

        /// <summary>
        /// Draws the current marking on to the point, while the button is down.
        /// </summary>
        /// <param name="point">The point.</param>
        public void Draw(Point point)
        {
            _currentShape?.Draw(point);
        }

        /// <summary>
        /// Saves the markings into the screenshot and closes the dialog.
        /// </summary>
        public void Save()
        {
            SaveMarkings();
            TryCloseAsync();
        }

        /// <summary>
        /// Starts a marking of the selected tool and colour at the point; the eraser removes the
        /// clicked marking instead.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="clickedItem">The data context of the element that was clicked.</param>
        public void StartDrawing(Point point, object clickedItem)
        {
            if (SelectedTool == Tools.Eraser)
            {
                if (clickedItem is ShapeViewModel shape)
                {
                    Shapes.Remove(shape);
                    _hasUnsavedMarkings = true;
                }

                return;
            }

            _currentShape = CreateShape(point);
            Shapes.Add(_currentShape);
            _hasUnsavedMarkings = true;
        }

        /// <summary>
        /// Ends the current marking when the button is released.
        /// </summary>
        public void StopDrawing()
        {
            _currentShape?.StopDrawing();
            _currentShape = null;
        }

        private ShapeViewModel CreateShape(Point point)
        {
            switch (SelectedTool)
            {
                case Tools.Rectangle:
                    return new RectangleViewModel(point, SelectedColor, BifStrokeThickness, BifOpacity);

                case Tools.Text:
                    return new TextViewModel(point, SelectedColor, BifStrokeThickness, BifOpacity);

                case Tools.Circle:
                    return new CircleViewModel(point, SelectedColor, BifStrokeThickness, BifOpacity);

                case Tools.Line:
                    return new LineViewModel(point, SelectedColor, BifStrokeThickness, BifOpacity);

                default:
                    return new FreehandViewModel(point, SelectedColor, BifStrokeThickness, BifOpacity);
            }
        }

        private void SaveMarkings()
        {
            // The drawing layer lies exactly over the picture as shown; the model scales it to the
            // picture's pixels.
            var drawingLayer = ((AddMarkingView)GetView()).DrawingLayer;
            var markings = new RenderTargetBitmap((int)drawingLayer.ActualWidth, (int)drawingLayer.ActualHeight, BifDpi, BifDpi, PixelFormats.Pbgra32);
            markings.Render(drawingLayer);

            IoC.Get<IAddMarkingModel>().SavePrintScreen(markings, PrintScreen);
            _hasUnsavedMarkings = false;
            Logger.Info($"{Shapes.Count} markings saved");
        }
    }
}
