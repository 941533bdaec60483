using ATSIICore.Util;

namespace ColorBar
{
    /// <summary>
    /// Creates the colour bar library's data source. Creating the factory touches no file.
    /// </summary>
    public class ColorBarDataSourceFactory
    {
        /// <summary>The colour bar library's file in the data folder.</summary>
        public const string FILE_NAME = "ColorBars.xml";

        /// <summary>
        /// The colour bar library of the data folder.
        /// </summary>
        public virtual ColorBarDataSource CreateTemplateColorBarDataSource()
        {
            return new XMLColorBarDataSource(new ConfigurationSettings().GetDataFilePath(FILE_NAME));
        }
    }
}
