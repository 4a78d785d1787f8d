/*
 * Contract for the main view model: it manages a collection of screenshot view models (add, mark,
 * delete), holds the comment texts and a busy flag, reports which context is current, and sends.
 */
namespace FeedbackTool.ViewModels
{
    internal interface IFeedbackToolViewModel
    {
        void AddMarking(IScreenshotElementViewModel dataContext);
        void CreateAndAddNewScreenshot();
        void DeleteMedia(IScreenshotElementViewModel dataContext);
        void Send();
        string Comments { get; set; }
        bool IsCurrentContextDiagnosis { get; }

        bool IsCurrentContextSystem { get; }

        NotifyObservableCollection<IScreenshotElementViewModel> MediaElements { get; }

        string EvaluationComment { get; set; }

        bool IsBusy { get; set; }
    }
}
