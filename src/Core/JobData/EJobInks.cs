namespace JobData
{
    /// <summary>
    /// The ink slots of one sheet side, in ink unit order: a template holds one ink (a colour name
    /// and its library) per slot, and a press uses as many slots as the side has ink units.
    /// </summary>
    public enum EJobInks
    {
        /// <summary>The first slot, where the process (CMYK) inks start.</summary>
        CMYK_PCM = 0,
        /// <summary>The slot after it.</summary>
        LC_PCM = 1,
        /// <summary>The number of slots: the most ink units one side of a press can have.</summary>
        NumberOfSlots = 12
    }
}
