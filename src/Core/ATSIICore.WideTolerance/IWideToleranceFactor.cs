namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// Where a wide tolerance factor is stored.
    /// </summary>
    public interface IWideToleranceFactor
    {
        /// <summary>
        /// Stores the factor.
        /// </summary>
        void SetWideTolerance(double dFactor);

        /// <summary>
        /// The stored factor.
        /// </summary>
        double GetWideTolerance();
    }
}
