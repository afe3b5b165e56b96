/*
 * The caller's part: loads the settings from the appSettings of the config file beside this
 * program's assembly and prints them, with the file names turned into paths.
 */
namespace Configurator.Example
{
    using System;

    public static class Program
    {
        public static void Main()
        {
            ConfiguratorSettings settings = new ConfiguratorSettings();
            settings.LoadFromConfig();
            Console.WriteLine("UseWorkingPath: {0}", settings.UseWorkingPath);
            Console.WriteLine("DefaultProfile: {0}", settings.DefaultProfile);
            Console.WriteLine("EngineerFile: {0}", settings.BuildWithPath(settings.EngineerFile));
            Console.WriteLine("ProfileFile: {0}", settings.BuildWithPath(settings.ProfileFile));
            Console.WriteLine("ReportFile: {0}", settings.BuildWithPath(settings.ReportFile));
        }
    }
}
