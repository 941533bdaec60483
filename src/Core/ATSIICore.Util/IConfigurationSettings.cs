using XRite.Utility.Application;

namespace ATSIICore.Util
{
    /// <summary>
    /// The program's configuration: where its data lives and which application it runs as.
    /// </summary>
    public interface IConfigurationSettings
    {
        /// <summary>
        /// The folder holding the reference libraries, the template library and the settings file.
        /// </summary>
        string DataFolder { get; }

        EApplicationType ApplicationType { get; }
    }
}
