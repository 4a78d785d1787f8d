/*
 * Tests of the models behind sending, the media list and deleting. Each test builds a TestSession
 * that lets IoC resolve only the listed parts and points both folder settings at fresh temp
 * folders. Some tests then change a setting to make one step fail and check the ResultType that
 * Send gives back.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Caliburn.Micro;
using FeedbackTool.Enums;
using FeedbackTool.Models;
using FeedbackTool.Properties;
using FeedbackTool.ViewModels;
using Xunit;

namespace FeedbackTool.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// File content for the test images; nothing here reads it back as an image.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47 };

        [Fact]
        public void SendPacksTheSessionAndTheFeedbackLineIntoTheTargetFolder()
        {
            using var session = new TestSession(typeof(FeedbacktoolModel), typeof(SupportPackageModel));
            File.WriteAllBytes(Path.Combine(session.SessionDirectory, "Printscreen.png"), Png);
            // The platform stub reads the FIN from this variable, so it ends up in the feedback
            // line.
            Environment.SetEnvironmentVariable("DIAGNOSIS_PLATFORM_FIN", "WDD2130041A123456");
            var model = IoC.Get<IFeedbacktoolModel>().Ctor(new ParsedArguments("DIAGNOSIS", "Page 7"));

            var result = model.Send("a comment");

            Assert.Equal(ResultType.Success, result.Type);
            // TestSession never creates the target folder, so Send must create it and put exactly
            // one zip there.
            var package = Assert.Single(Directory.GetFiles(session.TargetDirectory, "*.zip"));
            using var zip = ZipFile.OpenRead(package);
            Assert.Contains(zip.Entries, x => x.Name == "Printscreen.png");
            using var reader = new StreamReader(zip.Entries.Single(x => x.Name != "Printscreen.png").Open());
            // Traced: "DIAGNOSIS" parses to Context.Diagnosis and is written by that name, then
            // FIN, page and comment, all joined by semicolons.
            Assert.Equal("Diagnosis;WDD2130041A123456;Page 7;a comment", reader.ReadToEnd());
        }

        [Fact]
        public void SendToATargetThatCannotBeWrittenIsAnErrorThatMayBeTriedAgain()
        {
            using var session = new TestSession(typeof(FeedbacktoolModel), typeof(SupportPackageModel));
            var file = Path.Combine(session.SessionDirectory, "Printscreen.png");
            File.WriteAllBytes(file, Png);
            // The target folder would lie under an existing file, so it cannot be created. That is
            // an Error, which may be tried again, not Fatal.
            Settings.Default["SupportPackageTargetDirectory"] = Path.Combine(file, "Packages");
            var model = IoC.Get<IFeedbacktoolModel>().Ctor(new ParsedArguments("SYSTEM", "Page"));

            var result = model.Send("a comment");

            Assert.Equal(ResultType.Error, result.Type);
            Assert.NotEmpty(result.ErrorMessage);
        }

        [Fact]
        public void SendWithoutASessionFolderIsFatal()
        {
            using var session = new TestSession(typeof(FeedbacktoolModel), typeof(SupportPackageModel));
            var model = IoC.Get<IFeedbacktoolModel>().Ctor(new ParsedArguments("SYSTEM", "Page"));
            // Changed after Ctor, so the session folder Send sees does not exist.
            Settings.Default["CurrentSessionTargetDirectory"] = Path.Combine(session.SessionDirectory, "Missing");

            var result = model.Send("a comment");

            Assert.Equal(ResultType.Fatal, result.Type);
            Assert.NotEmpty(result.ErrorMessage);
        }

        [Fact]
        public void NewScreenshotInTheSessionFolderStandsFirstInTheList()
        {
            using var session = new TestSession(
                typeof(FeedbacktoolModel),
                typeof(ScreenshotElementModel),
                typeof(ScreenshotElementViewModel),
                typeof(FeedbackToolViewModel));
            // The initial print screen is written before Ctor, so the new list starts with it
            // alone, under its full path.
            File.WriteAllBytes(PrintScreenPathHelper.InitialPrintScreenPath, Png);
            IoC.Get<IFeedbacktoolModel>().Ctor(new ParsedArguments("DIAGNOSIS", "Page"));
            var viewModel = IoC.Get<IFeedbackToolViewModel>();
            Assert.Equal(
                Path.GetFullPath(PrintScreenPathHelper.InitialPrintScreenPath),
                Assert.Single(viewModel.MediaElements).MediaThumbnailPath);

            // A file that is not a screenshot is added too; the count of 2 below shows it stays
            // out of the list.
            File.WriteAllText(Path.Combine(session.SessionDirectory, "Notes.txt"), "not a screenshot");
            var screenshot = Path.Combine(session.SessionDirectory, "Screenshot_1.png");
            File.WriteAllBytes(screenshot, Png);
            // The folder watcher reports on its own thread, so this polls every 50 ms for up to
            // 100 tries, about 5 seconds, before the asserts decide.
            TestSession.WaitUntil(() => viewModel.MediaElements.Count > 1);

            Assert.Equal(2, viewModel.MediaElements.Count);
            // The newest screenshot is inserted at index 0, ahead of the initial one.
            Assert.Equal(screenshot, viewModel.MediaElements[0].MediaThumbnailPath);
        }

        [Fact]
        public void DeleteMediaFileRemovesTheScreenshotFile()
        {
            using var session = new TestSession(typeof(ScreenshotElementModel));
            var screenshot = Path.Combine(session.SessionDirectory, "Screenshot_1.png");
            File.WriteAllBytes(screenshot, Png);

            IoC.Get<IScreenshotElementModel>().Ctor(screenshot).DeleteMediaFile();

            Assert.False(File.Exists(screenshot));
        }
    }
}
