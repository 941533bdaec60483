namespace XRite.ColorEnumerations
{
    /// <summary>
    /// The measurement condition an instrument measured a target in. Unspecified is a condition
    /// of its own, not the absence of one (that is eUnknown).
    /// </summary>
    public enum DeviceMeasurementCondition
    {
        eUnknown = 0,
        eA,
        eOther,
        M3,
        Unspecified
    }
}
