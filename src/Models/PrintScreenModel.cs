using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Imaging;

namespace FeedbackTool.Models
{
    /// <summary>
    /// PrintScreenModel class.
    /// </summary>
    [Export(typeof(IPrintScreenModel))]
    public class PrintScreenModel : IPrintScreenModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PrintScreenModel));

        /// <summary>
        /// Captures the whole virtual screen, every monitor, and writes it as PNG to savePath.
        /// </summary>
        /// <param name="savePath">The save path.</param>
        public void CreateAndSaveFullScreenPicture(string savePath)
        {
            // The virtual screen's origin is negative when a monitor stands left of or above the
            // primary one, so the copy starts there and not at (0, 0).
            var screen = System.Windows.Forms.SystemInformation.VirtualScreen;
            using (var bitmap = new Bitmap(screen.Width, screen.Height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(screen.Left, screen.Top, 0, 0, screen.Size);
                bitmap.Save(savePath, ImageFormat.Png);
            }

            Logger.Info($"Print screen saved to {savePath}");
        }
    }
}
