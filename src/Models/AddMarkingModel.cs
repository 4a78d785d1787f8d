using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FeedbackTool.Models
{
    /// <summary>
    /// AddMarkingModel class.
    /// </summary>
    [Export(typeof(IAddMarkingModel))]
    public class AddMarkingModel : IAddMarkingModel
    {
        private const double BifDpi = 96;
        private static readonly ILog Logger = LogManager.GetLogger(typeof(AddMarkingModel));

        /// <summary>
        /// Draws the screenshot at its pixel size with the markings scaled over it and writes the
        /// result as PNG over the screenshot's own file.
        /// </summary>
        /// <param name="renderTargetBitmap">The markings, rendered at the size the screenshot was shown at.</param>
        /// <param name="printScreen">The screenshot.</param>
        public void SavePrintScreen(RenderTargetBitmap renderTargetBitmap, BitmapImage printScreen)
        {
            try
            {
                // At 96 dpi one unit is one pixel, so the rectangle is the screenshot's pixel size.
                var pixelArea = new Rect(0, 0, printScreen.PixelWidth, printScreen.PixelHeight);
                var drawing = new DrawingVisual();
                using (var drawingContext = drawing.RenderOpen())
                {
                    drawingContext.DrawImage(printScreen, pixelArea);
                    drawingContext.DrawImage(renderTargetBitmap, pixelArea);
                }

                var markedPrintScreen = new RenderTargetBitmap(printScreen.PixelWidth, printScreen.PixelHeight, BifDpi, BifDpi, PixelFormats.Pbgra32);
                markedPrintScreen.Render(drawing);

                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(markedPrintScreen));
                using (var stream = File.Create(printScreen.UriSource.LocalPath))
                {
                    encoder.Save(stream);
                }

                Logger.Info($"Markings saved into {printScreen.UriSource.LocalPath}");
            }
            catch (Exception e)
            {
                Logger.Error("Error in SavePrintScreen " + e.Message);
                throw;
            }
        }
    }
}
