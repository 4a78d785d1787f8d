/*
 * Contract for capturing the full screen and saving the picture to a given path.
 */
using System.Security.Cryptography;

namespace FeedbackTool.Models
{
    internal interface IPrintScreenModel
    {
        void CreateAndSaveFullScreenPicture(string savePath);

    }
}
