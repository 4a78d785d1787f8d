/*
 * Contract exposing the Yes, No or Cancel answer chosen in the save message box.
 */
using FeedbackTool.Enums;

namespace FeedbackTool.ViewModels
{
    internal interface ISaveMessageBoxViewModel
    {
        DialogResult SaveDialogResult { get; }

    }
}
