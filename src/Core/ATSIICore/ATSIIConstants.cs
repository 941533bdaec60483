using XRite.ColorEnumerations;

namespace ATSIICore
{
    /// <summary>
    /// System-wide measurement settings that new templates start from.
    /// </summary>
    public static class ATSIIConstants
    {
        /// <summary>The system's illuminant/observer.</summary>
        public const EIllumObs ILLUMOBS = EIllumObs.D50_2;

        /// <summary>The system's density status.</summary>
        public const EDensityStatus EDENSITYSTATUS = EDensityStatus.StatusE;
    }
}
