/*
 * Handles the create, edit, duplicate, delete, export and import commands of a project template
 * library and opens a modal project editor for creating, editing and duplicating. Every handler
 * follows the same pattern: check the library selection, ask the user through the shower, act on
 * the library model, report any exception in an error box, then reload the selection list and
 * refresh which actions are enabled. ShowDialogProjectEditor builds a fresh editor model, form and
 * controller, stores them in fields, and blocks until the form closes; the save handler runs
 * inside that block and reads those same fields. A nested NUnit fixture drives the handlers with
 * recording subclasses of the model, shower, data sources and views.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Library;
using ATSIICore.Library.Model;
using ATSIICore.Editors;
using ATSIICore.Util;
using JobData;
using LibraryUI;
using NUnit.Framework;
using Rhino.Mocks;
using XRite.ColorEnumerations;
using XRite.Help.UI;
using GenericGUI;
using ColorBar;
using ATSIICore.ColorLibrary;
using PressLibrary.Data;
using ATSIICore.Notes;
using ATSIICore.Inks;
using ProfileLibraryMPL;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.Dialogs;
using ProjectEditor;
using PressInterface;
using ATSIICore.Measurement;
using XRite.Localization;
using JobTypeLibrary;
using XRite.Utility.IniFile;
using JobTypeLibrary.View;
using XRite.Utility.Application;

namespace ProjectLibrary
{
    /// <summary>
    /// Extends the shared library controller with project-template behavior. The save, create,
    /// edit, duplicate, export and import paths cast m_model to ProjectLibraryModel, so the model
    /// passed in must be of that type or those handlers throw InvalidCastException. Delete uses
    /// only LibraryModel members.
    /// </summary>
    public class ProjectLibraryController : LibraryController
    {
        #region ProjectLibraryController

        /// <summary>
        /// Most dependencies go to the base constructor; this class keeps the configuration
        /// settings and default calibration space, used only by export and import, and the current
        /// calibration space, used by create and by every editor it opens. TestConstructor expects
        /// construction alone to fill the selection list once, to call ReloadItemNames once, and to
        /// leave every action enabled, so the base constructor already loads the library.
        /// </summary>
        public ProjectLibraryController
            (
            ILibraryUserControl userControl,
            IEditorActionsView actionsView,
            LibraryModel model,
            Shower shower,
            HelpEvent helpEvent,
            IConfigurationSettings configurationSettings,
            ATS2IniFile ats2INIFile,
            InstrumentOptions instrumentOptions,
            PressToolOptionsFromIniFile pressToolOptionsFromINIFile,
            ICurrentSystemCalSpaceType currentSystemCalSpaceType,
            IDefaultSystemCalSpaceType defaultSystemCalSpaceType
            )
            : base(
            userControl,
            actionsView,
            model,
            shower,
            helpEvent,
            ats2INIFile,
            instrumentOptions,
            pressToolOptionsFromINIFile
            )
        {
            _configurationSettings = configurationSettings;
            _pressToolOptionsFromINIFile = pressToolOptionsFromINIFile;
            _currentSystemCalSpaceType = currentSystemCalSpaceType;
            _defaultSystemCalSpaceType = defaultSystemCalSpaceType;

            // Each controller creates its own factory instances, and the same instances are handed
            // to every editor it opens. The fields are protected and writable, so derived classes
            // and the nested fixture can replace them after construction, as SetUp and
            // ProjectLibraryControllerMock do.
            _colorBarDataSourceFactory = new ColorBarDataSourceFactory();
            _pressDataSourceFactory = new PressDataSourceFactory();
            _colorDataSourceFactory = new ColorDataSourceFactory();
            _notesDataSourceFactory = new NotesDataSourceFactory();
            _profilingModelFactory = new ProfilingModelFactory();
        }

        #endregion

        #region ShowDialogProjectEditor

        /// <summary>
        /// Opens the project editor on the given project and blocks until it closes. Saving is not
        /// done here: the form raises SaveAction while the dialog is open, and
        /// OnSaveProjectTemplate writes the project using the three fields assigned below. The flag
        /// is passed unchanged to ProjectEditorController; Create passes true, while Edit and
        /// Duplicate pass false.
        /// </summary>
        private void ShowDialogProjectEditor(Project project, bool bCreateNewProjectTemplate)
        {
            // The editor model wraps the caller's project object itself, so changes made in the
            // editor land on that same instance; TestShowDialogProjectEditor checks that Project
            // is the very object passed in. ApplicationOptions.ApplicationType is read at each
            // call, not cached.
            _projectEditorModel = new ProjectEditorModel
                                    (
                                        project,
                                        _colorBarDataSourceFactory,
                                        _pressDataSourceFactory,
                                        _colorDataSourceFactory,
                                        _notesDataSourceFactory,
                                        _profilingModelFactory,
                                        new ProjectEditorHelper(_colorDataSourceFactory, ApplicationOptions.ApplicationType),
                                        _ats2INIFile,
                                        _currentSystemCalSpaceType);

            // A new form is built for every call, so no state from a previous editing session
            // carries over in the form.
            _frmProjectEditor = new FrmEditProjectTemplate();

            // The editor controller receives the model built above, and the ink-wells creator is
            // handed the same model, so both work on one shared Project.
            _projectEditorController = new ProjectEditorController
                                       (
                                           _frmProjectEditor,
                                           _projectEditorModel,
                                           bCreateNewProjectTemplate,
                                           m_shower,
                                           new ProjectWideToleranceBuilder(),
                                           new InkWellsInterfaceCreator(_projectEditorModel),
                                           _ats2INIFile,
                                           _currentSystemCalSpaceType
                                       );

            // The back reference is set before the form is shown so the form can reach its
            // controller while it is open.
            _frmProjectEditor.projectEditorController = _projectEditorController;
            // Handlers are attached before the modal call because the save and cancel events are
            // raised during it; attaching afterwards would leave a save click with no effect.
            _frmProjectEditor.CancelAction += OnCancelEditProjectTemplate;
            _frmProjectEditor.SaveAction += OnSaveProjectTemplate;

            // Returns only when the form closes. OnSaveProjectTemplate closes it after a
            // successful write; a failed save does not call Close.
            m_shower.PopupDialogAndBlock((Form)_frmProjectEditor);

            // Detaches both handlers once the dialog is over, so the closed form keeps no delegate
            // pointing back at this controller.
            _frmProjectEditor.CancelAction -= OnCancelEditProjectTemplate;
            _frmProjectEditor.SaveAction -= OnSaveProjectTemplate;

            // Runs whether the user saved or cancelled, so the list shows any project that was
            // written while the dialog was open.
            ReloadSelectionList();

            RefreshWidgetsEnabled();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Kept only for the export and import calls and for building new projects; the three
        /// readonly interface fields are set once in the constructor.
        /// </summary>
        private readonly IConfigurationSettings _configurationSettings;
        private readonly PressToolOptionsFromIniFile _pressToolOptionsFromINIFile;
        private readonly ICurrentSystemCalSpaceType _currentSystemCalSpaceType;
        private readonly IDefaultSystemCalSpaceType _defaultSystemCalSpaceType;

        /// <summary>
        /// Hold the editor opened by the most recent ShowDialogProjectEditor call. They are null
        /// until the first editor opens, as TestConstructor checks, and remain set after the dialog
        /// closes. OnSaveProjectTemplate dereferences all three, so it must only run once they have
        /// been assigned.
        /// </summary>
        private IEditProjectTemplateView _frmProjectEditor;
        private ProjectEditorController _projectEditorController;
        private ProjectEditorModel _projectEditorModel;

        #endregion

        #region Protected Members

        /// <summary>
        /// Factories handed to each ProjectEditorModel; SetUp and ProjectLibraryControllerMock
        /// overwrite them so the editor reaches the recording data sources instead of the real
        /// ones.
        /// </summary>
        protected ColorBarDataSourceFactory _colorBarDataSourceFactory;
        protected PressDataSourceFactory _pressDataSourceFactory;
        protected ColorDataSourceFactory _colorDataSourceFactory;
        protected NotesDataSourceFactory _notesDataSourceFactory;
        protected ProfilingModelFactory _profilingModelFactory;

        #endregion

        #region OnCancelEditProjectTemplate

        /// <summary>
        /// Does nothing: cancelling writes nothing, and ShowDialogProjectEditor still reloads the
        /// list after the dialog returns. TestCancelEventHandler only checks that the call does not
        /// throw.
        /// </summary>
        private void OnCancelEditProjectTemplate()
        {
        }

        #endregion

        #region OnSave

        /// <summary>
        /// Runs while the editor dialog is open. The steps run in a fixed order: validate, copy
        /// editor settings into the project, clear ColorCertFile, write to the library, close the
        /// form. An exception at any step skips every later step, shows the error and sets
        /// SaveSelected to false.
        /// </summary>
        private void OnSaveProjectTemplate()
        {
            try
            {
                // Validation comes first so invalid input stops the save before any setter, write
                // or close runs. TestSaveEventHandlerError makes ValidateData throw and then
                // expects no written project, the same exception in the error box and SaveSelected
                // false.
                _projectEditorController.ValidateData();
                // The editor controller copies the color bar locations and the profiling target,
                // environment and options into the project before it is written, so the library
                // receives the values the user chose.
                _projectEditorController.SetLastColorBarTopAndBottomLocations();
                _projectEditorController.SetProfilingTarget(_projectEditorModel.Project);
                _projectEditorController.SetProfilingEnvironment(_projectEditorModel.Project);
                _projectEditorController.SetProfilingOptions(_projectEditorModel.Project);

                // ColorCertFile is set to null immediately before the library write, so a project
                // saved through this path is always written with that property empty.
                _projectEditorModel.Project.ColorCertFile = null;
                ((ProjectLibraryModel)m_model).WriteProject(_projectEditorModel.Project);
                // Closing the form ends the blocking PopupDialogAndBlock call in
                // ShowDialogProjectEditor, which then detaches the handlers and reloads the list.
                _frmProjectEditor.Close();
            }
            catch (Exception ex)
            {
                // The form is not closed on failure, and setting SaveSelected to false tells it
                // that the save did not happen.
                m_shower.PopupErrorMessageBox(ex);
                _frmProjectEditor.SaveSelected = false;
            }
        }

        #endregion

        #region IsMatchingEditorType

        /// <summary>
        /// Accepts only EEditorType.eProjectTemplate, so only that editor type is treated as
        /// belonging to this library.
        /// </summary>
        protected override bool IsMatchingEditorType(EEditorType editorType)
        {
            return (editorType == EEditorType.eProjectTemplate);
        }

        #endregion

        #region CreateEventHandler

        /// <summary>
        /// Asks the user for a name, builds a new project with system defaults under that name, and
        /// opens the editor in create mode. The return value is always string.Empty, whether the
        /// user confirmed or cancelled.
        /// </summary>
        protected override string CreateEventHandler()
        {
            FrmEditName frmGetName = new FrmEditName();


            // The resource string is a format whose {0} is replaced by the library type, so the
            // title names the kind of item being created.
            frmGetName.TitleText = string.Format(
                ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Create: {0}"), m_model.GetLibraryType());
            frmGetName.KeyboardTitle = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("ProjectTemplateName");
            // FrmChangeNameLoad fires the edit box click when the form loads.
            frmGetName.Load += FrmChangeNameLoad;

            // When this returns false nothing is built and the handler does not reload or refresh,
            // so the action states stay untouched; TestCreateHandlerCancel sets everything
            // disabled, cancels, and finds it still disabled.
            if (GetGoodItemNameInformation(frmGetName))
            {
                // Density status, illuminant observer and calibration space come from current
                // system settings rather than from any existing project. The tests fix these
                // through ProjectLibraryModelMock and CurrentSystemCalSpaceTypeMock; for example,
                // with CurrentCalSpaceValue eCalSpaceTypeGrayTint, the new project's CalSpaceType
                // is eCalSpaceTypeGrayTint.
                Project project = new Project(new PressToolGraphOptions(_pressToolOptionsFromINIFile));
                ProjectLibraryModel model = (ProjectLibraryModel)m_model;
                project.EDensityStatus = model.GetSystemDensityStatus();
                project.EIllObs = model.GetSystemIlluminantObserver();
                project.StrName = frmGetName.ItemName;
                project.CalSpaceType = _currentSystemCalSpaceType.CurrentCalSpace;

                // True marks this as a new template; Edit and Duplicate pass false.
                ShowDialogProjectEditor(project, true);
            }

            return string.Empty;
        }

        #endregion

        #region EditEventHandler

        /// <summary>
        /// Opens the editor on the selected project; with nothing selected it does nothing, not
        /// even a refresh, as TestEditHandlerNoItemSelected checks. If loading the project throws,
        /// the error is shown and the list reloaded without opening the editor.
        /// </summary>
        protected override void EditEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                try
                {
                    // GetSelectedProject may throw; in that case the catch reports the exception,
                    // reloads the list and refreshes the actions, and PopupDialogAndBlock is never
                    // reached (TestEditHandlerBadItem).
                    Project project = ((ProjectLibraryModel)m_model).GetSelectedProject();
                    ShowDialogProjectEditor(project, false);
                }
                catch (Exception ex)
                {
                    m_shower.PopupErrorMessageBox(ex);
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }

        #endregion

        #region DuplicateEventHandler

        /// <summary>
        /// Prompts for a name pre-filled with the selected item's current name, loads the selected
        /// project, renames the loaded object and opens the editor on it. Cancelling the name
        /// prompt stops everything before the project is loaded.
        /// </summary>
        protected override void DuplicateEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                FrmEditName frmGetName = new FrmEditName();

                // Reads the name at ItemListIndex from the model's name list; the as cast yields
                // null if that entry is not a string.
                frmGetName.ItemName = m_model.GetItemNames()[m_model.ItemListIndex] as string;

                frmGetName.TitleText = string.Format(
                    ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Duplicate {0}"), m_model.GetLibraryType());

                frmGetName.Load += FrmChangeNameLoad;
                // The loading, check, renaming and editor call all sit inside the try, so a load
                // failure or the ZoneControl profiling exception is shown in an error box and
                // followed by a reload and refresh.
                if (GetGoodItemNameInformation(frmGetName))
                {
                    try
                    {
                        Project project = ((ProjectLibraryModel)m_model).GetSelectedProject();
                        // Runs before the rename, so a rejected project is never renamed or
                        // opened.
                        CheckIsProfilingSupported(project.iProfilingTargetID);
                        // The new name is set on the object just loaded, so the editor and any
                        // later save see the duplicate's name rather than the original's.
                        project.StrName = frmGetName.ItemName;
                        ShowDialogProjectEditor(project, false);
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                        ReloadSelectionList();
                        RefreshWidgetsEnabled();
                    }
                }

            }
        }

        /// <summary>
        /// Throws an ApplicationException with a localized message when the project has a profiling
        /// target and the application type is eZoneControl. For example, id -1 passes in any
        /// application type; id 5 throws under eZoneControl and passes under every other type.
        /// </summary>
        private static void CheckIsProfilingSupported(int profileTargetID)
        {
            if (profileTargetID != -1 &&
                ApplicationOptions.ApplicationType == EApplicationType.eZoneControl)
            {
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("ZoneControlDupeProfilingNotSupportedError"));
            }
        }

        /// <summary>
        /// Casts the sender to IEditBox, so any form wired to this handler must implement that
        /// interface or the load raises InvalidCastException; it then fires the box's click.
        /// </summary>
        private static void FrmChangeNameLoad(object sender, EventArgs e)
        {
            ((IEditBox)sender).FireEditBoxClick();
        }

        #endregion

        #region DeleteEventHandler

        /// <summary>
        /// Asks for confirmation naming the selected item, removes it on yes, and reloads. With
        /// nothing selected no question is asked (TestDeleteNoItemSelected); answering no leaves
        /// the library and the list untouched.
        /// </summary>
        protected override void DeleteEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                // {0} is the library type and {1} the selected item's name, taken from the name
                // list at ItemListIndex.
                string strQuestion = string.Format(
                    ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("{0} [{1}] will be permanently deleted. Are you sure?"),
                    m_model.GetLibraryType(),
                    m_model.GetItemNames()[m_model.ItemListIndex]);

                string strTitle = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Delete Confirmation");
                // Everything below, including the reload, runs only on a yes answer.
                if (m_shower.PopupYesNoMessageBox(strQuestion, strTitle))
                {
                    try
                    {
                        // A removal failure is reported, but the reload and refresh below still
                        // run, so the list reflects whatever state the library is left in.
                        m_model.RemoveSelectedItem();
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                    }

                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }

        #endregion

        #region ExportEventHandler

        /// <summary>
        /// Writes the selected project to a file the user picks, with the project's name as the
        /// default file name. The project is fetched before the selection check is made.
        /// </summary>
        protected override void ExportEventHandler()
        {
            ProjectLibraryModel projectLibraryModel = (ProjectLibraryModel)m_model;
            Project project = projectLibraryModel.GetSelectedProject();
            if (projectLibraryModel.IsItemSelectionListSelected)
            {
                // The filter comes from GetFileFilterString(false), while import passes true;
                // TestExportEventHandler checks that the dialog received that filter and the
                // default name My Project.
                string fName = m_shower.PopupExportFileDialogWithDefaultFileName(projectLibraryModel.GetFileFilterString(false), project.StrName);

                // A null name means the dialog was dismissed; then nothing is written and the list
                // is not reloaded, as TestExportEventHandlerNullFileName checks.
                if (fName != null)
                {
                    try
                    {
                        // The file write gets the configuration settings, press tool options, INI
                        // file and default calibration space; a failure is shown and the reload
                        // still runs.
                        projectLibraryModel.WriteProject(project, fName, _configurationSettings, _pressToolOptionsFromINIFile, _ats2INIFile, _defaultSystemCalSpaceType);
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                    }

                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
        }

        #endregion

        #region ImportEventHandler

        /// <summary>
        /// Reads every project from a chosen file and writes each one into the library, resolving
        /// name clashes with the user one project at a time. Two nested try blocks split failures:
        /// reading the file fails into the outer catch with no reload, while empty files and
        /// failures during the write loop go to the inner catch and are followed by a reload and
        /// refresh.
        /// </summary>
        protected override void ImportEventHandler()
        {
            // Passes true to GetFileFilterString, unlike export, along with the library type; a
            // null result means the dialog was dismissed and the whole handler is skipped.
            string fName = m_shower.PopupImportFileDialog(m_model.GetFileFilterString(true), m_model.GetLibraryType());

            if (fName != null)
            {
                try
                {
                    ProjectLibraryModel projectLibraryModel = (ProjectLibraryModel)m_model;
                    // If GetProjects throws, control jumps straight to the outer catch, so neither
                    // the inner error formatting nor the reload runs.
                    Project[] projects = projectLibraryModel.GetProjects(fName, _configurationSettings, _pressToolOptionsFromINIFile, _ats2INIFile, _defaultSystemCalSpaceType);

                    // Tracks the project being processed so the inner catch can list its
                    // dependencies; it stays null when the failure happens before the loop starts.
                    Project project = null;
                    try
                    {
                        // An empty or null result is turned into an ApplicationException so it
                        // flows through the inner catch like any other failure; since it is not a
                        // SqlException it gets the generic message-plus-stack-trace box.
                        if (projects == null || projects.Length == 0)
                            throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No Project Templates found in file."));

                        // Refreshes the model's item names once before the loop, so each imported
                        // name is checked against the library as it stands now. In the import
                        // tests this call brings the counter from 1 to 2.
                        m_model.ReloadItemNames();

                        // Projects are written one at a time in file order; the first exception
                        // ends the loop, and projects written before it remain written.
                        foreach (Project projectTemplate in projects)
                        {
                            project = projectTemplate;

                            // A name the model rejects triggers the overwrite question; any other
                            // name is written directly.
                            if (m_model.IsInvalidItemName(project.StrName))
                            {
                                string question = string.Format(
                                    ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("{0} already exists in library named [{1}].  Overwrite it?"),
                                    m_model.GetLibraryType(),
                                    project.StrName);
                                string title = string.Format(
                                    ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Overwrite {0}"),
                                    m_model.GetLibraryType());

                                // Yes overwrites under the same name, No asks for a new name, and
                                // Cancel or any other result skips only this project while the
                                // loop continues with the next one.
                                DialogResult yesNoResult = m_shower.PopupYesNoCancelMessageBox(question, title);

                                // The rename prompt reuses FrmEditName and its load handler; if
                                // the user cancels it, this project is skipped without being
                                // written.
                                if (yesNoResult == DialogResult.No)
                                {
                                    FrmEditName frmGetName = new FrmEditName();
                                    frmGetName.TitleText = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Import") + " " + m_model.GetLibraryType();
                                    frmGetName.Load += FrmChangeNameLoad;
                                    if (GetGoodItemNameInformation(frmGetName))
                                    {
                                        project.StrName = frmGetName.ItemName;
                                        projectLibraryModel.WriteProject(project);
                                    }
                                }
                                else if (yesNoResult == DialogResult.Yes)
                                {
                                    // Writes the imported project as is;
                                    // TestImportEventHandlerOverwriteExisting expects the written
                                    // object to keep the name InvalidName.
                                    projectLibraryModel.WriteProject(project);
                                }
                            }
                            else
                            {
                                // No clash, so the project is written without asking.
                                projectLibraryModel.WriteProject(project);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The base text names the file; what follows depends on the exception
                        // type.
                        string strErrorText = string.Format(
                            ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Could not import [{0}]"), fName);
                        // A SqlException is reported with a list of the press, color bars, inks
                        // and papers the current project depends on instead of a stack trace.
                        if (ex is SqlException)
                        {
                            StringBuilder builder = new StringBuilder();
                            // If the failure came before any project was taken from the array, the
                            // builder stays empty and the detail text is an empty string.
                            if (project != null)
                            {
                                strErrorText += "\r\n\r\n";
                                strErrorText += ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("The Project Template you are trying to import is missing one or more of the following pieces:");
                                builder.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("The Project Template you are trying to import depends on the following pieces being installed:"));
                                builder.Append("\r\n\r\n");
                                // The parser extracts the dependency names from the project being
                                // processed when the exception was raised.
                                ProjectParser projectParser = new ProjectParser(project);
                                builder.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("PressTitle"));
                                builder.Append(": ");
                                builder.Append(projectParser.GetPressName());

                                // Each color bar gets its own line, with one extra line break
                                // before the first. For names A and B after the press line, the
                                // builder gains two line breaks, Color Bar: A, a line break, then
                                // Color Bar: B.
                                string[] colorBarNames = projectParser.GetColorBarNames();
                                for (int i = 0; i < colorBarNames.Length; i++)
                                {
                                    if (i == 0)
                                        builder.Append("\r\n");
                                    builder.Append("\r\n");
                                    builder.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Color Bar"));
                                    builder.Append(": ");
                                    builder.Append(colorBarNames[i]);
                                }

                                // Inks follow the same layout as the color bars; each ColorKey is
                                // appended through its string form.
                                ColorKey[] colorKeys = projectParser.GetColorNames();
                                for (int i = 0; i < colorKeys.Length; i++)
                                {
                                    if (i == 0)
                                        builder.Append("\r\n");
                                    builder.Append("\r\n");
                                    builder.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Ink"));
                                    builder.Append(": ");
                                    builder.Append(colorKeys[i]);
                                }

                                // Papers follow the same layout and come from GetPaperNames.
                                ColorKey[] paperKeys = projectParser.GetPaperNames();
                                for (int i = 0; i < paperKeys.Length; i++)
                                {
                                    if (i == 0)
                                        builder.Append("\r\n");
                                    builder.Append("\r\n");
                                    builder.Append(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Paper"));
                                    builder.Append(": ");
                                    builder.Append(paperKeys[i]);
                                }
                            }

                            // Uses the two-string overload: the short text with the file name, and
                            // the dependency list as detail.
                            m_shower.PopupErrorMessageBox(strErrorText, builder.ToString());
                        }
                        else
                        {
                            // Any other failure, including the empty-file ApplicationException,
                            // shows the exception message under the file text, with the stack
                            // trace as detail.
                            m_shower.PopupErrorMessageBox(strErrorText + "\r\n" + ex.Message, ex.StackTrace);
                        }
                    }

                    // Runs after a completed loop or after the inner catch, so projects written
                    // before a failure appear in the list.
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
                catch (Exception ex)
                {
                    // Only failures outside the inner try land here, such as reading the file or
                    // the reload itself; no reload follows.
                    string strErrorText = string.Format(
                        ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Could not import [{0}]"), fName);
                    m_shower.PopupErrorMessageBox(strErrorText + "\r\n" + ex.Message, ex.StackTrace);
                }
            }
        }

        #endregion

        #region class ProjectLibraryControllerTest

        /// <summary>
        /// As a nested type, the fixture can read and write the controller's private members, which
        /// lets tests set the editor fields and call the private handlers directly.
        /// </summary>
        [TestFixture]
        public class ProjectLibraryControllerTest
        {
            #region Public Members

            /// <summary>
            /// Public so tests can configure the recorders before a call and inspect them
            /// afterwards.
            /// </summary>
            public ProjectLibraryModelMock m_model;
            public ProjectLibraryController m_controller;
            public LibraryUserControlMock m_libraryUserControl;
            public EditorActionsViewMock _actionsViewMock;
            public ProjectLibraryShowerMock m_showerMock;
            public HelpEventMock m_helpEventMock;

            #endregion

            #region Private Members

            private IConfigurationSettings configurationSettingsMock;
            private ATS2IniFile m_ats2IniFile;
            private InstrumentOptions m_instrumentOptions;
            private PressToolOptionsFromIniFile m_pressToolOptions;
            private CurrentSystemCalSpaceTypeMock _currentSystemCalSpaceTypeMock;
            private IDefaultSystemCalSpaceType _defaultSystemCalSpaceTypeMock;

            #endregion

            #region SetUp

            /// <summary>
            /// Builds a fresh controller for every test from recording collaborators, then checks
            /// that the constructor created the four data source factories and replaces them with
            /// versions returning canned data. The profiling model factory is not replaced here;
            /// only ProjectLibraryControllerMock swaps it.
            /// </summary>
            [SetUp]
            public void SetUp()
            {
                TestingINIFileFactory iniFileFactory = new TestingINIFileFactory();
                m_ats2IniFile = new ATS2IniFile(iniFileFactory);
                m_instrumentOptions = new InstrumentOptions(iniFileFactory);
                m_pressToolOptions = new PressToolOptionsFromIniFile(iniFileFactory);
                _currentSystemCalSpaceTypeMock = new CurrentSystemCalSpaceTypeMock();
                _defaultSystemCalSpaceTypeMock = new DefaultSystemCalSpaceTypeMock();

                _actionsViewMock = new EditorActionsViewMock();
                m_libraryUserControl = new LibraryUserControlMock();
                // The model's constructor builds a ProjectDataSourceMock that lists three project
                // names, which TestConstructor finds in the selection list.
                m_model = new ProjectLibraryModelMock(m_pressToolOptions, m_ats2IniFile, _defaultSystemCalSpaceTypeMock);
                m_showerMock = new ProjectLibraryShowerMock();
                m_helpEventMock = new HelpEventMock();
                configurationSettingsMock = new ConfigurationSettings();
                m_controller =
                    new ProjectLibraryController
                        (
                        m_libraryUserControl,
                        _actionsViewMock,
                        m_model,
                        m_showerMock,
                        m_helpEventMock,
                        configurationSettingsMock,
                        m_ats2IniFile,
                        m_instrumentOptions,
                        m_pressToolOptions,
                        _currentSystemCalSpaceTypeMock,
                        _defaultSystemCalSpaceTypeMock
                        );

                Assert.IsNotNull(m_controller._colorBarDataSourceFactory);
                Assert.IsNotNull(m_controller._pressDataSourceFactory);
                Assert.IsNotNull(m_controller._colorDataSourceFactory);
                Assert.IsNotNull(m_controller._notesDataSourceFactory);
                // Replacing the factories after construction works because the controller reads
                // them only when an editor is opened, never in the constructor beyond creating
                // them.
                m_controller._colorBarDataSourceFactory = new ColorBarDataSourceFactoryMock();
                m_controller._colorDataSourceFactory = new ColorDataSourceFactoryMock();
                m_controller._pressDataSourceFactory = new PressDataSourceFactoryMock();
                m_controller._notesDataSourceFactory = new NotesDataSourceFactoryMock();
            }

            /// <summary>
            /// Returns a new ColorDataSourceMock regardless of illuminant, density status or
            /// application type.
            /// </summary>
            public class ColorDataSourceFactoryMock : ColorDataSourceFactory
            {
                public override ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
                {
                    return new ColorDataSourceMock();
                }
            }

            /// <summary>
            /// Serves four fixed job notes and no sheet notes; lookups by text return null, storing
            /// returns 0 and removing does nothing.
            /// </summary>
            public class NotesDataSourceMock : NotesDataSource
            {
                private readonly System.Collections.ArrayList _list;

                public NotesDataSourceMock()
                {
                    _list = new System.Collections.ArrayList();
                    _list.Add("tag 1");
                    _list.Add("tag 2");
                    _list.Add("tag 3");
                    _list.Add("tag 4");
                }

                public override Note GetJobNoteByNoteText(string strNoteText)
                {
                    return null;
                }

                public override Note GetSheetNoteByNoteText(string strNoteText)
                {
                    return null;
                }

                /// <summary>
                /// Returns the same list instance on every call, so a caller that changes it
                /// changes what later calls see.
                /// </summary>
                public override System.Collections.ArrayList GetJobNotes()
                {
                    return _list;
                }

                /// <summary>
                /// Returns null rather than an empty list.
                /// </summary>
                public override System.Collections.ArrayList GetSheetNotes()
                {
                    return null;
                }

                public override void RemoveNote(Note note)
                {
                }

                public override int StoreNote(Note note)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Each call creates a new NotesDataSourceMock.
            /// </summary>
            public class NotesDataSourceFactoryMock : NotesDataSourceFactory
            {
                public override NotesDataSource CreateTemplateNotesDataSource()
                {
                    return new NotesDataSourceMock();
                }
            }

            /// <summary>
            /// Every operation returns a fixed value: -1 for adds, renames and stores, false for
            /// can-delete checks, null for loads and listings, and true only for HasTargetColor.
            /// Deletes and updates do nothing.
            /// </summary>
            public class ColorDataSourceMock : ColorDataSource
            {
                public override int AddColor(string strGroupName, Ink ink)
                {
                    return -1;
                }

                public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
                {
                    return -1;
                }

                public override int RenameColorGroup(string strCurrentName, string strNewName)
                {
                    return -1;
                }

                public override int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
                {
                    return -1;
                }

                public override void DeleteColor(string strColorGroupName, string strColorName)
                {
                }

                public override bool CanDeleteColorGroup(string strColorGroupName)
                {
                    return false;
                }

                public override bool CanDeleteColor(string strColorGroupName, string strColorName)
                {
                    return false;
                }

                public override ATSIICore.Targets.TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
                {
                    return null;
                }

                public override ATSIICore.Targets.TargetColor LoadTargetColor(Guid plGuid)
                {
                    return null;
                }

                public override void DeleteColorGroup(string strColorGroupName)
                {
                }

                public override void DeletePantoneLiveColorGroups()
                {
                }

                public override void InvalidatePantoneLiveColorGroups()
                {
                }

                public override System.Collections.Generic.List<TemplateColorGroup> ListColorGroups()
                {
                    return null;
                }

                public override TemplateColorGroup LoadTemplateColorGroup(string colorGroupName)
                {
                    return null;
                }

                public override System.Collections.ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType)
                {
                    return null;
                }

                public override System.Collections.ArrayList ListInkNames(string strColorGroupName)
                {
                    return null;
                }

                public override Ink LoadInk(string strColorGroupName, string strColorName)
                {
                    return null;
                }

                public override InkDefinition LoadInkDefinition(string name)
                {
                    return null;
                }

                public override int StoreInkDefinition(InkDefinition inkDefn)
                {
                    return -1;
                }

                /// <summary>
                /// Reports every color as present, whatever the names.
                /// </summary>
                public override bool HasTargetColor(string strColorName, string strColorGroupName)
                {
                    return true;
                }

                public override System.Collections.Generic.IList<TemplateColorGroup> GetTemplateColorGroups()
                {
                    return null;
                }

                public override void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
                {
                }
            }

            /// <summary>
            /// Each call creates a new ColorBarDataSourceMock.
            /// </summary>
            public class ColorBarDataSourceFactoryMock : ColorBarDataSourceFactory
            {
                public override ColorBarDataSource CreateTemplateColorBarDataSource()
                {
                    return new ColorBarDataSourceMock();
                }
            }

            /// <summary>
            /// Contains no color bars: listing returns an empty list, loads return null, removal is
            /// refused and renames and stores return 0.
            /// </summary>
            public class ColorBarDataSourceMock : ColorBarDataSource
            {
                public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
                {
                    return 0;
                }

                public override bool CanRemoveColorBarDefinition(string strName)
                {
                    return false;
                }

                public override System.Collections.ArrayList ListColorBarNames()
                {
                    return new System.Collections.ArrayList();
                }

                public override ColorBarDefinition LoadColorBarDefinition(string name)
                {
                    return null;
                }

                public override void RemoveColorBarDefinition(string name)
                {
                }

                public override int StoreColorBarDefinition(ColorBarDefinition cbd)
                {
                    return 0;
                }

                public override ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier tier, bool bIsFront)
                {
                    return null;
                }
            }

            /// <summary>
            /// Each call creates a new PressDataSourceMock.
            /// </summary>
            public class PressDataSourceFactoryMock : PressDataSourceFactory
            {
                public override PressDataSource CreateTemplatePressDataSource()
                {
                    return new PressDataSourceMock();
                }
            }

            /// <summary>
            /// Serves four fixed presses named Press1 to Press4, one of each press type used in
            /// LoadPress.
            /// </summary>
            public class PressDataSourceMock : PressDataSource
            {
                public System.Collections.ArrayList m_arrStrPressNames;

                public PressDataSourceMock()
                {
                    m_arrStrPressNames = new System.Collections.ArrayList();
                    m_arrStrPressNames.Add("Press1");
                    m_arrStrPressNames.Add("Press2");
                    m_arrStrPressNames.Add("Press3");
                    m_arrStrPressNames.Add("Press4");
                }

                public override bool CanRemovePress(string name)
                {
                    return false;
                }

                /// <summary>
                /// Compares the requested name against the four list entries in order and builds
                /// the matching press with fixed arguments through PressFactory.Create. Because the
                /// check uses the list, renaming an entry in m_arrStrPressNames changes which name
                /// finds each press.
                /// </summary>
                public override PressInterface.Press LoadPress(string name)
                {
                    if (m_arrStrPressNames[0].Equals(name))
                        return PressFactory.Create("Press1", "", EPressType.eWebNonPlate, 32, 30D, 50D, 30, true, true, 10);
                    if (m_arrStrPressNames[1].Equals(name))
                        return PressFactory.Create("Press2", "", EPressType.eWebPlate, 32, 30D, 50D, 30, true, true, 16);
                    if (m_arrStrPressNames[2].Equals(name))
                        return PressFactory.Create("Press3", "", EPressType.eSheetNonPlate, 16, 20D, 50D, 20, true, false, -1);
                    if (m_arrStrPressNames[3].Equals(name))
                        return PressFactory.Create("Press4", "", EPressType.eInkJet, 32, 30D, 50D, 30, true, true, 10);

                    // Any name not in the list throws, so callers see the same failure as a
                    // missing press.
                    throw new ApplicationException("Press Not Found");
                }

                /// <summary>
                /// Returns the live list rather than a copy.
                /// </summary>
                public override System.Collections.ArrayList ListPressNames()
                {
                    return m_arrStrPressNames;
                }

                public override void RemovePress(string name)
                {
                }

                public override int StorePress(PressInterface.Press press)
                {
                    return 0;
                }

                public override int RenamePress(string strCurrentName, string strNewName)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Implements IProfilingModel with empty behavior: the three profiling items are always
            /// null and their setters discard values, the sync methods do nothing, and the
            /// transaction-based add methods return 0. The members that throw
            /// NotImplementedException fail any test that reaches them.
            /// </summary>
            public class ProfilingModelMock : IProfilingModel
            {
                public ATSIICore.Profiling.ProfilingEnvironmentItem ProfilingEnvironment
                {
                    get { return null; }
                    set { }
                }

                public ATSIICore.Profiling.ProfilingOptionsItem ProfilingOptions
                {
                    get { return null; }
                    set { }
                }

                public ATSIICore.Profiling.ProfilingTargetItem ProfilingTarget
                {
                    get { return null; }
                    set { }
                }

                public void SyncJobWithTargetID(Project project)
                {
                }

                public void SyncJobWithOptions(Project project)
                {
                }

                public void SyncJobWithEnvironment(Project project)
                {
                }

                public ATSIICore.Profiling.ProfilingTargetItem[] GetProfilingTargetsArray()
                {
                    return null;
                }

                public void SaveProfilingItemToDatabase(int iProjectID)
                {
                    throw new NotImplementedException();
                }

                public int GetProfilingTargetID()
                {
                    throw new NotImplementedException();
                }

                public void SaveProfilingItemToDatabase()
                {
                }

                public int AddProfilingOptionsItemToDatabase(SqlTransaction transaction, int iProjectID, ATSIICore.Profiling.ProfilingOptionsItem item)
                {
                    return 0;
                }

                public int AddProfilingEnvironmentItemToDatabase(int nJobId)
                {
                    throw new NotImplementedException();
                }

                public int AddProfilingOptionsItemToDatabase(int iJobId)
                {
                    throw new NotImplementedException();
                }

                public int AddProfilingEnvironmentItemToDatabase(SqlTransaction transaction, int iProjectID, ATSIICore.Profiling.ProfilingEnvironmentItem item)
                {
                    return 0;
                }

                /// <summary>
                /// Both accessors throw NotImplementedException.
                /// </summary>
                public bool HasSavedData
                {
                    get
                    {
                        throw new NotImplementedException();
                    }
                    set
                    {
                        throw new NotImplementedException();
                    }
                }
            }

            /// <summary>
            /// Each call creates a new ProfilingModelMock whatever project is given.
            /// </summary>
            public class ProfilingModelFactoryMock : ProfilingModelFactory
            {
                public override IProfilingModel CreateProfilingModel(Project jt)
                {
                    return new ProfilingModelMock();
                }
            }

            /// <summary>
            /// Subclass used by the create and duplicate tests: it replaces all five factories,
            /// including the profiling one, and answers the name prompt without showing a dialog.
            /// </summary>
            public class ProjectLibraryControllerMock : ProjectLibraryController
            {
                #region Public Members

                /// <summary>
                /// Records whether the name prompt was requested, the answer it returns, and the
                /// name it writes into the form.
                /// </summary>
                public bool m_bGetGoodItemNameInformationCalled;
                public bool m_bGetGoodItemNameInformation;
                public string m_strGetGoodItemNameInformation = "";

                #endregion

                #region ProjectLibraryControllerMock

                /// <summary>
                /// Passes null as the configuration settings, which the base class uses only for
                /// export and import.
                /// </summary>
                public ProjectLibraryControllerMock
                    (
                    ILibraryUserControl userControl,
                    IEditorActionsView actionsView,
                    LibraryModel model,
                    Shower shower,
                    HelpEvent helpEvent,
                    ATS2IniFile ats2INIFile,
                    InstrumentOptions instrumentOptions,
                    PressToolOptionsFromIniFile pressToolOptionsFromINIFile,
                    ICurrentSystemCalSpaceType currentSystemCalSpaceType,
                    IDefaultSystemCalSpaceType defaultSystemCalSpaceType
                    )
                    : base(
                    userControl,
                    actionsView,
                    model,
                    shower,
                    helpEvent,
                    null,
                    ats2INIFile,
                    instrumentOptions,
                    pressToolOptionsFromINIFile,
                    currentSystemCalSpaceType,
                    defaultSystemCalSpaceType
                    )
                {
                    _colorBarDataSourceFactory = new ColorBarDataSourceFactoryMock();
                    _colorDataSourceFactory = new ColorDataSourceFactoryMock();
                    _pressDataSourceFactory = new PressDataSourceFactoryMock();
                    _notesDataSourceFactory = new NotesDataSourceFactoryMock();
                    _profilingModelFactory = new ProfilingModelFactoryMock();
                }

                #endregion

                #region GetGoodItemNameInformation

                /// <summary>
                /// Writes the configured name into the control, records the call and returns the
                /// configured answer, so tests choose between confirm and cancel without a dialog.
                /// </summary>
                protected override bool GetGoodItemNameInformation(INameUserControl nameControl)
                {
                    nameControl.ItemName = m_strGetGoodItemNameInformation;
                    m_bGetGoodItemNameInformationCalled = true;

                    return m_bGetGoodItemNameInformation;
                }

                #endregion
            }

            /// <summary>
            /// Exposes whatever project a test stores in m_project and ignores color bar location
            /// updates.
            /// </summary>
            public class ProjectEditorModelMock : ProjectEditorModel
            {
                #region Public Members

                public Project m_project;

                #endregion

                #region Override Properties

                public override Project Project
                {
                    get { return m_project; }
                }

                #endregion

                #region SetLastColorBarBottomLocation

                public override void SetLastColorBarBottomLocation(string strColorbarBottomLocation)
                {
                }

                #endregion

                #region SetLastColorBarTopLocation

                public override void SetLastColorBarTopLocation(string strColorbarTopLocation)
                {
                }

                #endregion
            }

            /// <summary>
            /// Implements the editor view with auto-properties and events. FireSave and FireCancel
            /// raise SaveAction and CancelAction only when handlers are attached. The list-setting
            /// and color bar methods throw NotImplementedException, and Close does nothing.
            /// </summary>
            public class FrmProjectEditorMock : IEditProjectTemplateView
            {
                #region IEditProjectTemplateView Members

                public event Action CancelAction;

                public void FireCancel()
                {
                    if (CancelAction != null)
                    {
                        CancelAction();
                    }
                }

                public event Action SaveAction;
                public event Action ColorCertFileBrowse;

                public void FireSave()
                {
                    if (SaveAction != null)
                    {
                        SaveAction();
                    }
                }

                public void SetColorCertFileLabel(string colorCertFilePath)
                {
                    throw new NotImplementedException();
                }

                public void SetShower(Shower shower)
                {
                }

                public void SetColorBarDataSourceFactory(ColorBarDataSourceFactory factory)
                {
                    throw new NotImplementedException();
                }

                /// <summary>
                /// OnSaveProjectTemplate sets this to false on failure; TestSaveEventHandlerError
                /// reads it back.
                /// </summary>
                public bool SaveSelected { get; set; }

                public void Close()
                {
                }

                public IntPtr Handle { get; set; }

                public event Action<int> SelectedPressIndexChanged;
                public event Action ChooseTopInks;
                public event Action ChooseTopPaper;
                public event Action ChooseBottomInks;
                public event Action ChooseBottomPaper;

                public string ProjectTemplateName { get; set; }

                public string DensityStatus { get; set; }

                public string IlluminantObserver { get; set; }

                public void SetPressList(System.Collections.Generic.IList<string> presses)
                {
                    throw new NotImplementedException();
                }

                public string SelectedPress { get; set; }

                public int SelectedPressIndex { get; set; }

                public bool XRGALogoVisible { get; set; }
                public bool PantoneLiveLogoVisible { get; set; }

                public bool PerfectingPressOptionsVisible { get; set; }

                public ATSIICore.Jobs.EColorbarLocation TopColorBarLocation { get; set; }

                public ATSIICore.Jobs.EColorbarLocation BottomColorBarLocation { get; set; }

                public void SetAvailableColorBarList(System.Collections.Generic.IList<string> colorBars)
                {
                    throw new NotImplementedException();
                }

                public string SelectedTopColorBar { get; set; }

                public string SelectedBottomColorBar { get; set; }

                public void SetTopColorBarMaxKey(int zoneCount)
                {
                    throw new NotImplementedException();
                }

                public void SetBottomColorBarMaxKey(int zoneCount)
                {
                    throw new NotImplementedException();
                }

                public ATSIICore.WideTolerance.IWideToleranceView TopWideToleranceView { get; }

                public ATSIICore.WideTolerance.IWideToleranceView BottomWideToleranceView { get; }

                #endregion

                #region IProjectTemplateControlView Members

                public ProjectEditorController projectEditorController { get; set; }

                #endregion
            }

            /// <summary>
            /// Overrides validation so tests can observe the call and inject a failure, and makes
            /// SetLastColorBarTopAndBottomLocations a no-op.
            /// </summary>
            public class ProjectEditorControllerMock : ProjectEditorController
            {
                #region Public Members

                public bool m_bValidateDataCalled;
                public ApplicationException m_exValidateData;

                #endregion

                #region Override Methods

                /// <summary>
                /// Records the call and then throws the configured exception, if any; with
                /// m_exValidateData null it returns normally.
                /// </summary>
                public override void ValidateData()
                {
                    m_bValidateDataCalled = true;
                    if (m_exValidateData != null)
                        throw m_exValidateData;
                }

                public override void SetLastColorBarTopAndBottomLocations()
                {
                }

                #endregion
            }

            /// <summary>
            /// Lists three fixed project names, Project1 to Project3; every load, create and
            /// profiling data source call returns null, and store, remove and rename do nothing,
            /// with rename returning 0.
            /// </summary>
            public class ProjectDataSourceMock : ProjectDataSource
            {
                #region Public Members

                public System.Collections.ArrayList m_nameList;

                #endregion

                #region ProjectDataSourceMock

                public ProjectDataSourceMock
                    (IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
                    : base(configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
                {
                    m_nameList = new System.Collections.ArrayList();
                    m_nameList.Add("Project1");
                    m_nameList.Add("Project2");
                    m_nameList.Add("Project3");
                }

                #endregion

                #region CreateJobFromProjectTemplate

                public override ATSIICore.Jobs.Job CreateJobFromProject(string name, string strNewProjectName, ATSIICore.JobLoading.PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
                {
                    return null;
                }

                public override ATSIICore.Jobs.Job CreateJobFromProject(Project project, string strNewProjectName, ATSIICore.JobLoading.PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
                {
                    return null;
                }

                #endregion

                #region RemoveProjectTemplate

                public override void RemoveProject(string name)
                {
                }

                #endregion

                #region LoadProjectTemplate

                public override Project LoadProject(string name)
                {
                    return null;
                }

                #endregion

                #region ListProjectTemplateNames

                /// <summary>
                /// Returns the live list; GetItemNames in ProjectLibraryModelMock passes it
                /// through, so the controller's duplicate and delete prompts read from it.
                /// </summary>
                public override System.Collections.ArrayList ListProjectNames()
                {
                    return m_nameList;
                }

                #endregion

                #region StoreProjectTemplate

                public override void StoreProject(Project jt)
                {
                }

                #endregion

                #region RenameProjectTemplate

                public override int RenameProject(string strCurrentName, string strNewName)
                {
                    return 0;
                }

                #endregion

                protected override ATSIICore.Profiling.IProfilingOptionsDataSource GetProfilingOptionsDataSource()
                {
                    return null;
                }

                protected override ATSIICore.Profiling.IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
                {
                    return null;
                }

                protected override ATSIICore.Profiling.IProfilingTargetDataSource GetProfilingTargetDataSource()
                {
                    return null;
                }
            }

            /// <summary>
            /// Library model whose behavior is set through public fields: selection state, selected
            /// project or exception, names to treat as invalid, and projects to return from a file.
            /// Writes, removals and reloads are only recorded.
            /// </summary>
            public class ProjectLibraryModelMock : ProjectLibraryModel
            {
                #region Public Members

                public ProjectDataSourceMock m_projectDataSource;
                /// <summary>
                /// Names listed here make IsInvalidItemName return true, which drives the overwrite
                /// question in import.
                /// </summary>
                public System.Collections.ArrayList m_invalidNames = new System.Collections.ArrayList();
                public System.Collections.ArrayList m_arrWrittenProjects = new System.Collections.ArrayList();
                /// <summary>
                /// Counts ReloadItemNames calls; the tests expect one from construction, one from
                /// the import loop and one per selection list reload.
                /// </summary>
                public int m_iReloadItemNamesCalled;
                public Project m_projectWriteProject;
                public string m_strWriteProjectFName;
                public System.Collections.ArrayList m_projects = new System.Collections.ArrayList();
                public bool m_bIsItemSelectionListSelected = true;
                public int m_iSelectedIndex;
                public bool m_bRemoveSelectedProject;
                public Exception m_exGetSelectedProject;
                public Project m_selectedProject;
                public string m_strFName;
                public Exception m_getProjectsEx;

                #endregion

                #region ProjectLibraryModelMock

                public ProjectLibraryModelMock(PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, 
                    IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
                {
                    m_projectDataSource = new ProjectDataSourceMock(null, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType);
                }

                #endregion

                #region GetSystemDensityStatus

                /// <summary>
                /// Fixed values that TestCreateHandler expects to find on the newly created
                /// project.
                /// </summary>
                public override EDensityStatus GetSystemDensityStatus()
                {
                    return EDensityStatus.eTypeStatusAT;
                }

                #endregion

                #region GetSystemIlluminantObserver

                public override EIllumObs GetSystemIlluminantObserver()
                {
                    return EIllumObs.eTypeIlluminantCOBserver;
                }

                #endregion

                #region GetItemNames

                public override System.Collections.ArrayList GetItemNames()
                {
                    return m_projectDataSource.ListProjectNames();
                }

                #endregion

                #region ReloadItemNames

                /// <summary>
                /// Only counts calls; the name list itself never changes.
                /// </summary>
                public override void ReloadItemNames()
                {
                    m_iReloadItemNamesCalled++;
                }

                #endregion

                #region IsItemSelectionListSelected

                public override bool IsItemSelectionListSelected
                {
                    get
                    {
                        return m_bIsItemSelectionListSelected;
                    }
                }

                #endregion

                #region IsInvalidItemName

                public override bool IsInvalidItemName(string name)
                {
                    return m_invalidNames.Contains(name);
                }

                #endregion

                #region WriteProject

                /// <summary>
                /// Keeps both the last written project and the full history, so the multi-project
                /// import test can check order and count.
                /// </summary>
                public override void WriteProject(Project project)
                {
                    m_projectWriteProject = project;
                    m_arrWrittenProjects.Add(project);
                }

                /// <summary>
                /// The file overload records the file name and project without adding to
                /// m_arrWrittenProjects, so export tests check m_projectWriteProject and
                /// m_strWriteProjectFName.
                /// </summary>
                public override void WriteProject(Project project, string fName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
                {
                    m_strWriteProjectFName = fName;
                    m_projectWriteProject = project;
                }

                #endregion

                #region ItemListIndex

                public override int ItemListIndex
                {
                    get
                    {
                        return m_iSelectedIndex;
                    }
                    set
                    {
                        m_iSelectedIndex = value;
                    }
                }

                #endregion

                #region RemoveSelectedItem

                public override void RemoveSelectedItem()
                {
                    m_bRemoveSelectedProject = true;
                }

                #endregion

                #region GetSelectedProject

                /// <summary>
                /// Throws the configured exception first, otherwise returns m_selectedProject,
                /// which may be null.
                /// </summary>
                public override Project GetSelectedProject()
                {
                    if (m_exGetSelectedProject != null)
                        throw m_exGetSelectedProject;

                    return m_selectedProject;
                }

                #endregion

                #region GetProjects

                /// <summary>
                /// Throws the configured exception if set; otherwise records the file name and
                /// copies m_projects into a new array, so an empty list yields a zero-length array
                /// that import treats as no templates found.
                /// </summary>
                public override Project[] GetProjects(string fName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
                {
                    if (m_getProjectsEx != null)
                        throw m_getProjectsEx;
                    m_strFName = fName;
                    Project[] projects = new Project[m_projects.Count];
                    for (int i = 0; i < projects.Length; i++)
                    {
                        projects[i] = (Project)m_projects[i];
                    }
                    return projects;
                }

                #endregion
            }

            /// <summary>
            /// Shower that shows nothing: each popup records its inputs and returns a value
            /// configured by the test.
            /// </summary>
            public class ProjectLibraryShowerMock : ProjectLibraryShower
            {
                #region Public Members

                public bool m_bYesNoResult;
                public bool m_bPopupYesNoMessageBoxCalled;
                public Exception m_exPopupErrorMessageBox;
                public bool m_bPopupErrorMessageBoxCalled;
                public string m_message;
                public bool m_bPopupMessageBoxCalled;
                public DialogResult m_bYesNoCancelResult;
                public bool m_bPopupYesNoCancelMessageBoxCalled;
                public bool m_bPopupDialogAndBlockCalled;
                public Form m_poppedUpForm;
                public string m_changeName;
                public string m_exportFName;
                public string m_exportFileFilter;
                public string m_exportDefaultFileName;
                public string m_importFName;
                public string m_importFileFilter;
                public string m_importLibraryType;

                #endregion

                #region ProjectLibraryShowerMock

                /// <summary>
                /// Passes null to the ProjectLibraryShower base constructor.
                /// </summary>
                public ProjectLibraryShowerMock()
                    : base(null)
                {
                }

                #endregion

                #region PopupYesNoMessageBox

                public override bool PopupYesNoMessageBox(string message, string title)
                {
                    m_bPopupYesNoMessageBoxCalled = true;
                    return m_bYesNoResult;
                }

                #endregion

                #region PopupErrorMessageBox (Exception parameter)

                /// <summary>
                /// Stores the exception, so tests can compare it by reference with the one they
                /// injected.
                /// </summary>
                public override void PopupErrorMessageBox(Exception ex)
                {
                    m_exPopupErrorMessageBox = ex;
                }

                #endregion

                #region PopupErrorMessageBox (strErrorText, strErrorDetail parameters)

                /// <summary>
                /// The two-string overload only sets a flag, so the import tests can tell that an
                /// error was shown but not what it said.
                /// </summary>
                public override void PopupErrorMessageBox(string strErrorText, string strErrorDetail)
                {
                    m_bPopupErrorMessageBoxCalled = true;
                }

                #endregion

                #region PopupMessageBox

                public override void PopupMessageBox(string message)
                {
                    m_bPopupMessageBoxCalled = true;
                    m_message = message;
                }

                #endregion

                #region PopupYesNoCancelMessageBox

                /// <summary>
                /// Returns m_bYesNoCancelResult, whose default value is DialogResult.None; a
                /// conflicting name is then neither overwritten nor renamed.
                /// </summary>
                public override DialogResult PopupYesNoCancelMessageBox(string message, string title)
                {
                    m_bPopupYesNoCancelMessageBoxCalled = true;
                    return m_bYesNoCancelResult;
                }

                #endregion

                #region PopupDialogAndBlock

                /// <summary>
                /// Returns OK without showing anything. FrmEditName forms get m_changeName as their
                /// item name first; every form is recorded so tests can check that the controller
                /// popped up its own editor form.
                /// </summary>
                public override DialogResult PopupDialogAndBlock(Form form)
                {
                    if (form is FrmEditName)
                        ((FrmEditName)form).ItemName = m_changeName;
                    m_bPopupDialogAndBlockCalled = true;
                    m_poppedUpForm = form;
                    return DialogResult.OK;
                }

                #endregion

                #region PopupExportFileDialogWithDefaultFileName

                /// <summary>
                /// Records the filter and default name and returns m_exportFName; leaving it null
                /// reproduces a dismissed dialog.
                /// </summary>
                public override string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
                {
                    m_exportFileFilter = fileFilter;
                    m_exportDefaultFileName = strDefaultFileName;
                    return m_exportFName;
                }

                #endregion

                #region PopupImportFileDialog

                /// <summary>
                /// Records the filter and library type and returns m_importFName; null means the
                /// dialog was dismissed.
                /// </summary>
                public override string PopupImportFileDialog(string fileFilter, string libraryType)
                {
                    m_importFileFilter = fileFilter;
                    m_importLibraryType = libraryType;
                    return m_importFName;
                }

                #endregion
            }

            /// <summary>
            /// Records the list passed to ReloadSelectionList and ignores the index, so tests
            /// detect a reload by setting the field to null beforehand and checking it is non-null
            /// afterwards.
            /// </summary>
            public class LibraryUserControlMock : LibraryUserControl
            {
                #region Public Members

                public System.Collections.ArrayList m_arrayListSelectionList;

                #endregion

                #region Override Methods

                public override void ReloadSelectionList(System.Collections.ArrayList list, int iIndexToSelect)
                {
                    m_arrayListSelectionList = list;
                }

                #endregion
            }

            /// <summary>
            /// Empty subclass used only to satisfy the constructor.
            /// </summary>
            public class HelpEventMock : HelpEvent
            {
                #region HelpEventMock

                public HelpEventMock()
                {
                }

                #endregion
            }

            #endregion

            #region TestConstructor

            /// <summary>
            /// Checks that the base keeps the injected collaborators, that construction loads the
            /// three names from ProjectDataSourceMock, that no editor exists yet, and that all
            /// actions start enabled after exactly one ReloadItemNames call.
            /// </summary>
            [Test]
            public void TestConstructor()
            {
                Assert.AreSame(m_model, m_controller.m_model);
                Assert.AreSame(m_showerMock, m_controller.m_shower);
                Assert.AreSame(m_libraryUserControl, m_controller.m_userControl);

                Assert.AreEqual(3, m_libraryUserControl.m_arrayListSelectionList.Count);
                Assert.AreEqual("Project1", m_libraryUserControl.m_arrayListSelectionList[0]);
                Assert.AreEqual("Project2", m_libraryUserControl.m_arrayListSelectionList[1]);
                Assert.AreEqual("Project3", m_libraryUserControl.m_arrayListSelectionList[2]);

                Assert.IsNull(m_controller._frmProjectEditor);
                Assert.IsNull(m_controller._projectEditorController);
                Assert.IsNull(m_controller._projectEditorModel);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);

                Assert.AreEqual(1, m_model.m_iReloadItemNamesCalled);
            }

            #endregion

            #region TestDeleteUserSaysYes

            /// <summary>
            /// Selecting index 1 makes the question name Project2. After a yes, removal must be
            /// recorded and all actions refreshed to enabled.
            /// </summary>
            [Test]
            public void TestDeleteUserSaysYes()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = true;
                m_controller.DeleteEventHandler();

                Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                Assert.IsTrue(m_model.m_bRemoveSelectedProject);
                // m_exGetSelectedProject is never set in this test, so both sides are null and the
                // assertion holds only if no exception was reported.
                Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestDeleteUserSaysNo

            /// <summary>
            /// A no answer still asks the question but must not remove anything.
            /// </summary>
            [Test]
            public void TestDeleteUserSaysNo()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = false;
                m_controller.DeleteEventHandler();

                Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                Assert.IsFalse(m_model.m_bRemoveSelectedProject);
            }

            #endregion

            #region TestDeleteNoItemSelected

            /// <summary>
            /// With nothing selected, neither the question nor the removal may happen.
            /// </summary>
            [Test]
            public void TestDeleteNoItemSelected()
            {
                m_model.m_bIsItemSelectionListSelected = false;
                m_controller.DeleteEventHandler();
                Assert.IsFalse(m_model.m_bRemoveSelectedProject);
                Assert.IsFalse(m_showerMock.m_bPopupYesNoMessageBoxCalled);
            }

            #endregion

            #region TestCancelEventHandler

            /// <summary>
            /// Only checks that the cancel handler runs without throwing when a form is set.
            /// </summary>
            [Test]
            public void TestCancelEventHandler()
            {
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller._frmProjectEditor = frmProjectEditor;
                m_controller.OnCancelEditProjectTemplate();
            }

            #endregion
            #region TestSaveEventHandler

            /// <summary>
            /// Sets the three editor fields directly instead of opening a dialog, then expects
            /// validation to run and the editor model's project to be the one written to the
            /// library.
            /// </summary>
            [Test]
            public void TestSaveEventHandler()
            {
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller._frmProjectEditor = frmProjectEditor;
                ProjectEditorControllerMock projectEditorController = new ProjectEditorControllerMock();
                m_controller._projectEditorController = projectEditorController;
                ProjectEditorModelMock projectEditorModel = new ProjectEditorModelMock();
                Project project = new Project(false);
                projectEditorModel.m_project = project;
                m_controller._projectEditorModel = projectEditorModel;

                m_controller.OnSaveProjectTemplate();

                Assert.IsTrue(projectEditorController.m_bValidateDataCalled);
                Assert.AreSame(m_model.m_projectWriteProject, projectEditorModel.m_project);
            }

            #endregion

            #region TestSaveEventHandlerError

            /// <summary>
            /// Validation throws, so the test expects no write, the same exception object in the
            /// error box, and SaveSelected false on the form.
            /// </summary>
            [Test]
            public void TestSaveEventHandlerError()
            {
                FrmProjectEditorMock frmProjectEditor = new FrmProjectEditorMock();
                m_controller._frmProjectEditor = frmProjectEditor;
                ProjectEditorControllerMock projectEditorController = new ProjectEditorControllerMock();
                projectEditorController.m_exValidateData = new ApplicationException("gotcha");
                m_controller._projectEditorController = projectEditorController;
                ProjectEditorModelMock projectEditorModel = new ProjectEditorModelMock();
                Project project = new Project(false);
                projectEditorModel.m_project = project;
                m_controller._projectEditorModel = projectEditorModel;

                m_controller.OnSaveProjectTemplate();

                Assert.IsTrue(projectEditorController.m_bValidateDataCalled);
                Assert.IsNull(m_model.m_projectWriteProject);
                Assert.AreSame(projectEditorController.m_exValidateData, m_showerMock.m_exPopupErrorMessageBox);
                Assert.IsFalse(frmProjectEditor.SaveSelected);
            }

            #endregion

            #region TestShowDialogProjectEditor

            /// <summary>
            /// Starts with every action disabled and no list, then expects the editor fields to be
            /// built around the given project, the editor form to be the one popped up, the list
            /// reloaded and all actions enabled again.
            /// </summary>
            [Test]
            public void TestShowDialogProjectEditor()
            {
                Project project = new Project(false);

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ShowDialogProjectEditor(project, true);

                Assert.IsNotNull(m_controller._frmProjectEditor);
                Assert.IsNotNull(m_controller._projectEditorController);
                Assert.IsNotNull(m_controller._projectEditorModel);
                Assert.AreSame(project, m_controller._projectEditorModel.Project);

                Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                Assert.AreSame(m_controller._frmProjectEditor, m_showerMock.m_poppedUpForm);

                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestEditHandler

            /// <summary>
            /// Same expectations as TestShowDialogProjectEditor, reached through the edit handler
            /// with a selected project.
            /// </summary>
            [Test]
            public void TestEditHandler()
            {
                Project project = new Project(false);
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_selectedProject = project;

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.EditEventHandler();

                Assert.IsNotNull(m_controller._frmProjectEditor);
                Assert.IsNotNull(m_controller._projectEditorController);
                Assert.IsNotNull(m_controller._projectEditorModel);
                Assert.AreSame(project, m_controller._projectEditorModel.Project);

                Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                Assert.AreSame(m_controller._frmProjectEditor, m_showerMock.m_poppedUpForm);

                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestEditHandlerNoItemSelected

            /// <summary>
            /// With nothing selected nothing happens at all: no dialog, and the disabled actions
            /// stay disabled because no refresh runs.
            /// </summary>
            [Test]
            public void TestEditHandlerNoItemSelected()
            {
                m_model.m_bIsItemSelectionListSelected = false;

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_controller.EditEventHandler();

                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);

                Assert.IsFalse(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsFalse(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestEditHandlerBadItem

            /// <summary>
            /// Loading fails, so the exception must be shown, no dialog opened, and the list
            /// reloaded with actions enabled.
            /// </summary>
            [Test]
            public void TestEditHandlerBadItem()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                m_model.m_exGetSelectedProject = new Exception("gotcha");

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_controller.EditEventHandler();

                Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);
                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestCreateHandler

            /// <summary>
            /// Uses ProjectLibraryControllerMock so the name prompt returns GoodName without a
            /// dialog; the new project must carry that name, the model's fixed density status and
            /// illuminant observer, and the CMYK calibration space set just before.
            /// </summary>
            [Test]
            public void TestCreateHandler()
            {
                _currentSystemCalSpaceTypeMock.CurrentCalSpaceValue = ECalSpaceType.eCalSpaceTypeCMYK;

                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                controllerMock.m_bGetGoodItemNameInformation = true;
                controllerMock.CreateEventHandler();

                Assert.IsNotNull(controllerMock._frmProjectEditor);
                Assert.IsNotNull(controllerMock._projectEditorController);
                Assert.IsNotNull(controllerMock._projectEditorModel);
                Assert.AreSame("GoodName", controllerMock._projectEditorModel.Project.StrName);
                Assert.AreEqual(EIllumObs.eTypeIlluminantCOBserver, controllerMock._projectEditorModel.Project.EIllObs);
                Assert.AreEqual(EDensityStatus.eTypeStatusAT, controllerMock._projectEditorModel.Project.EDensityStatus);

                Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
                Assert.AreSame(controllerMock._frmProjectEditor, m_showerMock.m_poppedUpForm);

                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);

                Assert.AreEqual(ECalSpaceType.eCalSpaceTypeCMYK, controllerMock._projectEditorModel.Project.CalSpaceType);
            }

            #endregion

            #region TestCreateHandlerFormerXRSetting

            /// <summary>
            /// Same flow with eCalSpaceTypeCMYK2, checking only that the current calibration space
            /// is copied unchanged.
            /// </summary>
            [Test]
            public void TestCreateHandlerFormerXRSetting()
            {
                _currentSystemCalSpaceTypeMock.CurrentCalSpaceValue = ECalSpaceType.eCalSpaceTypeCMYK2;

                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                controllerMock.m_bGetGoodItemNameInformation = true;
                controllerMock.CreateEventHandler();

                Assert.AreEqual(ECalSpaceType.eCalSpaceTypeCMYK2, controllerMock._projectEditorModel.Project.CalSpaceType);
            }

            #endregion

            #region TestCreateHandlerFormerGTSetting

            /// <summary>
            /// Same flow with eCalSpaceTypeGrayTint.
            /// </summary>
            [Test]
            public void TestCreateHandlerFormerGTSetting()
            {
                _currentSystemCalSpaceTypeMock.CurrentCalSpaceValue = ECalSpaceType.eCalSpaceTypeGrayTint;

                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                controllerMock.m_bGetGoodItemNameInformation = true;
                controllerMock.CreateEventHandler();

                Assert.AreEqual(ECalSpaceType.eCalSpaceTypeGrayTint, controllerMock._projectEditorModel.Project.CalSpaceType);
            }

            #endregion
            
            #region TestCreateHandlerCancel

            /// <summary>
            /// The name prompt returns false, so it must be called but no editor may open and the
            /// disabled actions must stay disabled.
            /// </summary>
            [Test]
            public void TestCreateHandlerCancel()
            {
                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                m_model.m_bIsItemSelectionListSelected = false;
                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                controllerMock.m_bGetGoodItemNameInformation = false;
                controllerMock.CreateEventHandler();

                Assert.IsTrue(controllerMock.m_bGetGoodItemNameInformationCalled);
                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);

                Assert.IsFalse(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsFalse(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestDuplicateEventHandler

            /// <summary>
            /// After confirming GoodName, the selected project object itself must carry the new
            /// name and the editor must open.
            /// </summary>
            [Test]
            public void TestDuplicateEventHandler()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";
                controllerMock.m_bGetGoodItemNameInformation = true;

                Project project = new Project(false);
                m_model.m_selectedProject = project;

                controllerMock.DuplicateEventHandler();

                Assert.IsTrue(controllerMock.m_bGetGoodItemNameInformationCalled);
                Assert.AreEqual("GoodName", project.StrName);
                Assert.IsTrue(m_showerMock.m_bPopupDialogAndBlockCalled);
            }

            #endregion

            #region TestDuplicateEventHandlerNotSelected

            /// <summary>
            /// The prompt is answered false, so the editor must not open even though an item is
            /// selected.
            /// </summary>
            [Test]
            public void TestDuplicateEventHandlerNotSelected()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";
                controllerMock.m_bGetGoodItemNameInformation = false;

                controllerMock.DuplicateEventHandler();

                Assert.IsTrue(controllerMock.m_bGetGoodItemNameInformationCalled);
                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
            }

            #endregion

            #region TestDuplicateEventHandlerBadProject

            /// <summary>
            /// Loading fails after a confirmed name, so the exception must be shown and no editor
            /// opened.
            /// </summary>
            [Test]
            public void TestDuplicateEventHandlerBadProject()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";
                controllerMock.m_bGetGoodItemNameInformation = true;

                m_model.m_exGetSelectedProject = new Exception("gotcha");

                controllerMock.DuplicateEventHandler();

                Assert.IsTrue(controllerMock.m_bGetGoodItemNameInformationCalled);
                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
                Assert.AreSame(m_model.m_exGetSelectedProject, m_showerMock.m_exPopupErrorMessageBox);
            }

            #endregion

            #region TestDuplicateEventHandlerCancelName

            /// <summary>
            /// Cancelling the name prompt must stop the duplicate before any editor opens.
            /// </summary>
            [Test]
            public void TestDuplicateEventHandlerCancelName()
            {
                m_model.m_bIsItemSelectionListSelected = true;
                ProjectLibraryControllerMock controllerMock = new ProjectLibraryControllerMock
                    (
                    m_libraryUserControl,
                    _actionsViewMock,
                    m_model,
                    m_showerMock,
                    m_helpEventMock,
                    m_ats2IniFile,
                    m_instrumentOptions,
                    m_pressToolOptions,
                    _currentSystemCalSpaceTypeMock,
                    _defaultSystemCalSpaceTypeMock
                    );

                controllerMock.m_strGetGoodItemNameInformation = "GoodName";
                controllerMock.m_bGetGoodItemNameInformation = false;

                controllerMock.DuplicateEventHandler();

                Assert.IsTrue(controllerMock.m_bGetGoodItemNameInformationCalled);
                Assert.IsFalse(m_showerMock.m_bPopupDialogAndBlockCalled);
            }

            #endregion

            #region TestExportEventHandler

            /// <summary>
            /// Export with a chosen file name: the dialog must receive the export filter and the
            /// project name, the model must record the project and file name, and the list must be
            /// reloaded with all actions enabled.
            /// </summary>
            [Test]
            public void TestExportEventHandler()
            {
                m_showerMock.m_exportFName = "bogusFileName";
                m_model.m_bIsItemSelectionListSelected = true;
                Project project = new Project(false);
                project.StrName = "My Project";
                m_model.m_selectedProject = project;
                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ExportEventHandler();
                Assert.AreEqual(m_model.GetFileFilterString(false), m_showerMock.m_exportFileFilter);
                Assert.AreEqual("My Project", m_showerMock.m_exportDefaultFileName);
                Assert.AreSame(project, m_model.m_projectWriteProject);
                Assert.AreEqual("bogusFileName", m_model.m_strWriteProjectFName);
                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsTrue(_actionsViewMock.EditEnabled);
                Assert.IsTrue(_actionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_actionsViewMock.DeleteEnabled);
                Assert.IsTrue(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsTrue(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestExportEventHandlerNullFileName

            /// <summary>
            /// A null file name means the dialog was dismissed: nothing is written, the list stays
            /// null and the disabled actions stay disabled.
            /// </summary>
            [Test]
            public void TestExportEventHandlerNullFileName()
            {
                m_showerMock.m_exportFName = null;
                m_model.m_bIsItemSelectionListSelected = true;
                Project project = new Project(false);
                project.StrName = "My Project";
                m_model.m_selectedProject = project;

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ExportEventHandler();
                Assert.AreEqual(m_model.GetFileFilterString(false), m_showerMock.m_exportFileFilter);
                Assert.AreEqual("My Project", m_showerMock.m_exportDefaultFileName);
                Assert.IsNull(m_model.m_projectWriteProject);
                Assert.IsNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsFalse(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsFalse(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestExportEventHandlerNoProjectSelected

            /// <summary>
            /// With nothing selected the dialog is never reached, so nothing is written or
            /// reloaded.
            /// </summary>
            [Test]
            public void TestExportEventHandlerNoProjectSelected()
            {
                m_showerMock.m_exportFName = null;
                m_model.m_bIsItemSelectionListSelected = false;

                _actionsViewMock.CreateEnabled = false;
                _actionsViewMock.EditEnabled = false;
                _actionsViewMock.DuplicateEnabled = false;
                _actionsViewMock.DeleteEnabled = false;
                _actionsViewMock.ExportEnabled = false;
                _actionsViewMock.ImportEnabled = false;
                _actionsViewMock.RenameEnabled = false;

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ExportEventHandler();
                Assert.IsNull(m_model.m_projectWriteProject);
                Assert.IsNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsFalse(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsFalse(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestImportEventHandlerOneProject

            /// <summary>
            /// One project in the file with a free name must be written as is without any overwrite
            /// question.
            /// </summary>
            [Test]
            public void TestImportEventHandlerOneProject()
            {
                m_model.m_bIsItemSelectionListSelected = false;
                Project project = new Project(false);
                project.StrName = "validName";
                Project project2 = new Project(false);
                project2.StrName = "anotherValidName";
                m_model.m_projects.Add(project);
                m_showerMock.m_importFName = "goodFileName";

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ImportEventHandler();
                // Three ReloadItemNames calls: one from construction, one before the loop and one
                // from the reload after it.
                Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                Assert.AreEqual("goodFileName", m_model.m_strFName);
                Assert.AreEqual(1, m_model.m_arrWrittenProjects.Count);
                Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                Assert.AreEqual("validName", ((Project)m_model.m_arrWrittenProjects[0]).StrName);

                Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);

                Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                // With nothing selected after import, only Create and Import are expected to be
                // enabled.
                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestImportEventHandlerThreeProjects

            /// <summary>
            /// Three projects with free names must be written in file order, each keeping its own
            /// name.
            /// </summary>
            [Test]
            public void TestImportEventHandlerThreeProjects()
            {
                m_model.m_bIsItemSelectionListSelected = false;
                Project project = new Project(false);
                project.StrName = "validName1";
                Project project2 = new Project(false);
                project2.StrName = "validName2";
                Project project3 = new Project(false);
                project3.StrName = "validName3";
                m_model.m_projects.Add(project);
                m_model.m_projects.Add(project2);
                m_model.m_projects.Add(project3);
                m_showerMock.m_importFName = "goodFileName";

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ImportEventHandler();
                Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                Assert.AreEqual("goodFileName", m_model.m_strFName);
                Assert.AreEqual(3, m_model.m_arrWrittenProjects.Count);
                Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                Assert.AreEqual("validName1", ((Project)m_model.m_arrWrittenProjects[0]).StrName);
                Assert.AreSame(project2, m_model.m_arrWrittenProjects[1]);
                Assert.AreEqual("validName2", ((Project)m_model.m_arrWrittenProjects[1]).StrName);
                Assert.AreSame(project3, m_model.m_arrWrittenProjects[2]);
                Assert.AreEqual("validName3", ((Project)m_model.m_arrWrittenProjects[2]).StrName);

                Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);

                Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestImportEventHandlerNoProjectsInFile

            /// <summary>
            /// m_projects is empty, so GetProjects returns a zero-length array and the handler
            /// reports no templates found through the two-string error box.
            /// </summary>
            [Test]
            public void TestImportEventHandlerNoProjectsInFile()
            {
                m_model.m_bIsItemSelectionListSelected = false;
                m_model.m_exGetSelectedProject = new Exception("gotcha");
                m_showerMock.m_importFName = "badfilename";

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ImportEventHandler();
                // Two calls, because the empty-file exception is thrown before the loop's
                // ReloadItemNames; only the constructor and the reload after the inner catch
                // count.
                Assert.AreEqual(2, m_model.m_iReloadItemNamesCalled);
                Assert.IsNull(m_model.m_projectWriteProject);
                Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);

                Assert.IsFalse(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                Assert.IsTrue(m_showerMock.m_bPopupErrorMessageBoxCalled);

                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion

            #region TestImportEventHandlerOverwriteExisting

            /// <summary>
            /// The imported name is in m_invalidNames and the user answers Yes, so the question
            /// must be asked and the project written once under its original name.
            /// </summary>
            [Test]
            public void TestImportEventHandlerOverwriteExisting()
            {
                m_showerMock.m_bYesNoCancelResult = DialogResult.Yes;
                m_model.m_bIsItemSelectionListSelected = false;
                m_model.m_invalidNames.Add("InvalidName");
                Project project = new Project(false);
                project.StrName = "InvalidName";
                m_model.m_projects.Add(project);
                m_showerMock.m_importFName = "goodFileName";

                m_libraryUserControl.m_arrayListSelectionList = null;

                m_controller.ImportEventHandler();
                Assert.AreEqual(3, m_model.m_iReloadItemNamesCalled);
                Assert.AreEqual("goodFileName", m_model.m_strFName);
                Assert.AreEqual(1, m_model.m_arrWrittenProjects.Count);
                Assert.AreSame(project, m_model.m_arrWrittenProjects[0]);
                Assert.AreEqual("InvalidName", ((Project)m_model.m_arrWrittenProjects[0]).StrName);

                Assert.AreEqual(m_model.GetFileFilterString(true), m_showerMock.m_importFileFilter);
                Assert.AreEqual(m_model.GetLibraryType(), m_showerMock.m_importLibraryType);

                Assert.IsFalse(m_showerMock.m_bPopupMessageBoxCalled);
                Assert.IsTrue(m_showerMock.m_bPopupYesNoCancelMessageBoxCalled);
                Assert.IsNotNull(m_libraryUserControl.m_arrayListSelectionList);

                Assert.IsTrue(_actionsViewMock.CreateEnabled);
                Assert.IsFalse(_actionsViewMock.EditEnabled);
                Assert.IsFalse(_actionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_actionsViewMock.DeleteEnabled);
                Assert.IsFalse(_actionsViewMock.ExportEnabled);
                Assert.IsTrue(_actionsViewMock.ImportEnabled);
                Assert.IsFalse(_actionsViewMock.RenameEnabled);
            }

            #endregion
        }

        #endregion
    }
}
