/*
 * Presents a Project to the project editor: reads and writes its paper targets, notes, calibration
 * space and color certificate path, passes validation to ProjectEditorHelper, and answers press
 * questions by loading presses by name. Data sources for color bars, presses and notes are created
 * once in the constructor. Target color data sources are created per call from the project's
 * current illuminant/observer and density status. The selected press is held only as an index into
 * the press-name list, with -1 meaning none, and the profiling model is created on first request.
 */
using System;
using System.Collections;

using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Notes;
using ATSIICore.Targets;
using ColorBar;
using JobData;
using JobTypeLibrary;
using PressInterface;
using PressLibrary.Data;
using ProfileLibraryMPL;
using XRite.ColorEnumerations;

namespace ProjectEditor
{
	/// <summary>
	/// This class should be the data source for the ProjectEditor View. 
	/// It is designed to abstract away as much presentation specific code
	/// as possible while providing access to fields needed by the view 
	/// </summary>
	public class ProjectEditorModel : ITargetColorLoader
	{
		#region Fields
		private readonly Project _project;
		private readonly ArrayList _arrStrColorBars;
        protected PressDataSource _pressDataSource;
		private readonly ColorDataSourceFactory _colorDataSourceFactory;
		private readonly NotesDataSource _notesDataSource;
	    private readonly ColorBarDataSourceFactory _colorBarDataSourceFactory;
		private int _selectedPressIndex;
        private readonly ProfilingModelFactory _profilingModelFactory;
	    private readonly ProjectEditorHelper _projectEditorHelper;
        private readonly ATS2IniFile _ats2INIFile;
        private readonly ICurrentSystemCalSpaceType _currentSystemCalSpaceType;
		private IProfilingModel _profilingModel;
		#endregion

		#region Constructors

        public ProjectEditorModel(Project project, ColorBarDataSourceFactory cbDataSourceFactory, PressDataSourceFactory pressDataSourceFactory, 
            ColorDataSourceFactory colorDataSourceFactory, NotesDataSourceFactory notesDataSourceFactory, ProfilingModelFactory profilingModelFactory, ProjectEditorHelper projectEditorHelper, ATS2IniFile ats2INIFile, ICurrentSystemCalSpaceType currentSystemCalSpaceType)
		{
            // Only these six arguments are checked; the helper, INI file and cal-space source are
            // stored unchecked.
            if(project == null)
                throw new ArgumentNullException("project");
            if(cbDataSourceFactory == null)
                throw new ArgumentNullException("cbDataSourceFactory");
            if(pressDataSourceFactory == null)
                throw new ArgumentNullException("pressDataSourceFactory");
            if(colorDataSourceFactory == null)
                throw new ArgumentNullException("colorDataSourceFactory");
            if(notesDataSourceFactory == null)
                throw new ArgumentNullException("notesDataSourceFactory");
            if(profilingModelFactory == null)
                throw new ArgumentNullException("profilingModelFactory");

            _selectedPressIndex = -1;
            _project = project;
            // Color bar names are read once here and ColorBarNames returns this same list, whereas
            // PressNames asks the data source on every call.
            _arrStrColorBars = cbDataSourceFactory.CreateTemplateColorBarDataSource().ListColorBarNames();
			_pressDataSource = pressDataSourceFactory.CreateTemplatePressDataSource();
			_colorDataSourceFactory = colorDataSourceFactory;
			_notesDataSource = notesDataSourceFactory.CreateTemplateNotesDataSource();
		    _profilingModelFactory = profilingModelFactory;
		    _projectEditorHelper = projectEditorHelper;
            _ats2INIFile = ats2INIFile;
            _currentSystemCalSpaceType = currentSystemCalSpaceType;
            _colorBarDataSourceFactory = cbDataSourceFactory;
		}

		#endregion

        public ColorBarDataSourceFactory GetColorBarDataSourceFactory()
    	{
            return _colorBarDataSourceFactory;
        }

        /// <summary>
        /// Created on the first call for this model's project and reused afterwards.
        /// </summary>
        public IProfilingModel GetProfilingModel()
        {
            if (_profilingModel == null)
                _profilingModel = _profilingModelFactory.CreateProfilingModel(_project);
            return _profilingModel;
        }

        public virtual ECalSpaceType CurrentSystemCalSpace
        {
            get
            {
                return _currentSystemCalSpaceType.CurrentCalSpace;
            }
        }

		public virtual ArrayList  GetJobNotes()
		{
			return _notesDataSource.GetJobNotes();
		}

		/// <summary>
		/// Null tags are skipped; each remaining tag text is looked up as a note, and the results
		/// are sorted with the ArrayList default comparer.
		/// </summary>
		public virtual ArrayList GetProjectNotes()
		{
            ArrayList tmp = new ArrayList();

		    foreach (string projectTag in _project.ArrStrTags) {
				if (projectTag != null) 
					tmp.Add(_notesDataSource.GetJobNoteByNoteText(projectTag));
			}
			tmp.Sort();
			return tmp;
		}

