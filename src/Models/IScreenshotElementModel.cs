/*
 * Contract for a model tied to one media file path, able to give the file's full name and delete
 * the file.
 */
namespace FeedbackTool.Models
{
    public interface IScreenshotElementModel
    {
        IScreenshotElementModel Ctor(string mediaFilePath);

        void DeleteMediaFile();

        string GetMediaFullName();

    }
}
