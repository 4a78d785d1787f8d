/*
 * Contract for saving a rendered bitmap together with a print-screen image.
 */
using System.Windows.Media.Imaging;

namespace FeedbackTool.Models
{
    internal interface IAddMarkingModel
    {
        void SavePrintScreen(RenderTargetBitmap renderTargetBitmap, BitmapImage printScreen);
    }
}
