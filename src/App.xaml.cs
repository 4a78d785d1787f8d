using System.Windows;

namespace FeedbackTool
{
    /// <summary>
    /// The application; its resources create the bootstrapper, which starts the tool.
    /// </summary>
    public partial class App : Application
    {
    }
}
