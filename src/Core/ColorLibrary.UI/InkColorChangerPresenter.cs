using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;
using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Drives the ink chooser over the ink wells of one sheet side: the chooser lists the ink
    /// solids of the colour libraries; clicking a well selects it and shows its ink in the lists,
    /// picking a colour puts that ink into the selected well, and "empty" empties it. The wells
    /// themselves hold every change.
    /// </summary>
    public class InkColorChangerPresenter
    {
        private readonly FrmInkChooser _view;
        private readonly InkColorChangerModel _model;
        private readonly ColorLibraryController _colorLibraryController;
        private int _selectedInkwell;

        /// <summary>
        /// Fills the chooser with the libraries (for the model's illuminant/observer, density
        /// status and application) and the wells' inks, and selects the first well.
        /// </summary>
        public InkColorChangerPresenter(FrmInkChooser view, InkColorChangerModel model, ColorDataSourceFactory colorDataSourceFactory,
            ColorLibraryControllerConstructor colorLibraryControllerConstructor, ATS2IniFile ats2INIFile)
        {
            _view = view;
            _model = model;
            ColorLibraryModel colorLibraryModel = new ColorLibraryModel(colorDataSourceFactory, model.IllumObs, model.DensityStatus, model.ApplicationType, ats2INIFile);
            _colorLibraryController = colorLibraryControllerConstructor.GetColorLibraryController(view, colorLibraryModel, EPatchType.TPatch_Solid);

            _view.InkwellSelected += OnInkwellSelected;
            _view.TargetColorSelected += OnTargetColorSelected;
            _view.EmptyInkwellClicked += OnEmptyInkwellClicked;

            for (int i = 0; i < _model.InkWellSize; i++)
            {
                _view.SetInkwell(i, _model.GetInk(i));
            }
            _view.SelectInkwell(0);
        }

        private void OnInkwellSelected(int index)
        {
            _selectedInkwell = index;
            Ink ink = _model.GetInk(index);
            if (ink != null)
            {
                _colorLibraryController.SelectTargetColor(ink.TargetColor);
            }
            else
            {
                _view.SelectedColor = null;
            }
        }

        private void OnTargetColorSelected(TargetColor tc)
        {
            _model.SetInk(_selectedInkwell, tc);
            _view.SetInkwell(_selectedInkwell, _model.GetInk(_selectedInkwell));
        }

        private void OnEmptyInkwellClicked()
        {
            _model.EmptyInkWell(_selectedInkwell);
            _view.SetInkwell(_selectedInkwell, null);
            _view.SelectedColor = null;
        }
    }
}
