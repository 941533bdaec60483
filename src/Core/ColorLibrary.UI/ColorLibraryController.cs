using System.Collections.Generic;
using System.Linq;
using ATSIICore;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;
using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Fills a colour chooser with the colour libraries and answers its picks: a library pick
    /// lists that library's colours of one patch type, a colour pick selects the colour and tells
    /// the chooser's owner through FireTargetColorSelectedEvent.
    /// </summary>
    public class ColorLibraryController
    {
        private readonly IColorLibraryChooserView _view;
        private readonly ColorLibraryModel _model;
        private readonly EPatchType _patchType;
        private readonly List<TemplateColorGroup> _colorGroups;
        private List<TargetColor> _targetColors = new List<TargetColor>();

        /// <summary>
        /// Lists the libraries in the view and follows its picks; only colours of the patch type
        /// are listed.
        /// </summary>
        public ColorLibraryController(IColorLibraryChooserView view, ColorLibraryModel model, EPatchType patchType)
        {
            _view = view;
            _model = model;
            _patchType = patchType;
            _colorGroups = model.ListColorGroups();

            _view.ColorLibrarySelected += OnColorLibrarySelected;
            _view.ColorSelected += OnColorSelected;
            _view.ReloadLibrariesSelectionList(_colorGroups);
        }

        /// <summary>
        /// Shows the colour selected in the view, without reporting it as a pick: selects its
        /// library (which lists the library's colours) and then the colour. A colour of a library
        /// that is not listed selects nothing.
        /// </summary>
        public void SelectTargetColor(TargetColor tc)
        {
            int libraryIndex = _colorGroups.FindIndex(group => group.Name == tc.ColorGroupName);
            if (libraryIndex < 0)
            {
                return;
            }
            _view.SelectLibrary(libraryIndex);
            if (_targetColors.Any(listed => listed.ColorName == tc.ColorName))
            {
                _view.SelectedColor = tc;
            }
        }

        private void OnColorLibrarySelected(string colorGroupName)
        {
            _targetColors = _model.ListTargetColors(colorGroupName, _patchType);
            _view.ReloadColorsSelectionList(_targetColors);
        }

        private void OnColorSelected(string colorName)
        {
            TargetColor tc = _targetColors.FirstOrDefault(listed => listed.ColorName == colorName);
            if (tc != null)
            {
                _view.SelectedColor = tc;
                _view.FireTargetColorSelectedEvent(tc);
            }
        }
    }
}
