/*
 * Contract for a drawn shape's position, stroke thickness, read-only opacity and stroke colour;
 * Color here is the tool's own enum, not the WPF struct.
 */
using Caliburn.Micro;
using FeedbackTool.Enums;

namespace FeedbackTool.ViewModels.Shapes
{
    internal interface IShapeViewModel
    {
        double Opacity { get; }
        double Left { get; set; }
        double Top { get; set; }


        int StrokeThickness { get; set; }

        Color Stroke { get; set; }
    }
}
