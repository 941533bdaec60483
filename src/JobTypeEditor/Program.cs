using System;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Editors;
using ATSIICore.Help;
using ATSIICore.Profiling;
using ATSIICore.Util;
using JobData;
using LibraryUI;
using ProjectLibrary;
using XRite.Help.UI;
using XRite.UI.TigerStudio;
using XRite.Utility.IniFile;

namespace JobTypeEditor
{
    /// <summary>
    /// The start of the program: the library window of the project templates.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads the configuration and the settings, builds the library window with its model and
        /// controller, and runs it.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Enabled before any form or control is created, since visual styles only apply to
            // windows made afterwards.
            Application.EnableVisualStyles();

            ConfigurationSettings configurationSettings = new ConfigurationSettings();
            // Set before the model and controller are built, because the library's behaviour
            // depends on this static option: the tests show Duplicate being refused in zone
            // control.
            ApplicationOptions.ApplicationType = configurationSettings.ApplicationType;
            // One factory for the settings file is shared by every INI reader below, so they all
            // use the same file.
            IINIFileFactory iniFileFactory = new INIFileFactory(configurationSettings.GetDataFilePath(ConfigurationSettings.SETTINGS_FILE_NAME));
            ATS2IniFile ats2INIFile = new ATS2IniFile(iniFileFactory);
            PressToolOptionsFromIniFile pressToolOptions = new PressToolOptionsFromIniFile(iniFileFactory);
            // The same default calibration space instance goes to both the model and the
            // controller.
            IDefaultSystemCalSpaceType defaultSystemCalSpaceType = new DefaultSystemCalSpaceType(ats2INIFile);

            ProjectLibraryModel model = new ProjectLibraryModel(
                new ProjectDataSourceFactory(),
                new XMLProfilingTargetDataSource(configurationSettings.GetDataFilePath(XMLProfilingTargetDataSource.FILE_NAME)),
                configurationSettings, pressToolOptions, ats2INIFile, new ColorDataSourceFactory(), defaultSystemCalSpaceType);

            FrmTemplate window = new FrmTemplate { TitleText = "Project Templates", Size = new Size(700, 600), HelpVisible = false, InfoVisible = false };
            LibraryUserControl userControl = new LibraryUserControl { Location = new Point(24, 84), Size = new Size(430, 490) };
            // The actions view starts at x 484, 30 pixels to the right of the list, which spans 24
            // to 454.
            EditorActionsView actionsView = new EditorActionsView(EEditorType.eProjectTemplate) { Location = new Point(484, 84) };
            window.Controls.Add(userControl);
            window.Controls.Add(actionsView);
            HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(typeof(Program), window, "JTE_Library.htm");

            new ProjectLibraryController(userControl, actionsView, model, new ProjectLibraryShower(window), helpEvent, configurationSettings,
                ats2INIFile, new InstrumentOptions(iniFileFactory), pressToolOptions, new CurrentSystemCalSpaceType(ats2INIFile), defaultSystemCalSpaceType);

            // Called after both controls are added, so they are part of the form it adjusts.
            window.AdjustFormToUsersResolution();
            Application.Run(window);
        }
    }
}
