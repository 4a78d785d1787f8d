/*
 * Contract for the model holding the current context, diagnosis page and print-screen path; it
 * raises an event when a screenshot file is created and sends comments.
 */
using FeedbackTool.Enums;
using System;
using System.IO;

namespace FeedbackTool.Models
{
    internal interface IFeedbacktoolModel
    {
        event EventHandler<FileInfo> NewScreenshotFileCreated;
        Context CurrentContext { get; }
        string CurrentDiagnosisPage { get; }
        string PrintScreenPath { get; }

        IFeedbacktoolModel Ctor(ParsedArguments parsedArguments);

        OperationResult Send(string comments);
    }
}
