namespace XRite.UI
{
    /// <summary>
    /// The text sizes of the window toolkit, from the smallest to the largest.
    /// </summary>
    public enum EFontSize
    {
        Medium,
        Large,
        e17pt,
        ExtraLarge,
        e20pt
    }

    /// <summary>
    /// The weight of a toolkit text.
    /// </summary>
    public enum EFontStyle
    {
        Regular,
        Bold
    }

    /// <summary>
    /// The typeface of a toolkit text: the system's default face or Avenir Next.
    /// </summary>
    public enum EFontType
    {
        Regular,
        AvenirNext
    }
}
