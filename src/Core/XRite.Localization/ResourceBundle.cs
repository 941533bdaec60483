using System.Globalization;
using System.Resources;

namespace XRite.Localization
{
    /// <summary>
    /// Reads localized strings from the resources that a subclass names, in the subclass's own
    /// assembly. A key that is not there comes back as it is, so a missing translation shows the
    /// key rather than failing.
    /// </summary>
    public abstract class ResourceBundle
    {
        private ResourceManager _resourceManager;

        protected ResourceBundle()
        {
        }

        /// <summary>
        /// The base name of the resources, e.g. "JobTypeLibrary.LocalizedStrings".
        /// </summary>
        protected abstract string GetResXStringLocation();

        /// <summary>
        /// The string stored under the key for the current UI culture, or the key itself.
        /// </summary>
        public string GetString(string key)
        {
            if (_resourceManager == null)
            {
                _resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
            }

            string value = null;
            try
            {
                value = _resourceManager.GetString(key, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return value ?? key;
        }
    }
}
