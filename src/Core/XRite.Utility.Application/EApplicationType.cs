namespace XRite.Utility.Application
{
    /// <summary>
    /// The application the library runs in; it changes the editor's layout and what it allows.
    /// </summary>
    public enum EApplicationType
    {
        JobTypeEditor = 0,
        Verifier,
        eZoneControl
    }
}
