using System.IO;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Profiling;
using ATSIICore.Util;

namespace JobData
{
    /// <summary>
    /// Creates the stores of project templates: the library's and those of .jtl files.
    /// </summary>
    public class ProjectDataSourceFactory
    {
        /// <summary>Name of the library's template file in the data folder.</summary>
        public const string TEMPLATE_LIBRARY_FILE = "ProjectTemplates.jtl";

        /// <summary>
        /// The library's templates: the .jtl file in the configuration's data folder, naming
        /// profiling targets through the data folder's profiling targets.
        /// </summary>
        public virtual ProjectDataSource CreateTemplateProjectDataSource(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolOptions, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            return new XMLProjectDataSource(
                Path.Combine(configurationSettings.DataFolder, TEMPLATE_LIBRARY_FILE),
                new XMLProfilingTargetDataSource(Path.Combine(configurationSettings.DataFolder, XMLProfilingTargetDataSource.FILE_NAME)),
                configurationSettings, pressToolOptions, ats2INIFile, defaultSystemCalSpaceType);
        }

        /// <summary>
        /// The templates of a .jtl file the user chose, for export and import.
        /// </summary>
        public virtual XMLProjectDataSource CreateXMLProjectDataSource(string strFileName, IProfilingTargetDataSource profilingTargetDataSource, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolOptions, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            return new XMLProjectDataSource(strFileName, profilingTargetDataSource, configurationSettings, pressToolOptions, ats2INIFile, defaultSystemCalSpaceType);
        }
    }
}
