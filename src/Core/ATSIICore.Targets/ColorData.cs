using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;

namespace ATSIICore.Targets
{
    /// <summary>
    /// One measurement of a target colour: its Lab value (D50) and, where it was measured
    /// spectrally, its reflectances, with the illuminant/observer, density status, calibration
    /// space and measurement condition it was measured in.
    /// </summary>
    public class ColorData
    {
        private readonly double[] _refls;
        private readonly EIllumObs _illumObs;
        private readonly EDensityStatus _densityStatus;

        /// <summary>
        /// A spectral measurement. Its Lab value is L* = a* = b* = 0 (no spectral tables are kept).
        /// </summary>
        public ColorData(double[] refls, EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType, DeviceMeasurementCondition measurementCondition)
            : this(new CIELABCOORD(), refls, illumObs, densityStatus, calSpaceType, measurementCondition)
        {
        }

        /// <summary>
        /// A Lab-only measurement whose measurement condition is not known (eUnknown).
        /// </summary>
        public ColorData(CIELABCOORD lab, EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType)
            : this(lab, null, illumObs, densityStatus, calSpaceType, DeviceMeasurementCondition.eUnknown)
        {
        }

        /// <summary>
        /// A measurement with its Lab value, its reflectances (null when it has none) and its
        /// measurement condition, as a colour library stores it.
        /// </summary>
        public ColorData(CIELABCOORD lab, double[] refls, EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType, DeviceMeasurementCondition measurementCondition)
        {
            Lab = lab;
            _refls = refls;
            _illumObs = illumObs;
            _densityStatus = densityStatus;
            CalSpaceType = calSpaceType;
            MeasurementCondition = measurementCondition;
        }

        /// <summary>The colour's L*a*b* value under D50.</summary>
        public CIELABCOORD Lab { get; }

        public ECalSpaceType CalSpaceType { get; }

        public DeviceMeasurementCondition MeasurementCondition { get; }

        /// <summary>The reflectances, or null when the colour was not measured spectrally.</summary>
        public double[] Reflectances
        {
            get { return _refls; }
        }

        /// <summary>
        /// True when the colour has reflectance data, which suits any illuminant/observer and
        /// density status.
        /// </summary>
        public bool IsReflsAvailable()
        {
            return _refls != null && _refls.Length > 0;
        }

        public EDensityStatus GetDensityStatus()
        {
            return _densityStatus;
        }

        public EIllumObs GetIllumObs()
        {
            return _illumObs;
        }
    }
}