		/// <summary>
		/// Replaces all tags: every slot is nulled first, then notes fill the slots from index 0.
		/// Notes must not outnumber the tag array, or the assignment throws partway through, and
		/// each entry must be a Note, or the cast throws.
		/// </summary>
		public virtual void SetProjectNotes(ArrayList notes)
		{
            if (notes == null)
                throw new ArgumentNullException("notes");

            // Clear out the entire notes list first
			for(int i=0; i < _project.ArrStrTags.Length; i++)
				_project.ArrStrTags[i] = null;

			for(int i=0; i < notes.Count; i++) 
			{
				Note note = (Note)notes[i];
				_project.ArrStrTags[i] = note.Text;
			}
		}

		/// <summary>
		/// Only null slots count as empty; a slot holding an empty string makes the side non-empty.
		/// </summary>
		public virtual bool AreFrontInksEmpty()
		{
            for (int i = 0; i < Project.ArrStrFrontInkColorNames.Length; i++)
            {
                if (Project.ArrStrFrontInkColorNames[i] != null)
				{
					return false;
				}
			}
			return true;
		}

        public virtual void ValidateFrontInks()
        {
            _projectEditorHelper.ValidateFrontInks(_project);
        }


        /// <summary>
        /// Works on the project passed in, not on the model's own project.
        /// </summary>
        public virtual void ValidateFrontAndBackMeasurementCondition(Project project)
        {
            _projectEditorHelper.ValidateFrontAndBackMeasurementCondition(project);
        }

        public virtual void ValidateBackInks()
        {
            _projectEditorHelper.ValidateBackInks(_project);
        }

		public virtual bool AreBackInksEmpty()
		{
            for (int i = 0; i < Project.ArrStrBackInkColorNames.Length; i++)
            {
                if (Project.ArrStrBackInkColorNames[i] != null)
				{
					return false;
				}
			}
			return true;
		}

		public virtual int SelectedPressIndex
		{
			get 
			{
				return _selectedPressIndex;
			}
			// Only the upper bound is checked, against the current press-name list; negative
			// values are accepted and mean no press is selected. Example: with three presses, 3
			// throws and 2 is stored.
			set 
			{
                if (_pressDataSource != null && (_pressDataSource.ListPressNames() != null && value >= _pressDataSource.ListPressNames().Count))
					throw new IndexOutOfRangeException("Index is too great for the number of presses");

				_selectedPressIndex = value;
			}
		}

		public virtual bool IsPressSelected
		{
			get 
			{
				return SelectedPressIndex >= 0;
			}
		}
		
		/// <summary>
		/// Goes through SelectedPressName, so it throws ApplicationException when no press is
		/// selected.
		/// </summary>
		public virtual Press SelectedPress
		{
			get
			{
				return _pressDataSource.LoadPress(SelectedPressName);
			}
		}

        /// <summary>
        /// Builds a new color data source on each call from the project's current
        /// illuminant/observer and density status and the application type in ApplicationOptions.
        /// </summary>
        public virtual TargetColor GetBackSheetPaperTargetColor()
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(Project.EIllObs, Project.EDensityStatus,  ApplicationOptions.ApplicationType).LoadTargetColor(_project.StrBackPaperReflColName, _project.StrBackPaperReflLibName);
        }

        public virtual void ValidateBackSheetPaperTargetColor()
        {
            _projectEditorHelper.ValidateBackSheetPaperTargetColor(_project);
        }

