/*
 * Caliburn.Micro screen contract for one screenshot item, with a thumbnail path, an image refresh
 * and setup from a media file path.
 */
using Caliburn.Micro;

namespace FeedbackTool.ViewModels
{
    public interface IScreenshotElementViewModel: IScreen
    {
        string MediaThumbnailPath { get; set; }

        void RefreshImage();

        IScreenshotElementViewModel Ctor(string mediaFilePath);
    }
}
