using System.Collections.Generic;
using System.Linq;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ColorBar;
using XRite.ColorEnumerations;
using XRite.Utility.Application;

namespace ColorLibrary.UI
{
    /// <summary>
    /// The template colour libraries as a colour chooser shows them: the libraries, and a
    /// library's colours of one patch type, answered for one illuminant/observer and density
    /// status.
    /// </summary>
    public class ColorLibraryModel
    {
        private readonly ColorDataSource _colorDataSource;

        /// <summary>
        /// The libraries of the factory's template colour source for the given illuminant/observer,
        /// density status and application. No setting of the INI file bears on the libraries.
        /// </summary>
        public ColorLibraryModel(ColorDataSourceFactory colorDataSourceFactory, EIllumObs illumObs, EDensityStatus densityStatus,
            EApplicationType applicationType, ATS2IniFile ats2INIFile)
        {
            _colorDataSource = colorDataSourceFactory.CreateTemplateColorDataSource(illumObs, densityStatus, applicationType);
        }

        /// <summary>
        /// Every library, in store order.
        /// </summary>
        public List<TemplateColorGroup> ListColorGroups()
        {
            return _colorDataSource.ListColorGroups();
        }

        /// <summary>
        /// The library's colours of the patch type (ink solids or papers), in store order.
        /// </summary>
        public List<TargetColor> ListTargetColors(string colorGroupName, EPatchType patchType)
        {
            return _colorDataSource.ListTargetColorNames(colorGroupName, patchType).Cast<string>()
                .Select(colorName => _colorDataSource.LoadTargetColor(colorName, colorGroupName))
                .ToList();
        }
    }
}
