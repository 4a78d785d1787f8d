using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using FeedbackTool.Properties;
using Xunit;

// The tests share IoC and the settings, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FeedbackTool.Tests
{
    /// <summary>
    /// A session folder and a target folder of their own in the temp folder, set in the settings,
    /// and IoC resolving the given parts the way the bootstrapper's GetInstance does.
    /// </summary>
    internal sealed class TestSession : IDisposable
    {
        private readonly CompositionContainer _container;

        public TestSession(params Type[] parts)
        {
            SessionDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            TargetDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Settings.Default["CurrentSessionTargetDirectory"] = SessionDirectory;
            Settings.Default["SupportPackageTargetDirectory"] = TargetDirectory;

            _container = new CompositionContainer(new TypeCatalog(parts));
            var batch = new CompositionBatch();
            batch.AddExportedValue<IEventAggregator>(new EventAggregator());
            _container.Compose(batch);
            IoC.GetInstance = (type, key) => _container
                .GetExportedValues<object>(string.IsNullOrEmpty(key) ? AttributedModelServices.GetContractName(type) : key)
                .First();
        }

        public string SessionDirectory { get; }

        public string TargetDirectory { get; }

        public static void WaitUntil(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            _container.Dispose();
            Directory.Delete(SessionDirectory, true);
            if (Directory.Exists(TargetDirectory))
            {
                Directory.Delete(TargetDirectory, true);
            }
        }
    }
}
