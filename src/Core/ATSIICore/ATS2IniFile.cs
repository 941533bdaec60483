using System;
using XRite.ColorEnumerations;
using XRite.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// The application's settings in the INI file: the colour bar locations last saved, and the
    /// system's current and default calibration space.
    /// </summary>
    public class ATS2IniFile
    {
        private const string SECTION = "ATS2";
        private const string LAST_COLOR_BAR_TOP_LOCATION = "LastColorBarTopLocation";
        private const string LAST_COLOR_BAR_BOTTOM_LOCATION = "LastColorBarBottomLocation";
        private const string CURRENT_CAL_SPACE = "CurrentCalSpace";
        private const string DEFAULT_CAL_SPACE = "DefaultCalSpace";

        private readonly IINIFile _iniFile;

        public ATS2IniFile(IINIFileFactory iniFileFactory)
        {
            _iniFile = iniFileFactory.CreateINIFile();
        }

        /// <summary>
        /// The top colour bar location last saved, or null when none was.
        /// </summary>
        public string GetLastColorBarTopLocation()
        {
            return _iniFile.GetValue(SECTION, LAST_COLOR_BAR_TOP_LOCATION);
        }

        public void SetLastColorBarTopLocation(string strLocation)
        {
            _iniFile.SetValue(SECTION, LAST_COLOR_BAR_TOP_LOCATION, strLocation);
        }

        /// <summary>
        /// The bottom colour bar location last saved, or null when none was.
        /// </summary>
        public string GetLastColorBarBottomLocation()
        {
            return _iniFile.GetValue(SECTION, LAST_COLOR_BAR_BOTTOM_LOCATION);
        }

        public void SetLastColorBarBottomLocation(string strLocation)
        {
            _iniFile.SetValue(SECTION, LAST_COLOR_BAR_BOTTOM_LOCATION, strLocation);
        }

        /// <summary>
        /// The calibration space the system measures in; XRGA when the setting is missing.
        /// </summary>
        public ECalSpaceType GetCurrentCalSpace()
        {
            return ReadCalSpace(CURRENT_CAL_SPACE);
        }

        /// <summary>
        /// The calibration space given to templates that name none; XRGA when the setting is
        /// missing.
        /// </summary>
        public ECalSpaceType GetDefaultCalSpace()
        {
            return ReadCalSpace(DEFAULT_CAL_SPACE);
        }

        private ECalSpaceType ReadCalSpace(string key)
        {
            string value = _iniFile.GetValue(SECTION, key);
            return string.IsNullOrEmpty(value) ? ECalSpaceType.XRGA : (ECalSpaceType)Enum.Parse(typeof(ECalSpaceType), value, true);
        }
    }
}
