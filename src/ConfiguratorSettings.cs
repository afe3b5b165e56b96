/*
 * Groups the tool's settings into public struct fields, with file-name and path options kept in
 * private fields behind properties. LoadFromConfig overwrites the file names, the default profile
 * and the working-path flag from appSettings. Callers then pass a file name to BuildWithPath,
 * which adds WorkingPath in front only while UseWorkingPath is true. WorkingPath is worked out
 * once from the entry assembly's location and cached, unless a caller sets it first.
 */
namespace Configurator
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;

    public class ConfiguratorSettings
    {
        public struct DatabaseInfo
        {
            public string Catalog;
            public string Host;
            public string Password;
            public string Port;
            public string User;
        }

        public struct EngineerInfo
        {
            public string Department;
            public string Email;
            public bool IsProfileMaintainer;
            public string Name;
            public string Password;
            public string UserId;
        }

        public struct LicenseInfo
        {
            public string Activation;
            public string Date;
            public string Email;
            public string Fingerprint;
            public string Key;
            public string Location;
            public string Tag;
            public string Type;
        }

        public struct MaintainerInfo
        {
            public string Department;
            public string Email;
            public string Name;
        }

        public struct ProfileInfo
        {
            public string Description;
            public string Doc;
            public string DocDescription;
            public string DocType;
            public string Id;
            public string Name;
            public string Type;
            public string Version;
        }

        public struct SiteInfo
        {
            public string Id;
            public string MachineName;
            public string Name;
            public string PathApp;
            public string PathData;
            public string PathReport;
            public string PathSql;
            public string ReportPath;
            public string Seats;
            public string TargetVerion;
        }

        /// <summary>
        /// These are struct fields, so copying one into a local variable copies its values, and
        /// changes to that copy never reach the settings object; assign through the field instead,
        /// as in settings.Database.Host.
        /// </summary>
        public DatabaseInfo Database;
        public EngineerInfo Engineer;
        public LicenseInfo License;
        public MaintainerInfo Maintainer;
        public ProfileInfo Profile;
        public SiteInfo Site;

        private string _engineerFile = "engineer.xml";
        /// <summary>
        /// Not linked to Engineer.IsProfileMaintainer; nothing here keeps the two in step.
        /// </summary>
        private bool _isProfileMaintainer = true;
        private string _pathData = "";
        private string _pathSql = "";
        private string _profileFile = "configurator.xml";
        private string _reportFile = "ConfiguratorReport.xml";
        /// <summary>
        /// Starts true, but LoadFromConfig replaces it, so after loading it is whatever the config
        /// says.
        /// </summary>
        private bool _useWorkingPath = true;
        private string _defaultProfile;
        public string DefaultProfile
        {
            get
            {
                return _defaultProfile;
            }
            set
            {
                _defaultProfile = value;
            }
        }

        public string EngineerFile
        {
            get
            {
                // Only null falls back to the default name; an empty string is returned as it is.
                return (_engineerFile == null) ? "engineer.xml" : _engineerFile;
            }
            set
            {
                _engineerFile = value;
            }
        }

        private int _idActivation = 0;
        public int IdActivation
        {
            get
            {
                return _idActivation;
            }
            set
            {
                _idActivation = value;
            }
        }

        public bool IsProfileMaintainer
        {
            get
            {
                return _isProfileMaintainer;
            }
            set
            {
                _isProfileMaintainer = value;
            }
        }

        /// <summary>
        /// Returns the private _pathData field; nothing here fills it or ties it to Site.PathData.
        /// </summary>
        public string MosaiqPathData
        {
            get
            {
                return _pathData;
            }
            set
            {
                _pathData = value;
            }
        }

        /// <summary>
        /// Returns the private _pathSql field; nothing here fills it or ties it to Site.PathSql.
        /// </summary>
        public string MosaiqPathSql
        {
            get
            {
                return _pathSql;
            }
            set
            {
                _pathSql = value;
            }
        }

        public string ProfileFile
        {
            get
            {
                return (_profileFile == null) ? "configurator.xml" : _profileFile;
            }
            set
            {
                _profileFile = value;
            }
        }

        public string ReportFile
        {
            get
            {
                return (_reportFile == null) ? "ConfiguratorReport.xml" : _reportFile;
            }
            set
            {
                _reportFile = value;
            }
        }

        public bool UseWorkingPath
        {
            get
            {
                return _useWorkingPath;
            }
            set
            {
                _useWorkingPath = value;
            }
        }


        private string _workingPath = null;
        public string WorkingPath
        {
            get
            {
                // The path is computed on the first read only and reused after that.
                if (_workingPath != null)
                    return _workingPath;
                else
                {

                    //get physical path of the calling entry assembly
                    Uri u = new Uri(Assembly.GetEntryAssembly().CodeBase);
                    // LocalPath turns the file URI into a disk path, and GetDirectoryName drops
                    // the executable's name, so C:\Tools\Configurator.exe gives C:\Tools.
                    _workingPath = Path.GetDirectoryName(u.LocalPath);
                    return _workingPath;
                }
            }
            set
            {
                // Setting null makes the next read work the path out again from the entry
                // assembly.
                _workingPath = value;
            }

        }

        public string BuildWithPath(string filename)
        {
            if (UseWorkingPath == true)
            {
                // With WorkingPath C:\Tools and filename engineer.xml this gives
                // C:\Tools\engineer.xml; the two parts are joined with a literal backslash, not
                // Path.Combine.
                return String.Format("{0}\\{1}", WorkingPath, filename);
            }
            else
            {
                // The name is returned unchanged, so it resolves against the process's current
                // directory.
                return filename;
            }
        }

        public void LoadFromConfig()
        {
            // A missing key yields null, which Convert.ToBoolean turns into false, so leaving it
            // out switches path prefixing off; text other than true or false throws
            // FormatException.
            UseWorkingPath = Convert.ToBoolean(ConfigurationManager.AppSettings["useWorkingPath"]);
            // A missing key stores null, and the getter then falls back to engineer.xml; the same
            // holds for the profile and report files.
            EngineerFile = ConfigurationManager.AppSettings["engineerFile"];
            // DefaultProfile has no fallback, so a missing key leaves it null.
            DefaultProfile = ConfigurationManager.AppSettings["defaultProfile"];
            ProfileFile = ConfigurationManager.AppSettings["profileFile"];
            ReportFile = ConfigurationManager.AppSettings["reportFile"];
        }
    }
}
