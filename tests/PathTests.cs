/*
 * Checks how BuildWithPath joins WorkingPath to a file name, and that WorkingPath falls back to
 * the entry assembly's folder when unset or set to null.
 */
namespace Configurator.Tests
{
    using System.IO;
    using System.Reflection;
    using Xunit;

    public class PathTests
    {
        [Fact]
        public void BuildWithPathPrefixesWorkingPathOnlyWhenSwitchedOn()
        {
            // A new object is expected to have UseWorkingPath on, so the name gets WorkingPath and
            // a backslash in front.
            ConfiguratorSettings settings = new ConfiguratorSettings { WorkingPath = @"C:\Tools" };
            Assert.Equal(@"C:\Tools\engineer.xml", settings.BuildWithPath("engineer.xml"));

            settings.UseWorkingPath = false;
            Assert.Equal("engineer.xml", settings.BuildWithPath("engineer.xml"));
        }

        [Fact]
        public void WorkingPathIsTheEntryAssemblyFolderAgainAfterNull()
        {
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            ConfiguratorSettings settings = new ConfiguratorSettings();
            Assert.Equal(folder, settings.WorkingPath);

            settings.WorkingPath = @"C:\Tools";
            // Null does not clear the value: reading it again gives the entry assembly folder.
            settings.WorkingPath = null;
            Assert.Equal(folder, settings.WorkingPath);
        }
    }
}
