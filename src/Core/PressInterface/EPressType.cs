namespace PressInterface
{
    /// <summary>
    /// The kind of a press. Only the two perfecting kinds print both sides through a tumbler;
    /// a web press prints both sides with half of its units each.
    /// </summary>
    public enum EPressType
    {
        /// <summary>A sheetfed press that prints one side (no plates changed on press).</summary>
        eSheetNonPlate = 0,
        /// <summary>A sheetfed perfecting press: the units before the tumbler print the front, the others the back.</summary>
        EPressPerfected,
        /// <summary>A super-perfected press: the units before the tumbler print the back, the others the front.</summary>
        ESuperPerfected,
        /// <summary>A web press printing both sides, half of its units each.</summary>
        EWebPress,
        /// <summary>A web press run without plate data.</summary>
        eWebNonPlate,
        /// <summary>A web press run with plate data.</summary>
        eWebPlate,
        /// <summary>A digital ink-jet press.</summary>
        eInkJet
    }
}
