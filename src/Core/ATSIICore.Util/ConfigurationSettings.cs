using System;
using System.Configuration;
using System.IO;
using XRite.Utility.Application;

namespace ATSIICore.Util
{
    /// <summary>
    /// Reads the configuration from the program's .config file: the appSettings keys DataFolder
    /// (relative to the folder of Core.dll, default "Data") and ApplicationType (default
    /// JobTypeEditor).
    /// </summary>
    public class ConfigurationSettings : IConfigurationSettings
    {
        /// <summary>
        /// Name of the settings file in the data folder.
        /// </summary>
        public const string SETTINGS_FILE_NAME = "Settings.ini";

        private readonly string _strDataFolder;

        public ConfigurationSettings()
            : this(ConfigurationManager.AppSettings["DataFolder"] ?? "Data")
        {
        }

        /// <summary>
        /// Configuration over the given data folder, e.g. a copy of the data in a temporary
        /// folder.
        /// </summary>
        public ConfigurationSettings(string strDataFolder)
        {
            string coreFolder = Path.GetDirectoryName(typeof(ConfigurationSettings).Assembly.Location);
            _strDataFolder = Path.GetFullPath(Path.Combine(coreFolder, strDataFolder));
        }

        public string DataFolder
        {
            get { return _strDataFolder; }
        }

        public EApplicationType ApplicationType
        {
            get
            {
                string value = ConfigurationManager.AppSettings["ApplicationType"];
                return string.IsNullOrEmpty(value) ? EApplicationType.JobTypeEditor : (EApplicationType)Enum.Parse(typeof(EApplicationType), value, true);
            }
        }

        /// <summary>
        /// The path of a file in the data folder.
        /// </summary>
        public string GetDataFilePath(string strFileName)
        {
            return Path.Combine(_strDataFolder, strFileName);
        }
    }
}
