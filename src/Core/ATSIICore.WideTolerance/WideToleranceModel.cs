using System;

namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// A wide tolerance factor with its bounds: the measured tolerances are widened by a factor
    /// from 1.0 (none) to 3.0.
    /// </summary>
    public class WideToleranceModel
    {
        private const double MinFactor = 1.0;
        private const double MaxFactor = 3.0;

        private readonly IWideToleranceFactor _factor;

        public WideToleranceModel(IWideToleranceFactor factor)
        {
            _factor = factor;
        }

        /// <summary>
        /// The smallest factor (1.0: tolerances not widened).
        /// </summary>
        public double MinValue
        {
            get { return MinFactor; }
        }

        /// <summary>
        /// The largest factor.
        /// </summary>
        public double MaxValue
        {
            get { return MaxFactor; }
        }

        /// <summary>
        /// The stored factor.
        /// </summary>
        public double GetWideTolerance()
        {
            return _factor.GetWideTolerance();
        }

        /// <summary>
        /// Stores the factor, kept within the bounds.
        /// </summary>
        public void SetWideTolerance(double factor)
        {
            _factor.SetWideTolerance(Math.Min(MaxFactor, Math.Max(MinFactor, factor)));
        }
    }
}
