using System;
using System.Globalization;
using XRite.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// The press tool's options in the INI file.
    /// </summary>
    public class PressToolOptionsFromIniFile
    {
        private const string SECTION = "PressTool";
        private const string WIDE_TOLERANCE_FACTOR = "WideToleranceFactor";

        private readonly IINIFile _iniFile;

        public PressToolOptionsFromIniFile(IINIFileFactory iniFileFactory)
        {
            _iniFile = iniFileFactory.CreateINIFile();
        }

        /// <summary>
        /// The factor that widens the press tool's tolerances, which new templates start with;
        /// 1.0 when the setting is missing.
        /// </summary>
        public double WideToleranceFactor
        {
            get
            {
                string value = _iniFile.GetValue(SECTION, WIDE_TOLERANCE_FACTOR);
                return string.IsNullOrEmpty(value) ? 1.0 : Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// The press tool's graph options that a new template takes.
    /// </summary>
    public class PressToolGraphOptions
    {
        public PressToolGraphOptions(PressToolOptionsFromIniFile pressToolOptions)
        {
            WideToleranceFactor = pressToolOptions.WideToleranceFactor;
        }

        /// <summary>
        /// The wide tolerance factor of both sheet sides.
        /// </summary>
        public double WideToleranceFactor { get; }
    }

    /// <summary>
    /// The instrument's options in the INI file. The template library only hands them on.
    /// </summary>
    public class InstrumentOptions
    {
        private readonly IINIFile _iniFile;

        public InstrumentOptions(IINIFileFactory iniFileFactory)
        {
            _iniFile = iniFileFactory.CreateINIFile();
        }
    }
}
