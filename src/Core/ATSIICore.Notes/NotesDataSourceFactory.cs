using ATSIICore.Util;

namespace ATSIICore.Notes
{
    /// <summary>
    /// Creates the notes library's data source. Creating the factory touches no file.
    /// </summary>
    public class NotesDataSourceFactory
    {
        /// <summary>The notes library's file in the data folder.</summary>
        public const string FILE_NAME = "JobNotes.xml";

        /// <summary>
        /// The notes library of the data folder.
        /// </summary>
        public virtual NotesDataSource CreateTemplateNotesDataSource()
        {
            return new XMLNotesDataSource(new ConfigurationSettings().GetDataFilePath(FILE_NAME));
        }
    }
}
