/*
 * Enumerations shared across the tool: dialog answers, drawing tools, colours, the context the
 * tool runs in, cursor kinds, operation outcomes and message box styles.
 */
namespace FeedbackTool.Enums
{
    public enum DialogResult
    {
        Yes,
        No,

        Cancel
    }
    public enum Tools
    {
        Pen,
        Eraser,
        Text,
        Rectangle,
        Circle,
        Line
    }
    /// <summary>
    /// Has the same name as the WPF Color struct, so a file importing both namespaces must qualify
    /// it.
    /// </summary>
    public enum Color
    {
        Black,
        Blue,
        Red,

        Yellow,
        Green
    }

    public enum Context
    {
        System,
        Diagnosis
    }
    public enum CursorType
    {
        Pen,
        IBeam,
        Eraser
    }

    public enum ResultType
    {
        Success,
        Error,
        Fatal
    }

    public enum MessageBoxType
    {
        Success,
        Info,
        Question,
        Warning,
        Error
    }
}
