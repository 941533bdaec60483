using ATSIICore.Util;
using XRite.ColorEnumerations;
using XRite.Utility.Application;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Creates the colour library sources. The constructor touches no file.
    /// </summary>
    public class ColorDataSourceFactory
    {
        /// <summary>Name of the colour library file in the data folder.</summary>
        public const string FILE_NAME = "ColorLibraries.xml";

        /// <summary>
        /// The template colour libraries, answering with the given pair's colour data first. Every
        /// application uses the same libraries.
        /// </summary>
        public virtual ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return new XMLColorDataSource(new ConfigurationSettings().GetDataFilePath(FILE_NAME), illumObs, densityStatus);
        }

        /// <summary>
        /// The same template colour libraries as CreateTemplateColorDataSource: they are kept in one
        /// file, not in a database.
        /// </summary>
        public virtual ColorDataSource CreateDBTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return CreateTemplateColorDataSource(illumObs, densityStatus, applicationType);
        }
    }
}
