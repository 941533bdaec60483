/*
 * Connects a paper chooser view to a color library of paper patches and keeps the view's swatch,
 * name labels and XRGA logo in step with the chosen paper target color. The constructor builds a
 * ColorLibraryModel from the given factory and measurement settings. It hands that model, with the
 * view's ColorChooser, to the controller constructor, and subscribes to the view's selection
 * event.
 */
using JobTypeLibrary.View;

using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ColorLibrary.UI;
using XRite.ColorEnumerations;
using XRite.Utility.Application;
using ATSIICore;

namespace ProjectEditor.PaperColorChooser
{
	public class PaperColorChooserController
	{
		private readonly IPaperChooser _paperChooserView;
		private readonly ColorLibraryModel m_colorLibraryModel;
		private TargetColor m_tc;

		public PaperColorChooserController(IPaperChooser paperChooserView, ColorDataSourceFactory colorDataSourceFactory, EIllumObs illumObs, EDensityStatus densityStatus,
            ColorLibraryControllerConstructor colorLibraryControllerConstructor, EApplicationType applicationType, ATS2IniFile ats2INIFile)
		{
			_paperChooserView = paperChooserView;

			m_colorLibraryModel = new ColorLibraryModel(colorDataSourceFactory, illumObs, densityStatus, applicationType, ats2INIFile);
            colorLibraryControllerConstructor.GetColorLibraryController(_paperChooserView.ColorChooser, m_colorLibraryModel, ColorBar.EPatchType.EPatchTypePAPER);

			_paperChooserView.TargetColorSelected += OnPaperTargetColorSelected;
		}

		/// <summary>
		/// Shared by the view's event and the CurrentTargetColor setter, so a selection made in
		/// code updates the view exactly as a user pick does; null clears the swatch and blanks
		/// both names.
		/// </summary>
		private void OnPaperTargetColorSelected(TargetColor tc)
		{
			m_tc = tc;
			if (m_tc != null)
			{
				_paperChooserView.SetPaperSwatchColor(tc.GetColor());
				_paperChooserView.PaperLibraryColorName = tc.ColorGroupName;
				_paperChooserView.PaperColorName = tc.ColorName;
				_paperChooserView.XRGALogoVisible = (tc.GetCalibrationSpaceType() == ECalSpaceType.ECalSpaceTypeXRGA);
			}
			else 
			{
				_paperChooserView.ClearPaperSelection();
				_paperChooserView.PaperLibraryColorName= "";
				_paperChooserView.PaperColorName = "";
				_paperChooserView.XRGALogoVisible = false;
			}
		}

		public TargetColor CurrentTargetColor
		{
			get
			{
				return m_tc;
			}
			set
			{
				OnPaperTargetColorSelected(value);
			}
		}
	}
}
