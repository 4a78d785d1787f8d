/*
 * Contract that creates and uploads a support package from the context, fin, diagnosis page and
 * comment, returning an OperationResult.
 */
namespace FeedbackTool.Models
{
    public interface ISupportPackageModel
    {
        OperationResult CreateAndUploadPackage(string currentContext, string fin, string currentDiagnosisPage, string comment);
    }
}
