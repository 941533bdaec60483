using System.IO;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Editors;
using ATSIICore.Profiling;
using ATSIICore.Util;
using JobData;
using LibraryUI;
using NUnit.Framework;
using ProjectLibrary;
using XRite.Help.UI;
using XRite.UI.TigerStudio.Dialogs;
using XRite.Utility.Application;
using XRite.Utility.IniFile;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// Runs the template library as the program joins it (real model, stores, views and
    /// controller) on a copy of the data folder, with a scripted shower in place of the dialogs.
    /// </summary>
    public abstract class LibraryTestFixture
    {
        /// <summary>The seed templates of the data folder.</summary>
        protected const string COATED = "Sheetfed Coated CMYK";
        protected const string PERFECTOR = "Super Perfector Coated 5/5";
        protected const string UNCOATED = "Sheetfed Uncoated CMYK";

        protected ConfigurationSettings m_configurationSettings;
        protected TestingINIFileFactory m_iniFileFactory;
        protected ATS2IniFile m_ats2IniFile;
        protected ScriptedShower m_shower;
        protected LibraryUserControl m_userControl;
        protected EditorActionsView m_actionsView;

        [SetUp]
        public void SetUpLibrary()
        {
            string dataFolder = Path.Combine(Path.GetTempPath(), "JobTypeLibraryTests", TestContext.CurrentContext.Test.ID);
            CopyFolder(new ConfigurationSettings().DataFolder, dataFolder);
            m_configurationSettings = new ConfigurationSettings(dataFolder);
            m_iniFileFactory = new TestingINIFileFactory();
            m_ats2IniFile = new ATS2IniFile(m_iniFileFactory);
            ApplicationOptions.ApplicationType = EApplicationType.JobTypeEditor;
            StartLibrary();
        }

        [TearDown]
        public void TearDownLibrary()
        {
            ApplicationOptions.ApplicationType = EApplicationType.JobTypeEditor;
            Directory.Delete(m_configurationSettings.DataFolder, true);
        }

        /// <summary>
        /// Builds the library window's model, views and controller, as Program.Main does.
        /// </summary>
        protected void StartLibrary()
        {
            PressToolOptionsFromIniFile pressToolOptions = new PressToolOptionsFromIniFile(m_iniFileFactory);
            IDefaultSystemCalSpaceType defaultSystemCalSpaceType = new DefaultSystemCalSpaceType(m_ats2IniFile);
            ProjectLibraryModel model = new ProjectLibraryModel(new ProjectDataSourceFactory(), ProfilingTargets, m_configurationSettings,
                pressToolOptions, m_ats2IniFile, new ColorDataSourceFactory(), defaultSystemCalSpaceType);
            m_shower = new ScriptedShower();
            m_userControl = new LibraryUserControl();
            m_actionsView = new EditorActionsView(EEditorType.eProjectTemplate);
            new ProjectLibraryController(m_userControl, m_actionsView, model, m_shower, new HelpEvent(null, "JTE_Library.htm"), m_configurationSettings,
                m_ats2IniFile, new InstrumentOptions(m_iniFileFactory), pressToolOptions, new CurrentSystemCalSpaceType(m_ats2IniFile), defaultSystemCalSpaceType);
        }

        /// <summary>The library's template file, read directly.</summary>
        protected XMLProjectDataSource LibraryFile
        {
            get { return FileOfTemplates(m_configurationSettings.GetDataFilePath(ProjectDataSourceFactory.TEMPLATE_LIBRARY_FILE)); }
        }

        protected XMLProfilingTargetDataSource ProfilingTargets
        {
            get { return new XMLProfilingTargetDataSource(m_configurationSettings.GetDataFilePath(XMLProfilingTargetDataSource.FILE_NAME)); }
        }

        /// <summary>A .jtl file of templates, read and written directly.</summary>
        protected XMLProjectDataSource FileOfTemplates(string path)
        {
            return new XMLProjectDataSource(path, ProfilingTargets, m_configurationSettings, new PressToolOptionsFromIniFile(m_iniFileFactory), m_ats2IniFile, new DefaultSystemCalSpaceType(m_ats2IniFile));
        }

        /// <summary>The names the library window lists.</summary>
        protected System.Collections.Generic.List<string> ListedNames
        {
            get { return UserActions.ItemNames(m_userControl, "_lstBoxItems"); }
        }

        /// <summary>Selects the template in the list and clicks the action's button.</summary>
        protected void Act(EEditorAction action, string templateName = null)
        {
            if (templateName != null)
            {
                UserActions.ClickItem(m_userControl, "_lstBoxItems", templateName);
            }
            UserActions.Click(m_actionsView, "_btn" + action);
        }

        /// <summary>The user types the name into the name prompt and clicks OK.</summary>
        protected static void EnterName(System.Windows.Forms.Form form, string name)
        {
            ((FrmEditName)form).ItemName = name;
            form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
        }
    }
}
