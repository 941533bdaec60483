using System;
using System.Collections.Generic;
using System.Drawing;
using ATSIICore.Targets;

namespace ATSIICore.UI.ColorChooser
{
    /// <summary>
    /// A window that lets the user pick a colour from the colour libraries: a list of libraries,
    /// the colours of the chosen library, and optionally a row of process colours. The colour
    /// library controller fills it and answers its picks.
    /// </summary>
    public interface IColorLibraryChooserView
    {
        /// <summary>
        /// Raised with the index of the process colour the user clicked.
        /// </summary>
        event Action<int> ProcessInkSelected;

        /// <summary>
        /// Raised with the name of the library the user picked (or SelectLibrary selected).
        /// </summary>
        event Action<string> ColorLibrarySelected;

        /// <summary>
        /// Raised with the name of the colour the user picked.
        /// </summary>
        event Action<string> ColorSelected;

        /// <summary>
        /// Shows the process colours the user can pick from.
        /// </summary>
        void SetProcessColors(IList<Color> colors);

        /// <summary>
        /// Lists the libraries, in the given order; SelectLibrary takes an index into it.
        /// </summary>
        void ReloadLibrariesSelectionList(IList<TemplateColorGroup> libraries);

        /// <summary>
        /// Selects the library at the index and raises ColorLibrarySelected with its name.
        /// </summary>
        void SelectLibrary(int libraryIndex);

        /// <summary>
        /// Lists the colours of the chosen library.
        /// </summary>
        void ReloadColorsSelectionList(IList<TargetColor> targetColors);

        /// <summary>
        /// The listed colour shown selected (matched by colour name), or null.
        /// </summary>
        TargetColor SelectedColor { get; set; }

        /// <summary>
        /// Tells the view's owner that the colour was chosen.
        /// </summary>
        void FireTargetColorSelectedEvent(TargetColor tc);

        /// <summary>
        /// Whether the process colours are offered.
        /// </summary>
        bool ProcessColorsVisible { get; set; }
    }
}
