/*
 * Validates a project's target colors (paper and inks on each side) against the project's
 * illuminant/observer, density status, calibration space and measurement condition, and can derive
 * a common density status and illuminant/observer from those targets. Every target is loaded by
 * name through a data source built from the injected factory with the project's current EIllObs
 * and EDensityStatus. A side's expected measurement condition comes from
 * GetExpectedMeasurementCondition: the paper target if it is selected and not ignored, else the
 * first selected ink. The Validate methods throw on the first mismatch, while
 * TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings reports failure through its
 * return value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using JobData;
using JobTypeLibrary;
using PressInterface;
using ProjectEditor;
using ProjectLibrary;
using XRite.ColorEnumerations;
using XRite.Utility;
using XRite.Utility.Application;

namespace JobTypeLibrary
{
    public class ProjectEditorHelper
    {
        private readonly ColorDataSourceFactory _colorDataSourceFactory;
        private readonly EApplicationType _applicationType;

        public ProjectEditorHelper(ColorDataSourceFactory colorDataSourceFactory, EApplicationType applicationType)
        {
            _colorDataSourceFactory = colorDataSourceFactory;
            _applicationType = applicationType;
        }

        /// <summary>
        /// Parameterless constructor for derived types; the factory and application type stay
        /// unset, so inherited members that load target colors depend on the derived type
        /// overriding them.
        /// </summary>
        protected ProjectEditorHelper()
        {
        }

        public virtual void ValidateFrontSheetPaperTargetColor(Project project)
        {
            // Inks only (paper ignored), so the front paper is held to the first selected front
            // ink's condition rather than to its own.
            DeviceMeasurementCondition inksMc = GetExpectedMeasurementCondition(project, true, true);
            TargetColor tc = GetFrontSheetPaperTargetColor(project);

            // Checks run in this order, so a target failing several of them raises the
            // illuminant/observer and density status exception first.
            ValidateIllumObsAndDensityStatusOf(project, tc);
            ValidateMeasurementConditionOf(tc, inksMc);
            ValidateCalSpaceTypeOf(project, tc);
        }

        public virtual void ValidateBackSheetPaperTargetColor(Project project)
        {
            // As on the front, the expected condition comes from the first selected back ink, not
            // the back paper.
            DeviceMeasurementCondition inksMc = GetExpectedMeasurementCondition(project, false, true);
            TargetColor tc = GetBackSheetPaperTargetColor(project);

            ValidateIllumObsAndDensityStatusOf(project, tc);
            ValidateMeasurementConditionOf(tc, inksMc);
            ValidateCalSpaceTypeOf(project, tc);
        }

        // This function compares the IllumObs and DensityStatus of the inks in the ink editor
        // to the IllumObs and DensityStatus in the current project.  If the inks from the ink editor
        // do not match the current project, a Validation Error is thrown.
        public virtual void ValidateFrontInks(Project project)
        {
            // Fixed once before the loop from the first selected front ink, so every later ink
            // must match that ink's condition.
            DeviceMeasurementCondition inksMc = GetExpectedMeasurementCondition(project, true, true);
            for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
            {
                // Slots with a null name or library are skipped, but empty strings are not, unlike
                // IsTargetSelected. The arrays share the index, so the library array must be at
                // least as long as the name array.
                if (project.ArrStrFrontInkColorNames[i] != null && project.ArrStrFrontColorLibraryNames[i] != null)
                {
                    TargetColor tc = LoadTargetColor(project, project.ArrStrFrontInkColorNames[i], project.ArrStrFrontColorLibraryNames[i]);

                    ValidateIllumObsAndDensityStatusOf(project, tc);
                    // For inks, calibration space is checked before measurement condition, the
                    // reverse of the paper checks; this decides which exception an ink with
                    // several mismatches raises.
                    ValidateCalSpaceTypeOf(project, tc);
                    ValidateMeasurementConditionOf(tc, inksMc);
                }
            }
        }


        public void ValidateFrontAndBackMeasurementCondition(Project project)
        {
            // A side with no selected targets yields eUnknown, so two such sides compare equal and
            // pass.
            DeviceMeasurementCondition frontDmc = GetMeasurementCondition(project, true);
            DeviceMeasurementCondition backDmc = GetMeasurementCondition(project, false);
            if (frontDmc != backDmc)
            {
                // The front and back conditions are passed to string.Format in that order.
                throw new ApplicationException(
                    string.Format(
                        ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("MeasurementConditionMismatch"),
                        frontDmc, backDmc
                    ));
            }
        }

        /// <summary>
        /// Resolves one side's condition for the front/back comparison. The paper-first lookup is
        /// used unless it gives eOther. In that case the inks-only lookup is tried, and eOther
        /// there becomes eA. Example: back paper eOther and first back ink eM gives eM; both eOther
        /// gives eA. eUnknown is returned unchanged.
        /// </summary>
        private DeviceMeasurementCondition GetMeasurementCondition(Project project, bool isFront)
        {
            DeviceMeasurementCondition projectMc = GetExpectedMeasurementCondition(project, isFront, false);
            if (projectMc == DeviceMeasurementCondition.eOther)
            {
                projectMc = GetExpectedMeasurementCondition(project, isFront, true);
                if (projectMc == DeviceMeasurementCondition.eOther)
                    projectMc = DeviceMeasurementCondition.eA;
            }
            return projectMc;
        }

        // This function compares the IllumObs and DensityStatus of the inks in the ink editor
        // to the IllumObs and DensityStatus in the current project.  If the inks from the ink editor
        // do not match the current project, a Validation Error is thrown.
        public virtual void ValidateBackInks(Project project)
        {
            // As in ValidateFrontInks, the expected condition is fixed from the first selected
            // back ink before the loop.
            DeviceMeasurementCondition inksMc = GetExpectedMeasurementCondition(project, false, true);
            for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
            {
                if (project.ArrStrBackInkColorNames[i] != null && project.ArrStrBackColorLibraryNames[i] != null)
                {
                    TargetColor tc = LoadTargetColor(project, project.ArrStrBackInkColorNames[i], project.ArrStrBackColorLibraryNames[i]);

                    ValidateIllumObsAndDensityStatusOf(project, tc);
                    ValidateCalSpaceTypeOf(project, tc);
                    ValidateMeasurementConditionOf(tc, inksMc);
                }
            }
        }

        public virtual bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(bool perfectingJob, Project project)
        {
            // Unknown marks a value no target has fixed yet;
            // VerifyAndUpdateDensityStatusAndIllumObs adopts the first known value and then
            // requires every later target to match it.
            var commonDensityStatus = EDensityStatus.EDensityStatusUnknown;
            var commonIllumObs = EIllumObs.EIllumObsUnknown;

            var tc = GetFrontSheetPaperTargetColor(project);
            // First() throws InvalidOperationException if the target has no color data; only the
            // first entry of each target is considered.
            var cd = tc.ColorDataList.First();
            // The front paper seeds the common values without a comparison; a target whose
            // reflectance data is available sets nothing and is never compared.
            if (!cd.IsReflsAvailable())
            {
                commonDensityStatus = cd.GetDensityStatus();
                commonIllumObs = cd.GetIllumObs();
            }

            // The back paper and back inks join the comparison only for perfecting jobs.
            if (perfectingJob)
            {
                tc = GetBackSheetPaperTargetColor(project);
                cd = tc.ColorDataList.First();
                // Returning false here or below leaves the project untouched, because the project
                // is written only at the end.
                if (!VerifyAndUpdateDensityStatusAndIllumObs(cd, ref commonDensityStatus, ref commonIllumObs))
                    return false;
            }

            for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
            {
                if (project.ArrStrFrontInkColorNames[i] != null && project.ArrStrFrontColorLibraryNames[i] != null)
                {
                    tc = LoadTargetColor(project, project.ArrStrFrontInkColorNames[i], project.ArrStrFrontColorLibraryNames[i]);
                    cd = tc.ColorDataList.First();
                    if (!VerifyAndUpdateDensityStatusAndIllumObs(cd, ref commonDensityStatus, ref commonIllumObs))
                        return false;
                }
            }

            if (perfectingJob)
            {
                for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
                {
                    if (project.ArrStrBackInkColorNames[i] != null && project.ArrStrBackColorLibraryNames[i] != null)
                    {
                        tc = LoadTargetColor(project, project.ArrStrBackInkColorNames[i], project.ArrStrBackColorLibraryNames[i]);
                        cd = tc.ColorDataList.First();
                        if (!VerifyAndUpdateDensityStatusAndIllumObs(cd, ref commonDensityStatus, ref commonIllumObs))
                            return false;
                    }
                }
            }

            // The project is written only when targets fixed both values; if every target has
            // reflectance data, true is returned and nothing changes. Example: front paper and all
            // inks report the same status and illuminant/observer, so both values are copied onto
            // the project.
            if (commonDensityStatus != EDensityStatus.EDensityStatusUnknown && commonIllumObs != EIllumObs.EIllumObsUnknown)
            {
                project.EDensityStatus = commonDensityStatus;
                project.EIllObs = commonIllumObs;
            }
            return true;
        }


        private TargetColor GetFrontSheetPaperTargetColor(Project project)
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).LoadTargetColor(project.StrPaperReflColName, project.StrPaperReflLibName);
        }

        private TargetColor GetBackSheetPaperTargetColor(Project project)
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).LoadTargetColor(project.StrBackPaperReflColName, project.StrBackPaperReflLibName);
        }

        /// <summary>
        /// Folds one color data into the running common values. Colors with reflectance data are
        /// ignored. Otherwise each still-unknown common value takes the color's value, and false is
        /// returned if either one then differs. Example: status known and illuminant/observer
        /// unknown, so the illuminant/observer is adopted and only the status can mismatch.
        /// </summary>
        private static bool VerifyAndUpdateDensityStatusAndIllumObs(ColorData colorData, ref EDensityStatus commonDensityStatus, ref EIllumObs commonIllumObs)
        {
            if (!colorData.IsReflsAvailable())
            {
                var tcDensityStatus = colorData.GetDensityStatus();
                var tcIllumObs = colorData.GetIllumObs();

                if (commonDensityStatus == EDensityStatus.EDensityStatusUnknown)
                    commonDensityStatus = tcDensityStatus;
                if (commonIllumObs == EIllumObs.EIllumObsUnknown)
                    commonIllumObs = tcIllumObs;

                if (commonDensityStatus != tcDensityStatus || commonIllumObs != tcIllumObs)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A new data source is built on each call from the project's current EIllObs and
        /// EDensityStatus, so loads made after those change use the new settings.
        /// </summary>
        private TargetColor LoadTargetColor(Project project, string strColorName, string strColorLibraryName)
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(project.EIllObs, project.EDensityStatus, _applicationType).LoadTargetColor(strColorName, strColorLibraryName);
        }

        private static void ValidateIllumObsAndDensityStatusOf(Project project, TargetColor tc)
        {
            // The rule itself lives in DensityStatusAndIllumObsValidator; the exception reports
            // only the color's name and group.
            if (!DensityStatusAndIllumObsValidator.IsTargetColorValid(tc, project.EIllObs, project.EDensityStatus))
            {
                throw new ExceptionInvalidIllumObsOrDensityStatus(tc.ColorName, tc.ColorGroupName);
            }
        }

        private static void ValidateCalSpaceTypeOf(Project project, TargetColor tc)
        {
            // A target with an unknown calibration space passes whatever the project's space is.
            if ((tc.GetCalibrationSpaceType() != ECalSpaceType.ECalSpaceTypeUnknown) && (project.CalSpaceType != tc.GetCalibrationSpaceType()))
            {
                throw new ExceptionInvalidTargetColorCalSpace(tc.ColorName, tc.ColorGroupName, tc.GetCalibrationSpaceType(), project.CalSpaceType);
            }
        }

        /// <summary>
        /// The side's targets must share the measurement condition of its first ink; an unknown
        /// condition (no ink selected) is not checked.
        /// </summary>
        private static void ValidateMeasurementConditionOf(TargetColor tc, DeviceMeasurementCondition inksMc)
        {
            if (inksMc != DeviceMeasurementCondition.eUnknown && tc.DensitometricMeasurementCondition != inksMc)
            {
                throw new ExceptionInvalidTargetColorMeasurementCondition(tc.ColorName, tc.ColorGroupName, tc.DensitometricMeasurementCondition, inksMc);
            }
        }

        /// <summary>
        /// Returns the measurement condition a side's targets are held to. Unless ignorePaper is
        /// set, a selected paper target on that side decides. Otherwise the first ink slot whose
        /// name and library are both non-empty decides, and eUnknown means nothing is selected.
        /// Each candidate costs one target color load.
        /// </summary>
        private DeviceMeasurementCondition GetExpectedMeasurementCondition(Project project, bool isFront, bool ignorePaper)
        {
            if (!ignorePaper)
            {
                if (isFront)
                {
                    if (IsTargetSelected(project.StrPaperReflColName, project.StrPaperReflLibName))
                    {
                        return LoadTargetColor(project, project.StrPaperReflColName, project.StrPaperReflLibName).DensitometricMeasurementCondition;
                    }
                }
                else
                {
                    if (IsTargetSelected(project.StrBackPaperReflColName, project.StrBackPaperReflLibName))
                    {
                        return LoadTargetColor(project, project.StrBackPaperReflColName, project.StrBackPaperReflLibName).DensitometricMeasurementCondition;
                    }
                }
            }


            if (isFront)
            {
                for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
                {
                    if (IsTargetSelected(project.ArrStrFrontInkColorNames[i], project.ArrStrFrontColorLibraryNames[i]))
                    {
                        return LoadTargetColor(project, project.ArrStrFrontInkColorNames[i], project.ArrStrFrontColorLibraryNames[i]).DensitometricMeasurementCondition;
                    }
                }
            }
            else
            {
                for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
                {
                    if (IsTargetSelected(project.ArrStrBackInkColorNames[i], project.ArrStrBackColorLibraryNames[i]))
                    {
                        return LoadTargetColor(project, project.ArrStrBackInkColorNames[i], project.ArrStrBackColorLibraryNames[i]).DensitometricMeasurementCondition;
                    }
                }
            }
            return DeviceMeasurementCondition.eUnknown;
        }

        /// <summary>
        /// Both name and library must be non-null and non-empty; if either is missing, the slot
        /// counts as no selection.
        /// </summary>
        private bool IsTargetSelected(string targetName, string targetLibName)
        {
            return !string.IsNullOrEmpty(targetName) && !string.IsNullOrEmpty(targetLibName);
        }
    }
}
