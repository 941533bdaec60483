namespace ATSIICore.Targets
{
    /// <summary>
    /// Loads a target colour by its name and the name of its colour library.
    /// </summary>
    public interface ITargetColorLoader
    {
        TargetColor LoadTargetColor(string strColorName, string strColorLibraryName);
    }
}
