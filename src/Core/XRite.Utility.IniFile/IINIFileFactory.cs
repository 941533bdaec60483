namespace XRite.Utility.IniFile
{
    /// <summary>
    /// Gives the settings file that option classes read and write.
    /// </summary>
    public interface IINIFileFactory
    {
        IINIFile CreateINIFile();
    }

    /// <summary>
    /// A settings file of sections holding key=value entries.
    /// </summary>
    public interface IINIFile
    {
        /// <summary>
        /// The value stored under the key in the section, or null when there is none.
        /// </summary>
        string GetValue(string section, string key);

        void SetValue(string section, string key, string value);
    }
}