        public TargetColor GetFrontSheetPaperTargetColor()
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(_project.EIllObs, _project.EDensityStatus, ApplicationOptions.ApplicationType).LoadTargetColor(_project.StrPaperReflColName, _project.StrPaperReflLibName);
        }

        public virtual void ValidateFrontSheetPaperTargetColor()
        {
            _projectEditorHelper.ValidateFrontSheetPaperTargetColor(_project);
        }

        public virtual TargetColor LoadTargetColor(string strColorName, string strColorLibraryName)
        {
            return _colorDataSourceFactory.CreateTemplateColorDataSource(Project.EIllObs, Project.EDensityStatus, ApplicationOptions.ApplicationType).LoadTargetColor(strColorName, strColorLibraryName);
        }

        /// <summary>
        /// Stores the target by name and group. Null clears both, which ProjectEditorHelper treats
        /// as no back paper, so the back side's expected measurement condition falls back to its
        /// inks.
        /// </summary>
        public virtual void SetBackSheetPaperTargetColor(TargetColor tc)
        {
            if (tc != null)
            {
                _project.StrBackPaperReflColName = tc.ColorName;
                _project.StrBackPaperReflLibName = tc.ColorGroupName;
            }
            else
            {
                _project.StrBackPaperReflColName = null;
                _project.StrBackPaperReflLibName = null;
            }
        }

        public virtual void SetFrontSheetPaperTargetColor(TargetColor tc)
        {
            if (tc != null)
            {
                _project.StrPaperReflColName = tc.ColorName;
                _project.StrPaperReflLibName = tc.ColorGroupName;
            }
            else
            {
                _project.StrPaperReflColName = null;
                _project.StrPaperReflLibName = null;
            }
        }

		/// <summary>
		/// Indexes the current press-name list; a negative index raises ApplicationException with
		/// the localized no-press text.
		/// </summary>
		public virtual String SelectedPressName
		{
			get 
            {
                if (SelectedPressIndex >= 0)
                    return _pressDataSource.ListPressNames()[SelectedPressIndex] as String;

                throw new ApplicationException(ProjectLibrary.ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No press was selected"));
            }
		}

		public virtual ColorDataSourceFactory ColorDataSourceFactory
		{
			get
			{
				return _colorDataSourceFactory;
			}
		}

	    protected ProjectEditorModel(){}

        public virtual Project Project
		{
			get
			{
				return _project;
			}
		}
        /// <summary>
        /// Writes straight to the project; ValidateCalSpaceTypeOf compares target colors against
        /// this value.
        /// </summary>
        public virtual void SetCalSpaceType(ECalSpaceType calSpaceType)
        {
            Project.CalSpaceType = calSpaceType;
        }
        public virtual ArrayList ColorBarNames
		{
			get
			{
				return _arrStrColorBars;
			}
		}

		public virtual ArrayList PressNames
		{
			get
			{
				return _pressDataSource.ListPressNames();
			}
		}

        /// <summary>
        /// Numbers the front units from 1, except on super-perfected presses, where they follow the
        /// back units. Example: an 8-unit super-perfected press with tumbler 4 has 8-4=4 front
        /// units, labeled 5 to 8.
        /// </summary>
        public virtual string[] FrontInkUnitLabels(string pressName)
        {
            Press selectedPress = _pressDataSource.LoadPress(pressName);

            int numFrontInkUnits = NumberOfFrontInkUnits(pressName);
            String[] retVal = new String[numFrontInkUnits];

            int startVal = 1;
            if (selectedPress.GetPressType() == EPressType.ESuperPerfected)
            {
                startVal = ((PressPerfected)selectedPress).TumblerLocation + 1;
            }

            for (int i = 0; i < numFrontInkUnits; i++)
            {
                retVal[i] = "" + (i + startVal);
            }

            return retVal;
		} 

        /// <summary>
        /// With ProjectEditorHelper's own implementation, false leaves the project unchanged, and
        /// true updates it only when both values were determined.
        /// </summary>
        public virtual bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(bool perfectingJob)
        {
            return _projectEditorHelper.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(perfectingJob, _project);
        }

        /// <summary>
        /// Numbers the back units from 1, except on perfected presses, where they continue after
        /// the front units. Example: an 8-unit perfected press with tumbler 4 has 8-4=4 back units,
        /// labeled 5 to 8; a normal press has zero back units and gets an empty array.
        /// </summary>
        public virtual string[] BackInkUnitLabels(string pressName)
        {
            Press selectedPress = _pressDataSource.LoadPress(pressName);

            int numBackInkUnits = NumberOfBackInkUnits(pressName);
            String[] retVal = new String[numBackInkUnits];

            int startVal = 1;
            if (selectedPress.GetPressType() == EPressType.EPressPerfected)
            {
                startVal = ((PressPerfected) selectedPress).TumblerLocation + 1;
            }

            for (int i = 0; i < numBackInkUnits; i++)
            {
                retVal[i] = "" + (i + startVal);
            }

            return retVal;

        }

        public virtual int NumberOfFrontInkUnits(String pressName)
        {
            return InkUnitHelper.GetNumberOfFrontInkUnits(_pressDataSource.LoadPress(pressName));
		}

        public virtual int NumberOfBackInkUnits(String pressName)
        {
            return InkUnitHelper.GetNumberOfBackInkUnits(_pressDataSource.LoadPress(pressName));
        }

        public virtual bool IsPerfectedPress(String pressName)
		{
            // A null or empty name gives false without a lookup; a name the data source cannot
            // load raises ArgumentException.
            if (string.IsNullOrEmpty(pressName))
                return false;

            Press press = _pressDataSource.LoadPress(pressName);
            if (press != null)
                return press is PressSuperPerfected;
            else
                throw new ArgumentException("Invalid press name", "pressName");
		}

        /// <summary>
        /// These four members pass color bar locations straight through to the INI file.
        /// </summary>
        public virtual void SetLastColorBarTopLocation(String strColorbarTopLocation)
        {
            _ats2INIFile.SetLastColorBarTopLocation(strColorbarTopLocation);
        }

        public virtual void SetLastColorBarBottomLocation(String strColorbarBottomLocation)
        {
            _ats2INIFile.SetLastColorBarBottomLocation(strColorbarBottomLocation);
        }

        public virtual string GetLastColorBarTopLocation()
        {
            return _ats2INIFile.GetLastColorBarTopLocation();
        }

        public virtual string GetLastColorBarBottomLocation()
        {
            return _ats2INIFile.GetLastColorBarBottomLocation();
        }

        /// <summary>
        /// Stores the given string as the project's color certificate file name.
        /// </summary>
        public void UpdateColorCertFileDirectory(String strFileDir)
        {
            _project.ColorCertFilename = strFileDir;
        }
    }
}
