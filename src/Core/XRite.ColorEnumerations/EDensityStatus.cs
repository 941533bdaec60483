namespace XRite.ColorEnumerations
{
    /// <summary>
    /// Density status (the response filters) of a measurement or of a template's settings.
    /// </summary>
    public enum EDensityStatus
    {
        EDensityStatusUnknown = 0,
        StatusE,
        DINVgc,
        DS1,
        eTypeStatusAT
    }
}
