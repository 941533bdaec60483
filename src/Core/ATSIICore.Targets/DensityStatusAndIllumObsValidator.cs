using System.Linq;
using XRite.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Tells whether a target colour can be used in a template's illuminant/observer and density
    /// status.
    /// </summary>
    public static class DensityStatusAndIllumObsValidator
    {
        /// <summary>
        /// A target whose first colour data has reflectances suits any pair; one with only Lab
        /// suits exactly the pair it was measured in.
        /// </summary>
        public static bool IsTargetColorValid(TargetColor targetColor, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            ColorData colorData = targetColor.ColorDataList.First();
            return colorData.IsReflsAvailable()
                || (colorData.GetIllumObs() == illumObs && colorData.GetDensityStatus() == densityStatus);
        }
    }
}
