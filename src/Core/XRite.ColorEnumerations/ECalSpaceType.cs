namespace XRite.ColorEnumerations
{
    /// <summary>
    /// The calibration space a target colour was measured in, and that a template and the system
    /// work in. Names of one space in two styles are the same value, so either can be compared or
    /// parsed: XRGA is the transmission reference, the former GT space is the transmission
    /// look-alike (gray tint).
    /// </summary>
    public enum ECalSpaceType
    {
        ECalSpaceTypeUnknown = 0,
        XRGA = 1,
        ECalSpaceTypeXRGA = XRGA,
        TransmissionReference = XRGA,
        /// <summary>Non-XRGA.</summary>
        Reflection = 2,
        /// <summary>Former GT.</summary>
        TransmissionLookAlike = 3,
        eCalSpaceTypeGrayTint = TransmissionLookAlike,
        /// <summary>Former XR.</summary>
        eCalSpaceTypeCMYK2 = 4,
        eCalSpaceTypeCMYK = 5
    }
}
