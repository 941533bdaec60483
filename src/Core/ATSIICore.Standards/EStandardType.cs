namespace ATSIICore.Standards
{
    /// <summary>
    /// The printing standard a target colour belongs to. The G7 check counts the inks of the CMYK
    /// process set.
    /// </summary>
    public enum EStandardType
    {
        /// <summary>Not a process ink: a spot ink or a paper.</summary>
        None = 0,
        /// <summary>One of the four process inks cyan, magenta, yellow and black.</summary>
        CMYK
    }
}
