namespace XRite.Utility.IniFile
{
    /// <summary>
    /// Gives the INI file at one path on disk.
    /// </summary>
    public class INIFileFactory : IINIFileFactory
    {
        private readonly string _strPath;

        public INIFileFactory(string strPath)
        {
            _strPath = strPath;
        }

        public IINIFile CreateINIFile()
        {
            return new INIFile(_strPath);
        }
    }
}
