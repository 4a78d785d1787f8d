/*
 * Pairs an outcome type with an error message, both fixed once at construction.
 */
using FeedbackTool.Enums;

namespace FeedbackTool.Models
{

    public class OperationResult
    {
        public OperationResult(ResultType type, string errorMessage)
        {
            Type = type;
            // A null message becomes empty, so ErrorMessage is never null.
            ErrorMessage = errorMessage ?? string.Empty;
        }

        public string ErrorMessage { get; }

        public ResultType Type { get; }
    }
}
