using System;
using System.Linq;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Jobs;
using XRite.ColorEnumerations;

namespace JobData
{
    /// <summary>
    /// A project template: the press, the measurement settings, and per sheet side the colour
    /// bars and their location, the paper, the inks and the wide tolerance. A name or library that
    /// is null or empty means nothing is chosen.
    /// </summary>
    public class Project
    {
        /// <summary>The number of notes (tags) a template holds.</summary>
        public const int NUMBER_OF_TAGS = 10;

        #region Constructors

        /// <summary>
        /// An empty template, or the template of a job: no press, no colour bars, papers or inks,
        /// no profiling target, wide tolerance 1.0.
        /// </summary>
        public Project(bool bIsJob)
        {
            IsJob = bIsJob;
            ArrStrFrontInkColorNames = new string[(int)EJobInks.NumberOfSlots];
            ArrStrFrontColorLibraryNames = new string[(int)EJobInks.NumberOfSlots];
            ArrStrBackInkColorNames = new string[(int)EJobInks.NumberOfSlots];
            ArrStrBackColorLibraryNames = new string[(int)EJobInks.NumberOfSlots];
            ArrStrTags = new string[NUMBER_OF_TAGS];
            EColorBarLocationFront = EColorbarLocation.Top;
            EColorBarLocationBack = EColorbarLocation.Top;
            dWideToleranceFactorFront = 1.0;
            dWideToleranceFactorBack = 1.0;
            iProfilingTargetID = -1;
            iProfilingEnvironmentID = -1;
            iProfilingOptionsID = -1;
        }

        /// <summary>
        /// A new template that starts from the press tool's options.
        /// </summary>
        public Project(PressToolGraphOptions pressToolGraphOptions)
            : this(false)
        {
            dWideToleranceFactorFront = pressToolGraphOptions.WideToleranceFactor;
            dWideToleranceFactorBack = pressToolGraphOptions.WideToleranceFactor;
        }

        #endregion

        #region Properties

        /// <summary>True for the template of a job, false for a template of the library.</summary>
        public bool IsJob { get; }

        /// <summary>The template's id in its store; 0 until it is stored.</summary>
        public int iProjectID { get; set; }

        public string StrName { get; set; }

        public string StrPress { get; set; }

        public ECalSpaceType CalSpaceType { get; set; }

        public EIllumObs EIllObs { get; set; }

        public EDensityStatus EDensityStatus { get; set; }

        /// <summary>The front inks' colour names, one per ink slot (EJobInks).</summary>
        public string[] ArrStrFrontInkColorNames { get; private set; }

        /// <summary>The libraries of the front inks, one per ink slot.</summary>
        public string[] ArrStrFrontColorLibraryNames { get; private set; }

        public string[] ArrStrBackInkColorNames { get; private set; }

        public string[] ArrStrBackColorLibraryNames { get; private set; }

        /// <summary>The texts of the template's job notes.</summary>
        public string[] ArrStrTags { get; private set; }

        public string StrPaperReflColName { get; set; }

        public string StrPaperReflLibName { get; set; }

        public string StrBackPaperReflColName { get; set; }

        public string StrBackPaperReflLibName { get; set; }

        public string StrColorBarFrontTop { get; set; }

        public string StrColorBarFrontBottom { get; set; }

        public string StrColorBarBackTop { get; set; }

        public string StrColorBarBackBottom { get; set; }

        public EColorbarLocation EColorBarLocationFront { get; set; }

        public EColorbarLocation EColorBarLocationBack { get; set; }

        public double dWideToleranceFactorFront { get; set; }

        public double dWideToleranceFactorBack { get; set; }

        /// <summary>The profiling target's id, or -1 for none.</summary>
        public int iProfilingTargetID { get; set; }

        /// <summary>The profiling environment's id, or -1 for none.</summary>
        public int iProfilingEnvironmentID { get; set; }

        /// <summary>The profiling options' id, or -1 for none.</summary>
        public int iProfilingOptionsID { get; set; }

        /// <summary>
        /// The colour certification file of the current editing session; it is not stored.
        /// </summary>
        public string ColorCertFilename { get; set; }

        /// <summary>
        /// The same file as ColorCertFilename.
        /// </summary>
        public string ColorCertFile
        {
            get { return ColorCertFilename; }
            set { ColorCertFilename = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when one of the inks or papers is a real PantoneLIVE colour. A colour that can't
        /// be loaded doesn't count.
        /// </summary>
        public bool HasPantoneLiveObjects()
        {
            ColorDataSource colorDataSource = null;
            ProjectParser parser = new ProjectParser(this);
            foreach (ColorKey key in parser.GetColorNames().Concat(parser.GetPaperNames()))
            {
                if (colorDataSource == null)
                {
                    colorDataSource = new ColorDataSourceFactory().CreateTemplateColorDataSource(EIllObs, EDensityStatus, ApplicationOptions.ApplicationType);
                }
                try
                {
                    if (colorDataSource.LoadTargetColor(key.Name, key.Library).IsRealPantoneLive())
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        #endregion
    }
}
