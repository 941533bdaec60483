using ATSIICore.Util;

namespace PressLibrary.Data
{
    /// <summary>
    /// Creates the press library's data source. Creating the factory touches no file.
    /// </summary>
    public class PressDataSourceFactory
    {
        /// <summary>The press library's file in the data folder.</summary>
        public const string FILE_NAME = "Presses.xml";

        /// <summary>
        /// The press library of the data folder.
        /// </summary>
        public virtual PressDataSource CreateTemplatePressDataSource()
        {
            return new XMLPressDataSource(new ConfigurationSettings().GetDataFilePath(FILE_NAME));
        }
    }
}
