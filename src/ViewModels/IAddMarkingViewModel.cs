/*
 * Contract for the view model holding a BitmapImage print screen, set up from a print-screen
 * string through Ctor.
 */
using System.Windows.Media.Imaging;

namespace FeedbackTool.ViewModels
{
    internal interface IAddMarkingViewModel
    {
        BitmapImage PrintScreen { get; set; }

        IAddMarkingViewModel Ctor(string printScreen);
    }
}
