using System.ComponentModel.Composition;
using System.IO;

namespace FeedbackTool.Models
{
    /// <summary>
    /// ScreenshotElementModel class: the file of one screenshot.
    /// </summary>
    [Export(typeof(IScreenshotElementModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ScreenshotElementModel : IScreenshotElementModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ScreenshotElementModel));
        private FileInfo _mediaFile;

        /// <summary>
        /// Keeps the media file.
        /// </summary>
        /// <param name="mediaFilePath">The media file path.</param>
        /// <returns>IScreenshotElementModel object</returns>
        public IScreenshotElementModel Ctor(string mediaFilePath)
        {
            _mediaFile = new FileInfo(mediaFilePath);
            return this;
        }

        /// <summary>
        /// Deletes the media file.
        /// </summary>
        public void DeleteMediaFile()
        {
            _mediaFile.Delete();
            Logger.Info($"Deleted {_mediaFile.FullName}");
        }

        /// <summary>
        /// Gets the full path of the media file.
        /// </summary>
        public string GetMediaFullName()
        {
            return _mediaFile.FullName;
        }
    }
}
