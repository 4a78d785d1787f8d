using Caliburn.Micro;
using FeedbackTool.Models;
using log4net;
using System.ComponentModel.Composition;

namespace FeedbackTool.ViewModels
{
    /// <summary>
    /// ScreenshotElementViewModel class.
    /// </summary>
    [Export(typeof(IScreenshotElementViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ScreenshotElementViewModel : Screen, IScreenshotElementViewModel
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(ScreenshotElementViewModel));
        private IScreenshotElementModel _iScreenshotElementModel;
        private string _mediaThumbnailPath;

        /// <summary>
        /// Gets or sets the media thumbnail.
        /// </summary>
        /// <value>
        /// The media thumbnail.
        /// </value>
        public string MediaThumbnailPath
        {
            get
            {
                // The path is fetched lazily from the model and cached; a null or empty cache
                // triggers the lookup again, so Ctor must run before the first read.
                if (string.IsNullOrEmpty(_mediaThumbnailPath))
                {
                    _mediaThumbnailPath = _iScreenshotElementModel.GetMediaFullName();
                }

                return _mediaThumbnailPath;
            }

            set
            {
                _mediaThumbnailPath = value;
                NotifyOfPropertyChange(() => MediaThumbnailPath);
            }
        }

        /// <summary>
        /// Ctors the specified media file path.
        /// </summary>
        /// <param name="mediaFilePath">The media file path.</param>
        /// <returns>IScreenshotElementViewModel object</returns>
        public IScreenshotElementViewModel Ctor(string mediaFilePath)
        {
            // Returns this so creation and setup can be chained after IoC.Get.
            _iScreenshotElementModel = IoC.Get<IScreenshotElementModel>().Ctor(mediaFilePath);
            return this;
        }

        /// <summary>
        /// Refreshes the image.
        /// </summary>
        public void RefreshImage()
        {
            // Raises a change for an unchanged path so bindings reload the image from the same
            // file after it was edited.
            NotifyOfPropertyChange(() => MediaThumbnailPath);
        }
    }
}
