namespace XRite.ColorEnumerations
{
    /// <summary>
    /// Illuminant and observer pair of a measurement or of a template's settings.
    /// </summary>
    public enum EIllumObs
    {
        EIllumObsUnknown = 0,
        D50_2,
        Unspecified,
        PIO7,
        eTypeIlluminantCOBserver
    }
}
