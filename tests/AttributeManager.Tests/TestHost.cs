using System;
using System.IO;
using torneTec.AttributeManagement;
using torneTec.Common.Configuration;
using torneTec.Common.ServiceProvider;
using torneTec.Visualization.PropertyGrid;

// The host's services are one process-wide table, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AttributeManager.Tests
{
    /// <summary>
    /// Does the host's part for the tests: registers the host services and loads scenes from
    /// the test data folder or from XML text.
    /// </summary>
    internal class TestHost : IEnvironmentAccessor2
    {
        public static readonly string BinFolder = AppDomain.CurrentDomain.BaseDirectory;

        public string ExecutablePath => BinFolder.TrimEnd(Path.DirectorySeparatorChar);

        public static TestHost Register()
        {
            var host = new TestHost();
            new ServiceProvider().SetService(typeof(IEnvironmentAccessor2).GUID, host);
            return host;
        }

        public static string DataPath(string fileName) => Path.Combine(BinFolder, "Data", fileName);

        /// <summary>Writes XML text into a new temporary file and returns its path.</summary>
        public static string TempFile(string content, string extension = ".xml")
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>A manager with the scene of the given data file loaded.</summary>
        public static MotionDeskAttributeManager Load(string dataFileName)
        {
            Register();
            var manager = new MotionDeskAttributeManager();
            if (!manager.LoadSceneConfiguration(DataPath(dataFileName)))
                throw new InvalidOperationException("scene not loaded: " + dataFileName);
            return manager;
        }

        /// <summary>A scene file holding the given DsObject elements.</summary>
        public static string Scene(string objects)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<dsattr:DsSceneConfig xmlns:dsattr=\"http://torneTec.de/DsAttributeSchema\" version=\"1.0\">" + objects + "</dsattr:DsSceneConfig>";
        }
    }
}
