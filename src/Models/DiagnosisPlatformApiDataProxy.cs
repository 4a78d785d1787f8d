/*
 * Exposes one shared Platform instance, created when the class is first initialized.
 */
using Evlelix.DiagnosisPlatform;

namespace FeedbackTool.Models
{
    public static class DiagnosisPlatformApiDataProxy
    {
        public static readonly Platform Platform = new Platform();
    }
}
