using XRite.ColorEnumerations;

namespace ATSIICore
{
    /// <summary>
    /// The calibration space the system currently measures in.
    /// </summary>
    public interface ICurrentSystemCalSpaceType
    {
        ECalSpaceType CurrentCalSpace { get; }
    }

    /// <summary>
    /// The calibration space given to a template that names none, e.g. one imported from an older
    /// file.
    /// </summary>
    public interface IDefaultSystemCalSpaceType
    {
        ECalSpaceType DefaultCalSpace { get; }
    }

    /// <summary>
    /// The current calibration space from the settings file.
    /// </summary>
    public class CurrentSystemCalSpaceType : ICurrentSystemCalSpaceType
    {
        private readonly ATS2IniFile _ats2INIFile;

        public CurrentSystemCalSpaceType(ATS2IniFile ats2INIFile)
        {
            _ats2INIFile = ats2INIFile;
        }

        public ECalSpaceType CurrentCalSpace
        {
            get { return _ats2INIFile.GetCurrentCalSpace(); }
        }
    }

    /// <summary>
    /// The default calibration space from the settings file.
    /// </summary>
    public class DefaultSystemCalSpaceType : IDefaultSystemCalSpaceType
    {
        private readonly ATS2IniFile _ats2INIFile;

        public DefaultSystemCalSpaceType(ATS2IniFile ats2INIFile)
        {
            _ats2INIFile = ats2INIFile;
        }

        public ECalSpaceType DefaultCalSpace
        {
            get { return _ats2INIFile.GetDefaultCalSpace(); }
        }
    }
}
