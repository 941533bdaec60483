using ATSIICore.Inks;
using ATSIICore.Targets;
using XRite.ColorEnumerations;
using XRite.Utility.Application;

namespace ColorLibrary.UI
{
    /// <summary>
    /// The ink wells of one sheet side being edited in the ink chooser, with the template's
    /// illuminant/observer, density status and application that the colour libraries are shown
    /// for. Every change goes straight into the ink wells.
    /// </summary>
    public class InkColorChangerModel
    {
        private readonly InkWellsInterface _inkWells;

        public InkColorChangerModel(InkWellsInterface iw, EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            _inkWells = iw;
            IllumObs = illumObs;
            DensityStatus = densityStatus;
            ApplicationType = applicationType;
            InkWellSize = iw.GetAllInks().Length;
        }

        #region Properties

        public EIllumObs IllumObs { get; }

        public EDensityStatus DensityStatus { get; }

        public EApplicationType ApplicationType { get; }

        /// <summary>
        /// The number of wells being edited, the first ones of the side (all of them until set).
        /// </summary>
        public int InkWellSize { get; set; }

        #endregion

        #region Wells

        /// <summary>
        /// The ink in the well, or null for an empty well.
        /// </summary>
        public Ink GetInk(int index)
        {
            return _inkWells.GetAllInks()[index];
        }

        /// <summary>
        /// Puts the colour's ink into the well.
        /// </summary>
        public void SetInk(int index, TargetColor tc)
        {
            _inkWells.SetInk(index, new Ink(tc));
        }

        /// <summary>
        /// Empties the well.
        /// </summary>
        public void EmptyInkWell(int index)
        {
            _inkWells.SetInk(index, null);
        }

        #endregion
    }
}
