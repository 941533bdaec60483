using XRite.Utility.Application;

namespace ATSIICore
{
    /// <summary>
    /// Options of the running application, set once by the program at start.
    /// </summary>
    public static class ApplicationOptions
    {
        static ApplicationOptions()
        {
            ApplicationType = EApplicationType.JobTypeEditor;
        }

        /// <summary>
        /// The application the library runs in; JobTypeEditor until the program sets it from its
        /// configuration.
        /// </summary>
        public static EApplicationType ApplicationType { get; set; }
    }

    /// <summary>
    /// Helpers for the ATS II applications.
    /// </summary>
    public static class ATSIIAppsHelper
    {
        /// <summary>
        /// The application the library runs in.
        /// </summary>
        public static EApplicationType GetApplicationType()
        {
            return ApplicationOptions.ApplicationType;
        }
    }
}
