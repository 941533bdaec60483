namespace XRite.Utility
{
    /// <summary>
    /// An event without arguments.
    /// </summary>
    public delegate void GenericEventHandler();
}
