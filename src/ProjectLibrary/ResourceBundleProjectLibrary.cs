using XRite.Localization;

namespace ProjectLibrary
{
    /// <summary>
    /// Grabs strings from resource bundle.
    /// const RESX_LOCATION contains path to resource file containing strings.
    /// </summary>
    public class ResourceBundleProjectLibrary : ResourceBundle
    {
        /// <value> M_resource bundle</value>
		private static ResourceBundleProjectLibrary m_resourceBundle;

        /// <value> The resx_ location</value>
		private const string RESX_LOCATION = "JobTypeLibrary.LocalizedStrings";

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceBundleProjectLibrary"/> class.
        /// </summary>
		private ResourceBundleProjectLibrary()
		{
		}

        /// <summary>
        /// Gets the model of <see cref="ResourceBundleProjectLibrary"/> resource bundle.
        /// </summary>
        /// <returns></returns>
		internal static ResourceBundle GetResourceBundleProjectLibrary()
		{
			// Created lazily on first use without locking, so this relies on access from one
			// thread, usually the UI thread.
			if (m_resourceBundle == null)
			{
				m_resourceBundle = new ResourceBundleProjectLibrary();
			}
			return m_resourceBundle;
		}

        /// <summary>
        /// Gets the RESX string location.
        /// </summary>
        /// <returns></returns>
		protected override string GetResXStringLocation()
		{
			// The template library reads its strings from this resource location, so string keys
			// must exist there.
			return ResourceBundleProjectLibrary.RESX_LOCATION;
		}

	}
}
