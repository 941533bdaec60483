namespace ColorBar
{
    /// <summary>
    /// A row of a colour bar that is printed in two rows (tiers).
    /// </summary>
    public enum EColorBarTier
    {
        /// <summary>The row nearer the sheet's edge.</summary>
        Upper = 0,
        /// <summary>The row further into the sheet.</summary>
        Lower
    }
}
