/*
 * Links a project-template editing view to its ProjectEditorModel and the Project it holds. The
 * constructor checks its collaborators, builds the wide-tolerance views, subscribes to view
 * events, pushes project values into the view, and warns if the project's cal space differs from
 * the system's. Ink and paper chooser dialogs write selections back into the project and model,
 * then recompute the XRGA and PantoneLive logo flags. ValidateData copies view selections into the
 * Project and runs model validation for the front side, then the back side, turning model
 * exceptions into localized ApplicationExceptions. Profiling calls create a profiler controller on
 * demand and forward project syncs to it once it exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JobTypeLibrary.View;
using ProjectLibrary;
using XRite.ColorEnumerations;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.UI;
using ATSIICore.UI.ColorChooser;
using ColorLibrary.UI;
using GenericGUI;
using JobData;
using JobTypeLibrary;
using ProjectEditor.PaperColorChooser;
using ProfileLibraryMPL;
using XRite.Localization;
using XRite.UI;
using XRite.Utility;

namespace ProjectEditor
{
	/// ProjectEditorController databinds JobTypeLibrary ProjectTemplateControlView
	/// and the data model. 
	public class ProjectEditorController
	{
		/// <summary>
		/// View that selections are read from and project values are pushed into; its events are
		/// subscribed in InitializeHandlers.
		/// </summary>
		private readonly IProjectTemplateControlView _view;
		private readonly ProjectEditorModel _projectEditorModel;
		/// <summary>
		/// Used for every warning box, modal chooser dialog and error popup this controller shows.
		/// </summary>
		private readonly Shower _shower;
		/// <summary>
		/// Snapshot of the model's color bar names taken at construction; GetColorBarNameFromIndex
		/// indexes into this snapshot, so later model changes are not seen here.
		/// </summary>
		private readonly ArrayList _arrStrColorBarNames;
		/// <summary>
		/// Press names copied in model order at construction; the same list goes to the view, so a
		/// view index maps directly to a name here in PressSelectionChangedEventHandler.
		/// </summary>
		private readonly IList<string> _arrStrPressNames;
		/// <summary>
		/// Used for the ink chooser presenter and for the data source in the XRGA determination;
		/// the paper chooser takes the model's factory instead.
		/// </summary>
		private ColorDataSourceFactory _colorDataSourceFactory;
		/// <summary>
		/// Stays null until ProfilingButtonClickedEventHandler builds it; the SetProfiling methods
		/// do nothing while it is null.
		/// </summary>
		private ProfilerMPLController _profilingController;

		/// <summary>
		/// Converts between name/library lists and InkWellsInterface in both directions: building
		/// ink wells for the choosers and reading names back after OK.
		/// </summary>
		private readonly InkWellsInterfaceCreator _inkWellInterfaceCreator;

		/// <summary>
		/// Handed to the ink and paper chooser controllers; unlike most arguments it is not
		/// null-checked.
		/// </summary>
		private readonly ATS2IniFile _ats2INIFile;
		/// <summary>
		/// Not null-checked; its CurrentCalSpace is read each time the XRGA status is recomputed.
		/// </summary>
		private readonly ICurrentSystemCalSpaceType _currentSystemCalSpace; // used to determine if project cal space type is NonXRGA, XRGA or Mixed
		/// <summary>
		/// Initialized once in the constructor; each profiling click asks it for a new
		/// ProfilingViewer.
		/// </summary>
		private readonly TypeConstructorFactoryCultureSpecific _typeConstructorFactoryProfilingViewer;
		/// <summary>
		/// When true, LoadData replaces the project's color bar locations with the last locations
		/// saved through SetLastColorBarTopAndBottomLocations.
		/// </summary>
		private readonly bool _bNewProjectTemplate;

		/// must make this protected for Rhino mocks, can't create a default constructor
		///      because it would allow controller to be null
		protected ProjectEditorController()
		{
		}

		/// <summary>
		/// Only five arguments are null-checked; ats2INIFile and currentSystemCalSpace may be null.
		/// Fields are assigned before Initialize because the handlers and data loading read them.
		/// Initialize calls virtual methods, so a derived override runs before the derived
		/// constructor body has executed.
		/// </summary>
		public ProjectEditorController( IProjectTemplateControlView  control ,ProjectEditorModel model, bool bCreateNewProjectTemplate, Shower shower,
			ProjectWideToleranceBuilder jtWideTolBuilder, InkWellsInterfaceCreator creator , ATS2IniFile ats2INIFile, ICurrentSystemCalSpaceType currentSystemCalSpace)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}
			if (model == null)
			{
				throw new ArgumentNullException("model");
			}
			if (shower == null)
			{
				throw new ArgumentNullException("shower");
			}
			if (jtWideTolBuilder == null)
			{
				throw new ArgumentNullException("jtWideTolBuilder");
			}
			if (creator == null)
			{
				throw new ArgumentNullException("creator");
			}
			_view = control;
			_projectEditorModel = model;
			_bNewProjectTemplate = bCreateNewProjectTemplate;
			_shower = shower;
			_inkWellInterfaceCreator = creator;
			_ats2INIFile = ats2INIFile;
			_currentSystemCalSpace = currentSystemCalSpace;
			_colorDataSourceFactory = new ColorDataSourceFactory();
			// Copies the names so the indexed lookups below use a fixed list.
			_arrStrColorBarNames = new ArrayList(_projectEditorModel.ColorBarNames);
			_arrStrPressNames = new List<string>();
			// The foreach casts each element to String, so a non-string entry in PressNames throws
			// InvalidCastException here.
			foreach (String pressName in _projectEditorModel.PressNames)
			{
				_arrStrPressNames.Add(pressName);
			}
			// Initialize must run before GetCreatedType is called in
			// ProfilingButtonClickedEventHandler.
			_typeConstructorFactoryProfilingViewer = new TypeConstructorFactoryCultureSpecific(typeof (ProfilingViewer));
			_typeConstructorFactoryProfilingViewer.Initialize();
			// Builds tolerance views, wires handlers, fills the view and loads side-specific data,
			// in that order.
			Initialize(jtWideTolBuilder);
			// Runs last, so the view is already filled when the warning appears; the project is
			// not changed by the mismatch.
			WarnIfCalSpaceMismatch();
		}

		/// <summary>
		/// Compares against the model's CurrentSystemCalSpace rather than the
		/// _currentSystemCalSpace field; a mismatch only shows a warning box.
		/// </summary>
		private void WarnIfCalSpaceMismatch()
		{
			if (_projectEditorModel.Project.CalSpaceType != _projectEditorModel.CurrentSystemCalSpace)
			{
				_shower.PopupMessageBoxWithTitle(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("ProjectTemplateDoesntMatchSystemCalSpaceWarning"), ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("WARNING"));
			}
		}

		/// <summary>
		/// Returns null until the profiling button has been clicked and the controller was built.
		/// </summary>
		public ProfilerMPLController GetProfilingMPLController()
		{
			return _profilingController;
		}

		/// <summary>
		/// The order matters: LoadData relies on SelectedPressIndex, which InitializeData sets, to
		/// decide whether to set the color bar max keys.
		/// </summary>
		private void Initialize(ProjectWideToleranceBuilder jtWideTolBuilder)
		{
			jtWideTolBuilder.Build(_view.TopWideToleranceView, _view.BottomWideToleranceView, _projectEditorModel.Project);
			InitializeHandlers();
			InitializeData();
			LoadData();
		}

		/// Sets the event handlers to the View
		protected virtual void InitializeHandlers()
		{
			_view.SelectedPressIndexChanged += PressSelectionChangedEventHandler;
			_view.ChooseTopInks += FrontInksSelectionClickedHandler;
			_view.ChooseTopPaper += FrontPaperValuesSelectionClickedEventHandler;
			_view.ChooseBottomInks += BackInksSelectionClickedHandler;
			_view.ChooseBottomPaper += BackPaperValuesSelectionClickedEventHandler;
		}

		/// <summary>
		/// Pushes project fields into the view, then derives the model's press index from the
		/// view's own selection.
		/// </summary>
		protected virtual void InitializeData()
		{
			Project jtProject = _projectEditorModel.Project;
			_view.SetAvailableColorBarList(GetAvailableColorBars());                   
			_view.TopColorBarLocation = jtProject.EColorBarLocationFront;
			_view.BottomColorBarLocation = jtProject.EColorBarLocationBack;
			_view.SetPressList(_arrStrPressNames);            
			_view.ProjectTemplateName = jtProject.StrName;
			_view.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(jtProject.EDensityStatus);
			_view.IlluminantObserver = jtProject.EIllObs.ToString( );
			_view.SelectedPress = jtProject.StrPress;
			// The logo shows only for exactly XRGA; NonXRGA or Mixed cal spaces hide it.
			_view.XRGALogoVisible = jtProject.CalSpaceType == ECalSpaceType.XRGA;
			_view.PantoneLiveLogoVisible = jtProject.HasPantoneLiveObjects();
			// With no press name the model index is -1; otherwise the view's index after selecting
			// the name is copied. For example, selecting the second name in the list gives 1.
			if (jtProject.StrPress == null)
			{
				_projectEditorModel.SelectedPressIndex = -1;
			}
			else
			{
				_projectEditorModel.SelectedPressIndex = _view.SelectedPressIndex;
			}
		}

		/// <summary>
		/// Builds a fresh list from the model each call rather than using the cached ArrayList.
		/// </summary>
		private IList<string> GetAvailableColorBars()
		{
			return _projectEditorModel.ColorBarNames.Cast<string>().ToList();
		}

		/// <summary>
		/// Perfecting options show only for a non-empty press the model reports as perfected; a
		/// model exception is written to the console and the visibility is left as it was.
		/// </summary>
		private void InitializeOptionsForSelectedPress(String press)
		{
			try
			{
				_view.PerfectingPressOptionsVisible = !String.IsNullOrEmpty(press) && _projectEditorModel.IsPerfectedPress(press);
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("There was a suppressed exception {0} during ProjectEditorController::InitTabPages", e.Message);
			}
		}

	
		/// Loads data showing on screen
		protected virtual void LoadData()
		{
			Project jtProject = _projectEditorModel.Project;
			InitializeOptionsForSelectedPress(jtProject.StrPress);
			SetColorBarMaxKey();

			// The front color bar is always pushed; the back one is pushed only for a perfected
			// press.
			_view.SelectedTopColorBar  = jtProject.StrColorBarFrontBottom;

			if ( _projectEditorModel.IsPerfectedPress( jtProject.StrPress))
			{
				_view.SelectedBottomColorBar = jtProject.StrColorBarBackBottom;
			}
			
			// Only a new template takes the remembered locations. A stored value equal to "Top"
			// selects Top; any other value, including null or empty, selects Bottom. This
			// overrides the locations InitializeData set.
			if (_bNewProjectTemplate)
			{
				if (EColorbarLocation.Top.ToString( ).Equals(_projectEditorModel.GetLastColorBarTopLocation( )))
				{
					_view.TopColorBarLocation = EColorbarLocation.Top;
				}else
				{
					_view.TopColorBarLocation = EColorbarLocation.Bottom;				
				}
				if ( _projectEditorModel.IsPerfectedPress( jtProject.StrPress ) )
				{
					if (EColorbarLocation.Top.ToString( ).Equals(_projectEditorModel.GetLastColorBarBottomLocation( )))
					{
						_view.BottomColorBarLocation = EColorbarLocation.Top;
					}else
					{
						_view.BottomColorBarLocation = EColorbarLocation.Bottom;					
					}
				}
			}
		}

		/// <summary>
		/// With a press selected, its ZoneCount becomes the max key on both sides; with index -1
		/// the view keeps its previous limit.
		/// </summary>
		private void SetColorBarMaxKey()
		{
			if (_projectEditorModel.SelectedPressIndex >= 0)
			{					
					_view.SetTopColorBarMaxKey(_projectEditorModel.SelectedPress.ZoneCount);
					_view.SetBottomColorBarMaxKey(_projectEditorModel.SelectedPress.ZoneCount);
			}			
		}

		/// get the Ink wells from the ink group names
		
		public virtual InkWellsInterface GetFrontInkWells()
		{

			return GetInkWells(_projectEditorModel.Project.ArrStrFrontColorLibraryNames, _projectEditorModel.Project.ArrStrFrontInkColorNames);
		}

		/// <summary>
		/// Saves the current view locations as enum name strings, which LoadData compares with
		/// "Top" for the next new template.
		/// </summary>
		public virtual void SetLastColorBarTopAndBottomLocations()
		{
			_projectEditorModel.SetLastColorBarTopLocation(_view.TopColorBarLocation.ToString( ));
			_projectEditorModel.SetLastColorBarBottomLocation(_view.BottomColorBarLocation.ToString()); 
		}

		public virtual InkWellsInterface GetBackInkWells()
		{
			return GetInkWells(_projectEditorModel.Project.ArrStrBackColorLibraryNames, _projectEditorModel.Project.ArrStrBackInkColorNames);
			
		}

		/// <summary>
		/// AddLists receives ink names first and library names second, the reverse of this method's
		/// parameter order.
		/// </summary>
		private InkWellsInterface GetInkWells(String[] colorLibNames, String[] colorInkNames)
		{
			ColorNameLibraryCollection colorKeyCollection = new ColorNameLibraryCollection();
			colorKeyCollection.AddLists(colorInkNames, colorLibNames);
			return _inkWellInterfaceCreator.CreateInkWellsInterface(colorKeyCollection);
			
		}

		/// Validate the data on the screen.
        public virtual void ValidateData()
        {
            Project jtProject = _projectEditorModel.Project;
            if (!_projectEditorModel.IsPressSelected)
            {
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No press was selected"));
            }
            
            // The press name comes from the model's selection; perfecting status is derived from
            // this newly written name.
            jtProject.StrPress = _projectEditorModel.SelectedPressName;

            jtProject.StrColorBarFrontBottom = _view.SelectedTopColorBar;
            
            jtProject.StrColorBarFrontTop = ""; // Not really used (checked for null during loads).  Real TOP colorbar is always ""
            jtProject.EColorBarLocationFront = _view.TopColorBarLocation;
            
            bool isPerfectingJob = _projectEditorModel.IsPerfectedPress(jtProject.StrPress);

            // The message mentions the top side only when the press is perfecting.
            if (jtProject.StrColorBarFrontBottom == null)
            {
                throw new ApplicationException( isPerfectingJob ? ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side color bar was selected") :
                    ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No color bar was selected"));
            }

            if (isPerfectingJob)
            {
                // The back paper name and library are checked here, before the front paper is
                // validated; either one empty fails.
                if (String.IsNullOrEmpty(jtProject.StrBackPaperReflColName) || String.IsNullOrEmpty(jtProject.StrBackPaperReflLibName))
                {
                    throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side paper was selected"));
                }
            }
            
            // Front paper validation. A density/illuminant mismatch first asks the model to
            // realign the project; if that succeeds, validation continues with the view refreshed,
            // otherwise it throws.
            try
            {
                _projectEditorModel.ValidateFrontSheetPaperTargetColor();
            }
            catch (Exception eEx)
            {
                String strMessage;
                if (eEx is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfectingJob))
                    {
                        // The model changed the project's density status and illuminant observer,
                        // so the view is refreshed to match.
                        _view.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(jtProject.EDensityStatus);
                        _view.IlluminantObserver = jtProject.EIllObs.ToString();
                    }
                    else
                    {
                        strMessage = isPerfectingJob
                                         ? ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Top Paper's Illuminant Observer or Density Status does not match the system settings.")
                                         : ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Paper's Illuminant Observer or Density Status does not match the system settings.");
                        throw new ApplicationException(strMessage, eEx);
                    }
                    
                }
                else if (eEx is ExceptionInvalidTargetColorCalSpace)
                {
                    // Both handlers always throw, so control never continues past these branches.
                    HandleInvalidSelectedPaperCalSpaceForTopSide(eEx as ExceptionInvalidTargetColorCalSpace, isPerfectingJob);
                }
                else if (eEx is ExceptionInvalidTargetColorMeasurementCondition)
                {
                    HandleInvalidSelectedPaperMeasurementConditionForTopSide(eEx as ExceptionInvalidTargetColorMeasurementCondition, isPerfectingJob);
                }
                else
                {
                    // Any other validation failure is reported as no paper selected, with the
                    // original exception kept as inner.
                    strMessage = isPerfectingJob
                        ? ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side paper was selected")
                        : ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No paper was selected");
                    throw new ApplicationException(strMessage, eEx);
                }
            }
            
            // The empty check runs before ValidateFrontInks, so an empty ink set gives the
            // specific message.
            if (_projectEditorModel.AreFrontInksEmpty())
            {
                throw new ApplicationException( isPerfectingJob ? ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No top side ink was selected") :
                ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No ink was selected"));
            }
            
            // Same pattern as the paper check; a mismatch message names the color and its library
            // from the exception.
            try
            {
                _projectEditorModel.ValidateFrontInks();
            }
            catch (Exception e)
            {
                if (e is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(isPerfectingJob))
                    {
                        _view.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(jtProject.EDensityStatus);
                        _view.IlluminantObserver = jtProject.EIllObs.ToString();
                    }
                    else
                    {
                        throw new ApplicationException(String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Illuminant Observer or Density Status for Color [{0}] in Color Library [{1}] is invalid for system settings."),
                            (e as ExceptionInvalidIllumObsOrDensityStatus).ColorName, (e as ExceptionInvalidIllumObsOrDensityStatus).ColorGroup));
                    }                   
                }
                else if (e is ExceptionInvalidTargetColorCalSpace)
                {
                    HandleInvalidSelectedTargetCalSpace(e as ExceptionInvalidTargetColorCalSpace);
                }
                else if (e is ExceptionInvalidTargetColorMeasurementCondition)
                {
                    HandleInvalidSelectedTargetMeasurementCondition(e as ExceptionInvalidTargetColorMeasurementCondition);
                }
                else
                {
                    // Unlike the paper fallback, this message carries no inner exception.
                    throw new ApplicationException( ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Failed loading a selected ink"));
                }
            }
           
            if (isPerfectingJob)
            {
                ValidatePerfectingPress(jtProject);
            }           
        }

        /// <summary>
        /// Mirrors the front-side steps for the back side, then checks front and back measurement
        /// conditions against each other. Only called for a perfected press, which is why true is
        /// passed to the realignment and cal-space helpers.
        /// </summary>
        private void ValidatePerfectingPress(Project jtProject)
        {
            // The back color bar fields and location are written before the null check, so they
            // stay written even if it throws.
            jtProject.StrColorBarBackBottom = _view.SelectedBottomColorBar;
            jtProject.StrColorBarBackTop = ""; // Not really used (checked for null during loads).  Real TOP colorbar is always ""
            jtProject.EColorBarLocationBack = _view.BottomColorBarLocation;

            if (jtProject.StrColorBarBackBottom == null)
            {
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side color bar was selected"));
            }            

            try
            {
                _projectEditorModel.ValidateBackSheetPaperTargetColor();
            }
            catch (Exception e)
            {
                if (e is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(true))
                    {
                        _view.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(jtProject.EDensityStatus);
                        _view.IlluminantObserver = jtProject.EIllObs.ToString();
                    }
                    else
                    {
                        throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Bottom Paper's Illuminant Observer or Density Status does not match the system settings."), e);
                    }
                }
                else if ( e is ExceptionInvalidTargetColorCalSpace)
                {
                    // Passing true selects the bottom-side message keys in the handler.
                    HandleInvalidSelectedPaperCalSpaceForBottomSide(e as ExceptionInvalidTargetColorCalSpace, true);
                }
                else if (e is ExceptionInvalidTargetColorMeasurementCondition)
                {
                    HandleInvalidSelectedPaperMeasurementConditionForBottomSide(e as ExceptionInvalidTargetColorMeasurementCondition);
                }
                else
                {
                    throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side paper was selected"), e);
                }
            }
            
            if (_projectEditorModel.AreBackInksEmpty())
            {
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No bottom side ink was selected"));
            }
          
            try
            {
                _projectEditorModel.ValidateBackInks();
            }
            catch (Exception e)
            {
                if (e is ExceptionInvalidIllumObsOrDensityStatus)
                {
                    if (TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(true))
                    {
                        _view.DensityStatus = ResourceBundleEDensityStatus.GetResourceBundle().GetString(jtProject.EDensityStatus);
                        _view.IlluminantObserver = jtProject.EIllObs.ToString();
                    }
                    else
                    {
                        throw new ApplicationException(String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Illuminant Observer or Density Status for Color [{0}] in Color Library [{1}] is invalid for system settings."),
                            (e as ExceptionInvalidIllumObsOrDensityStatus).ColorName, (e as ExceptionInvalidIllumObsOrDensityStatus).ColorGroup));
                    }                    

                }
                else if (e is ExceptionInvalidTargetColorCalSpace)
                {
                    HandleInvalidSelectedTargetCalSpace(e as ExceptionInvalidTargetColorCalSpace);
                }
                else if (e is ExceptionInvalidTargetColorMeasurementCondition)
                {
                    HandleInvalidSelectedTargetMeasurementCondition(e as ExceptionInvalidTargetColorMeasurementCondition);
                }
                else
                {
                    throw new ApplicationException( ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Failed loading a selected ink"));
                }
            }

			// Runs only after each side has passed its own paper and ink checks.
			_projectEditorModel.ValidateFrontAndBackMeasurementCondition(jtProject);
        }

        /// <summary>
        /// Picks a message key by perfecting status and the target's cal space, then always throws
        /// with the original exception as inner. An XRGA target on a perfected press uses
        /// "InvalidPaperTargetCalSpaceXRGATopSide".
        /// </summary>
        private static void HandleInvalidSelectedPaperCalSpaceForTopSide(ExceptionInvalidTargetColorCalSpace calSpaceException, bool bPerfectedPress)
        {
            String strMessage;

            if (bPerfectedPress)
            {
                strMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString(calSpaceException.TargetColorCalSpaceType == ECalSpaceType.XRGA ? "InvalidPaperTargetCalSpaceXRGATopSide" : "InvalidPaperTargetCalSpaceNonXRGATopSide");
            }
            else
            {
                strMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString(calSpaceException.TargetColorCalSpaceType == ECalSpaceType.XRGA ? "InvalidPaperTargetCalSpaceXRGA" : "InvalidPaperTargetCalSpaceNonXRGA");
            }

            throw new ApplicationException(strMessage, calSpaceException);
        }

        /// <summary>
        /// Formats the target and project measurement condition descriptions into a side-specific
        /// message; always throws.
        /// </summary>
        private static void HandleInvalidSelectedPaperMeasurementConditionForTopSide(ExceptionInvalidTargetColorMeasurementCondition mcException, bool isPerfectedPress)
        {
            String strMessage;

            if (isPerfectedPress)
            {
                strMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidPaperTargetMeasurementConditionTopSide"), MeasurementConditionUtility.GetDescription(mcException.TargetMeasurementCondition), MeasurementConditionUtility.GetDescription(mcException.ProjectMeasurementCondition));
            }
            else
            {
                strMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidPaperTargetMeasurementCondition"), MeasurementConditionUtility.GetDescription(mcException.TargetMeasurementCondition), MeasurementConditionUtility.GetDescription(mcException.ProjectMeasurementCondition));
            }

            throw new ApplicationException(strMessage, mcException);
        }


        /// <summary>
        /// Bottom-side counterpart with a single message key; always throws.
        /// </summary>
        private static void HandleInvalidSelectedPaperMeasurementConditionForBottomSide(ExceptionInvalidTargetColorMeasurementCondition mcException)
        {

            String strMessage = String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidPaperTargetMeasurementConditionBottomSide"), MeasurementConditionUtility.GetDescription(mcException.TargetMeasurementCondition), MeasurementConditionUtility.GetDescription(mcException.ProjectMeasurementCondition));

            throw new ApplicationException(strMessage, mcException);
        }


        /// <summary>
        /// The key depends on whether the target is XRGA; the message takes the color name and
        /// group, and no inner exception is attached.
        /// </summary>
        private static void HandleInvalidSelectedTargetCalSpace(ExceptionInvalidTargetColorCalSpace calSpaceException)
        {
            if (calSpaceException.TargetColorCalSpaceType == ECalSpaceType.XRGA)
            {
                throw new ApplicationException(String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidTargetCalSpaceXRGA"), calSpaceException.ColorName, calSpaceException.ColorGroup));
            }
            else
            {
                throw new ApplicationException(String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidTargetCalSpaceNonXRGA"), calSpaceException.ColorName, calSpaceException.ColorGroup));
            }
        }


        /// <summary>
        /// The message takes four values: color name, color group, target condition and project
        /// condition.
        /// </summary>
        private static void HandleInvalidSelectedTargetMeasurementCondition(ExceptionInvalidTargetColorMeasurementCondition mcException)
        {

            throw new ApplicationException(String.Format(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("InvalidTargetMeasurementCondition"), mcException.ColorName, mcException.ColorGroup, MeasurementConditionUtility.GetDescription(mcException.TargetMeasurementCondition), MeasurementConditionUtility.GetDescription(mcException.ProjectMeasurementCondition)), mcException);
        }


        /// <summary>
        /// Bottom-side counterpart of the top-side cal-space handler; always throws.
        /// </summary>
        private static void HandleInvalidSelectedPaperCalSpaceForBottomSide(ExceptionInvalidTargetColorCalSpace calSpaceException, bool bPerfectedPress)
        {
            String strMessage;

            if (bPerfectedPress)
            {
                strMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString(calSpaceException.TargetColorCalSpaceType == ECalSpaceType.XRGA ? "InvalidPaperTargetCalSpaceXRGABottomSide" : "InvalidPaperTargetCalSpaceNonXRGABottomSide");
            }
            else
            {
                strMessage = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString(calSpaceException.TargetColorCalSpaceType == ECalSpaceType.XRGA ? "InvalidPaperTargetCalSpaceXRGA" : "InvalidPaperTargetCalSpaceNonXRGA");
            }

            throw new ApplicationException(strMessage, calSpaceException);
        }


        /// Try to set the density and illuminant observers to the ones that match the color catalog of the given trial target
        private bool TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(bool perfectingJob)
        {
            // Returns true when the model could realign the project's density status and
            // illuminant observer; the callers then refresh the view.
            return _projectEditorModel.TryToSetProjectDensityStatusAndIllumObsToCommonTargetColorSettings(perfectingJob);
        }

        /// <summary>
        /// A negative index gives null. An index past the end of the snapshot throws from
        /// ArrayList.
        /// </summary>
        protected virtual String GetColorBarNameFromIndex(int index)
        {
            if (index >= 0)
            {
                return (String) _arrStrColorBarNames[index];
            }

            return null;
        }

        /// handler for the custom ink and paper color chooser
        private void InksSelectionClickedHandler
            (InkWellsInterface iw, String[] arrStrInkUnitLabel, String[] arrStrInkColorNameOut, String[] arrStrColorLibraryNamesOut)
        {
            // Opens the ink chooser modally over iw. After OK, the names are read back from that
            // same InkWellsInterface and copied into the output arrays. Callers pass the project's
            // own arrays, so the project updates in place. Each array must hold at least as many
            // entries as the collection has.
            FrmInkChooser inkChooser = new FrmInkChooser();
            // Only spot inks are offered; process colors are hidden.
            inkChooser.ProcessColorsVisible = false;
	
            InkColorChangerModel inkColorChangerModel = new InkColorChangerModel(iw, 
				_projectEditorModel.Project.EIllObs, 
				_projectEditorModel.Project.EDensityStatus,
				ApplicationOptions.ApplicationType);
            InkColorChangerPresenter inkColorChangerPresenter = new InkColorChangerPresenter(inkChooser, inkColorChangerModel,
                _colorDataSourceFactory, new ColorLibraryControllerConstructor(), _ats2INIFile );
            // The inkwell count and labels are set only with a press selected; otherwise the
            // chooser keeps its defaults. Four unit labels give four visible wells.
            if ( _projectEditorModel.IsPressSelected)
            {
                int inkwellSize = arrStrInkUnitLabel.Length;
                inkChooser.SetNumberVisibleInkwells(inkwellSize);
                inkColorChangerModel.InkWellSize = inkwellSize;
                inkChooser.SetInkwellLabels(arrStrInkUnitLabel.ToList());
            }            
            _shower.PopupDialogAndBlock(inkChooser);
            // Cancel leaves the output arrays unchanged.
            if (inkChooser.DialogResult == DialogResult.OK)
            {
                ColorNameLibraryCollection colorKeyCollection = _inkWellInterfaceCreator.CreateColorKeyCollection(iw);
                for (int i = 0; i < colorKeyCollection.Count; ++i)
                {
                    arrStrInkColorNameOut[i] = colorKeyCollection.GetName(i);
                    arrStrColorLibraryNamesOut[i] = colorKeyCollection.GetLibraryName(i);
                }
            }
        }

        /// <summary>
        /// Opens the chooser for the front side, then recomputes both logo flags from the updated
        /// project. Any exception, including one from building the ink wells, is shown in an error
        /// box.
        /// </summary>
        private void FrontInksSelectionClickedHandler()
        {
            try
            {
                InkWellsInterface inkWells = GetFrontInkWells();

                InksSelectionClickedHandler(
                    inkWells,
                    _projectEditorModel.FrontInkUnitLabels(_projectEditorModel.SelectedPressName),
                    _projectEditorModel.Project.ArrStrFrontInkColorNames,
                    _projectEditorModel.Project.ArrStrFrontColorLibraryNames);

                UpdateXRGAStatusForCurrentTargets();
                // The front wells just edited are passed in; the back wells and both papers are
                // fetched fresh.
                UpdatePantoneLiveStatusForCurrentTargets(null, inkWells, null, null);

            }
            catch (Exception eException)
            {
                _shower.PopupErrorMessageBox(eException);
            }
        }

        /// <summary>
        /// Back-side mirror of the front ink handler.
        /// </summary>
        private void BackInksSelectionClickedHandler()                                                                                                
        {
            try
            {
                InkWellsInterface inkwells = GetBackInkWells(); 
                InksSelectionClickedHandler(
                    inkwells,
                    _projectEditorModel.BackInkUnitLabels(_projectEditorModel.SelectedPressName),
                    _projectEditorModel.Project.ArrStrBackInkColorNames,
                    _projectEditorModel.Project.ArrStrBackColorLibraryNames);

                UpdateXRGAStatusForCurrentTargets();
                UpdatePantoneLiveStatusForCurrentTargets(inkwells, null, null, null);
            }
            catch (Exception eException)
            {
                _shower.PopupErrorMessageBox(eException);
            }
        }

        /// back side paper value chooser
        private void BackPaperValuesSelectionClickedEventHandler()
        {
            // If reading the current back paper fails, the chooser opens with no preset color.
            TargetColor initColor = null;                     
            try
            {
                initColor = _projectEditorModel.GetBackSheetPaperTargetColor();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(string.Format("There was a suppressed exception {0} during ProjectEditorController::BackPaperValuesSelectionClickedEventHandler", e.Message));
            }            
            bool bSaveValue;
            TargetColor selColor = PaperValuesSelectionClickedEventHandler(initColor, out bSaveValue);
            // Only an OK result saves the new paper and recomputes the cal space.
            if (bSaveValue)
            {
                _projectEditorModel.SetBackSheetPaperTargetColor(selColor);
                UpdateXRGAStatusForCurrentTargets();
                // Here the logo follows the new back paper alone: it shows if that paper is live
                // and hides if not, without considering inks or the front paper.
                if (_view.PantoneLiveLogoVisible)
                {
                    //We might need to remove the live logo if we changed the back side paper value
                    if (!selColor.IsRealPantoneLive())
                        _view.PantoneLiveLogoVisible = false;
                }
                //We might need to add the live logo if we changed the back side paper value
                else if (selColor.IsRealPantoneLive())
                    _view.PantoneLiveLogoVisible = true;
            }                         
        }

        /// <summary>
        /// Builds a paper chooser using the model's color data source factory and the project's
        /// illuminant observer and density status, preset with initColor. The controller's current
        /// color is returned even after Cancel, so callers must check bSaveValue.
        /// </summary>
        private TargetColor PaperValuesSelectionClickedEventHandler(TargetColor initColor,out bool bSaveValue)
        {
            FrmPaperChooser paperChooser = new FrmPaperChooser();
            var paperChooserController = new PaperColorChooserController(paperChooser, _projectEditorModel.ColorDataSourceFactory,
                _projectEditorModel.Project.EIllObs, _projectEditorModel.Project.EDensityStatus, new ColorLibraryControllerConstructor(), ApplicationOptions.ApplicationType, _ats2INIFile);
            
            paperChooserController.CurrentTargetColor = initColor;
            DialogResult result = _shower.PopupDialogAndBlock(paperChooser);
            bSaveValue = result == DialogResult.OK;
            return paperChooserController.CurrentTargetColor; //  validation done prior to acceptance, so don't bother checking validity here 
        }

        /// <summary>
        /// Derives the project cal space from all of its targets, using a template data source and
        /// the system's current cal space. The result is stored in the model, and the XRGA logo
        /// follows it.
        /// </summary>
        private void UpdateXRGAStatusForCurrentTargets()
        {
            ECalSpaceType calSpaceType = ProjectCalSpaceDeterminer.DetermineCalSpaceTypeFromProjectTargets(
                                                _projectEditorModel.Project, 
                                                _colorDataSourceFactory.CreateDBTemplateColorDataSource( // default PIO7-DS1
                                                EIllumObs.PIO7, EDensityStatus.DS1, ApplicationOptions.ApplicationType),
                                                _currentSystemCalSpace.CurrentCalSpace);
            _projectEditorModel.SetCalSpaceType(calSpaceType);
            _view.XRGALogoVisible = _projectEditorModel.Project.CalSpaceType == ECalSpaceType.XRGA;
        }

        /// <summary>
        /// Any argument passed as null is fetched fresh; a failed fetch leaves it null, and it then
        /// counts as having no live content. The logo shows if any non-null ink on either side, or
        /// either paper, is a real PantoneLive color.
        /// </summary>
        private void UpdatePantoneLiveStatusForCurrentTargets(InkWellsInterface backInkWells, InkWellsInterface frontInkWells, TargetColor backTargetPaper, TargetColor frontTargetPaper)
        {

            if (backInkWells == null)
            {
                try
                {
                    backInkWells = GetBackInkWells();
                }
                catch { }  // dont care
            }

            if (frontInkWells == null)
            {
                try
                {
                    frontInkWells = GetFrontInkWells();
                }
                catch { } // dont care
            }
			
			if(backTargetPaper == null)
			{		
				try 
				{ 
					backTargetPaper = _projectEditorModel.GetBackSheetPaperTargetColor();			
				}
				catch {}  // dont' care
			}

			if(frontTargetPaper == null)
			{		
				try 
				{ 
					frontTargetPaper = _projectEditorModel.GetFrontSheetPaperTargetColor();					
				}
				catch {} // dont' care
			}			
           _view.PantoneLiveLogoVisible = (backInkWells != null && backInkWells.GetAllInks().Any(m => m != null && m.IsRealPantoneLive())) ||
                                           (frontInkWells != null && frontInkWells.GetAllInks().Any(m => m != null && m.IsRealPantoneLive())) ||
                                           (backTargetPaper != null && backTargetPaper.IsRealPantoneLive()) ||
                                           (frontTargetPaper != null && frontTargetPaper.IsRealPantoneLive());
        }

            
        /// handler for the custom ink and paper color chooser
        private void FrontPaperValuesSelectionClickedEventHandler()
        {
            // Front-side counterpart of the back paper handler; if reading fails, the chooser
            // opens with no preset.
            TargetColor initColor = null;
            try
            {
                initColor = _projectEditorModel.GetFrontSheetPaperTargetColor();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("There was a suppressed exception {0} during ProjectEditorController::FrontPaperValuesSelectionClickedEventHandler", e.Message);
            }
            bool bSaveValue;
            TargetColor selColor = PaperValuesSelectionClickedEventHandler(initColor,out bSaveValue);
            if (bSaveValue)
            {
                _projectEditorModel.SetFrontSheetPaperTargetColor(selColor);
                UpdateXRGAStatusForCurrentTargets();
                // The new front paper is passed in; the inks and the back paper are fetched again.
                UpdatePantoneLiveStatusForCurrentTargets(null,null, null, selColor);
            }
        }
		
		/// <summary>
		/// The index is stored in the model before it is checked, so a negative value is stored and
		/// then rejected with ArgumentException. A valid index, such as 2, sets the project press
		/// to the third cached name and reruns LoadData for the options, max keys and color bars.
		/// </summary>
		private void PressSelectionChangedEventHandler(int index)
		{
			_projectEditorModel.SelectedPressIndex = index;
			if (index >= 0)
			{			
				_projectEditorModel.Project.StrPress = _arrStrPressNames[index];												
				LoadData();
			}
			else
			{
				throw new ArgumentException("Invalid index for press", "index");
			}
		}

	    #region Profiling Methods
		
		/// <summary>
		/// Each click creates a new viewer and controller, replacing any earlier one, and opens the
		/// profile window for the project's ID; a failure appears in an error box.
		/// </summary>
		public void ProfilingButtonClickedEventHandler()
		{
			try
			{
				var profilingViewer = (ProfilingViewer)_typeConstructorFactoryProfilingViewer.GetCreatedType();				
				profilingViewer.SetShower(_shower);
				_profilingController = new  ProfilerMPLController(_projectEditorModel.GetProfilingModel(), profilingViewer, _shower);
				_profilingController.InitProfileWindow(_projectEditorModel.Project.iProjectID);
			}
			catch (Exception ex)
			{
				_shower.PopupErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// Forwards to the profiler only once one exists; before the first profiling click nothing
		/// happens. The two methods below follow the same pattern.
		/// </summary>
		public void SetProfilingTarget(Project project)
		{
			_profilingController?.SyncProfilingTargetID(project);
		}
			
		public void SetProfilingEnvironment(Project project)
		{
			_profilingController?.SyncProfilingEnvironment(project);
		}
		
		public void SetProfilingOptions(Project project)
		{
			_profilingController?.SyncProfilingOptions(project);
		}

	    #endregion
    }
}
