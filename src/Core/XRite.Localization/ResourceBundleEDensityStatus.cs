using XRite.ColorEnumerations;

namespace XRite.Localization
{
    /// <summary>
    /// Display names of the density statuses.
    /// </summary>
    public class ResourceBundleEDensityStatus : ResourceBundle
    {
        private const string RESX_LOCATION = "XRite.Localization.DensityStatusStrings";

        private static ResourceBundleEDensityStatus s_resourceBundle;

        private ResourceBundleEDensityStatus()
        {
        }

        /// <summary>
        /// The one bundle, created on first use.
        /// </summary>
        public static ResourceBundleEDensityStatus GetResourceBundle()
        {
            if (s_resourceBundle == null)
            {
                s_resourceBundle = new ResourceBundleEDensityStatus();
            }
            return s_resourceBundle;
        }

        /// <summary>
        /// The display name of the density status.
        /// </summary>
        public string GetString(EDensityStatus densityStatus)
        {
            return GetString(densityStatus.ToString());
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }
    }
}
