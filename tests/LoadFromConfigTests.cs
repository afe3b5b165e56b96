/*
 * Writes the running program's appSettings, then loads them through LoadFromConfig.
 */
namespace Configurator.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;
    using Xunit;

    public class LoadFromConfigTests
    {
        /// <summary>
        /// Replaces the whole appSettings section of the running program's config file with the
        /// given arguments, so each test sees only the keys it names. The arguments alternate key
        /// and value, and an odd count reads past the array end.
        /// </summary>
        private static void WriteAppSettings(params string[] keysAndValues)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Clear();
            for (int i = 0; i < keysAndValues.Length; i += 2)
                config.AppSettings.Settings.Add(keysAndValues[i], keysAndValues[i + 1]);
            // Modified mode writes only the changed settings. The refresh then drops the cached
            // section, so the next read comes from the saved file.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [Fact]
        public void LoadedFileNamesBecomePathsUnderTheProgramFolder()
        {
            WriteAppSettings("useWorkingPath", "true", "engineerFile", "eng.xml",
                "defaultProfile", "Standard", "profileFile", "profile.xml", "reportFile", "report.xml");
            ConfiguratorSettings settings = new ConfiguratorSettings();
            settings.LoadFromConfig();

            // Each expected path is this folder, a backslash and the name; for example, C:\App and
            // eng.xml give C:\App\eng.xml.
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            Assert.True(settings.UseWorkingPath);
            Assert.Equal("Standard", settings.DefaultProfile);
            Assert.Equal(folder + "\\eng.xml", settings.BuildWithPath(settings.EngineerFile));
            Assert.Equal(folder + "\\profile.xml", settings.BuildWithPath(settings.ProfileFile));
            Assert.Equal(folder + "\\report.xml", settings.BuildWithPath(settings.ReportFile));
        }

        [Fact]
        public void KeysLeftOutFallBack()
        {
            WriteAppSettings();
            // DefaultProfile starts as "Old" so the test shows that a missing key overwrites it
            // with null instead of keeping it.
            ConfiguratorSettings settings = new ConfiguratorSettings { DefaultProfile = "Old" };
            settings.LoadFromConfig();

            Assert.False(settings.UseWorkingPath);
            Assert.Equal("engineer.xml", settings.EngineerFile);
            Assert.Equal("configurator.xml", settings.ProfileFile);
            Assert.Equal("ConfiguratorReport.xml", settings.ReportFile);
            Assert.Null(settings.DefaultProfile);
            // UseWorkingPath is false here, so the name comes back unchanged.
            Assert.Equal("engineer.xml", settings.BuildWithPath(settings.EngineerFile));
        }

        [Fact]
        public void UseWorkingPathOtherThanTrueOrFalseThrows()
        {
            // This key accepts only true or false; any other text must fail the whole load.
            WriteAppSettings("useWorkingPath", "yes");
            Assert.Throws<FormatException>(() => new ConfiguratorSettings().LoadFromConfig());
        }
    }
}
