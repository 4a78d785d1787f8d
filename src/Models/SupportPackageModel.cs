using FeedbackTool.Enums;
using FeedbackTool.Localization;
using FeedbackTool.Properties;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.IO.Compression;

namespace FeedbackTool.Models
{
    /// <summary>
    /// SupportPackageModel class.
    /// </summary>
    [Export(typeof(ISupportPackageModel))]
    public class SupportPackageModel : ISupportPackageModel
    {
        private const string BifFeedbackFileName = "Feedback.csv";
        private static readonly ILog Logger = LogManager.GetLogger(typeof(SupportPackageModel));

        /// <summary>
        /// Writes the feedback line into the session folder, packs the folder into a zip outside
        /// it and copies the zip into the support package target directory.
        /// </summary>
        /// <returns>Success; Error when the upload failed and may be tried again; Fatal when the
        /// package could not be made.</returns>
        public OperationResult CreateAndUploadPackage(string currentContext, string fin, string currentDiagnosisPage, string comment)
        {
            string package;
            try
            {
                var sessionDirectory = Settings.Default.CurrentSessionTargetDirectory;
                File.WriteAllText(
                    Path.Combine(sessionDirectory, BifFeedbackFileName),
                    string.Join(";", currentContext, fin, currentDiagnosisPage, comment));

                package = Path.Combine(Path.GetTempPath(), $"SupportPackage_{DateTime.Now:yyyyMMdd_HHmmss_fff}.zip");
                ZipFile.CreateFromDirectory(sessionDirectory, package);
                Logger.Info($"Support package created: {package}");
            }
            catch (Exception e)
            {
                Logger.Error("Could not create the support package: " + e.Message);
                return new OperationResult(ResultType.Fatal, Resources.MessageBox_SupportPackageNotCreated);
            }

            try
            {
                var targetDirectory = Settings.Default.SupportPackageTargetDirectory;
                Directory.CreateDirectory(targetDirectory);
                File.Copy(package, Path.Combine(targetDirectory, Path.GetFileName(package)));
                Logger.Info($"Support package uploaded to {targetDirectory}");
            }
            catch (Exception e)
            {
                Logger.Error("Could not upload the support package: " + e.Message);
                return new OperationResult(ResultType.Error, Resources.MessageBox_SupportPackageNotUploaded);
            }

            return new OperationResult(ResultType.Success, null);
        }
    }
}
