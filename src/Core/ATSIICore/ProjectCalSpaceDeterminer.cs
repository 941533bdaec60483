using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.ColorLibrary;
using JobData;
using XRite.ColorEnumerations;

namespace ATSIICore
{
    /// <summary>
    /// Finds a template's calibration space from its target colours.
    /// </summary>
    public static class ProjectCalSpaceDeterminer
    {
        /// <summary>
        /// The space all of the template's inks and papers share; the system's current space when
        /// it has none with a known space; ECalSpaceTypeUnknown when they are mixed. Targets that
        /// can't be loaded are left out.
        /// </summary>
        public static ECalSpaceType DetermineCalSpaceTypeFromProjectTargets(Project project, ColorDataSource colorDataSource, ECalSpaceType currentSystemCalSpace)
        {
            ProjectParser parser = new ProjectParser(project);
            List<ECalSpaceType> spaces = new List<ECalSpaceType>();
            foreach (ColorKey key in parser.GetColorNames().Concat(parser.GetPaperNames()))
            {
                try
                {
                    ECalSpaceType space = colorDataSource.LoadTargetColor(key.Name, key.Library).GetCalibrationSpaceType();
                    if (space != ECalSpaceType.ECalSpaceTypeUnknown && !spaces.Contains(space))
                    {
                        spaces.Add(space);
                    }
                }
                catch (Exception)
                {
                }
            }

            if (spaces.Count == 0)
            {
                return currentSystemCalSpace;
            }
            return spaces.Count == 1 ? spaces[0] : ECalSpaceType.ECalSpaceTypeUnknown;
        }
    }
}
