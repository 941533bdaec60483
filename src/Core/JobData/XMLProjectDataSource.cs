/*
 * Keeps project templates as elements of one XML file and converts each Project to an element and
 * back. WriteProject and ReadProject mirror each other: the element names, enum names, invariant
 * number format and ink slot attribute written by one are the ones the other reads, so a change to
 * one needs the same change in the other. StoreProject settles the template's id against the ids
 * already in the file before writing it. LoadProject and CreateJobFromProject both fill a Project
 * through ReadProject, the latter after writing and reading back to copy the template. Profiling
 * items are written as names and turned back into ids on reading.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ATSIICore;
using ATSIICore.JobLoading;
using ATSIICore.Jobs;
using ATSIICore.Measurement;
using ATSIICore.Profiling;
using ATSIICore.Util;
using GenericGUI;
using XRite.Utility;
using XRite.ColorEnumerations;
using XRite.Utility.Application;

namespace JobData
{
    /// <summary>
    /// Project templates in a .jtl file: one XML file holding any number of templates. The
    /// library keeps its templates in such a file in the data folder, and export and import use
    /// the same format. Profiling items are written by name, so a file means the same on another
    /// system; a template without a calibration space gets the system's default.
    /// </summary>
    public class XMLProjectDataSource : ProjectDataSource
    {
        /// <summary>
        /// What StoreProject does when the file already holds a template of the same name.
        /// </summary>
        public enum EFileExistsMode
        {
            /// <summary>Ask the user whether to replace it.</summary>
            yesNo
        }

        #region Element names

        /// <summary>
        /// These names are shared by the writer and the reader, so renaming one makes existing
        /// files unreadable.
        /// </summary>
        private const string NAME = "Name";
        private const string LIBRARY = "Library";
        private const string ID = "Id";
        private const string FRONT = "Front";
        private const string BACK = "Back";

        #endregion

        private readonly string _strFileName;
        private readonly NamedElementFile _file;
        private readonly IProfilingTargetDataSource _profilingTargetDataSource;
        private readonly string _strDataFolder;

        public XMLProjectDataSource(string strFileName, IProfilingTargetDataSource profilingTargetDataSource, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolOptions, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
            : base(configurationSettings, pressToolOptions, ats2INIFile, defaultSystemCalSpaceType)
        {
            _strFileName = strFileName;
            // The item element name here is the same name WriteProject gives each template
            // element.
            _file = new NamedElementFile(strFileName, "ProjectTemplates", "ProjectTemplate", "project template");
            _profilingTargetDataSource = profilingTargetDataSource;
            // With no settings given, a fresh ConfigurationSettings supplies the data folder that
            // the profiling options and environment stores are read from.
            _strDataFolder = (configurationSettings ?? new ConfigurationSettings()).DataFolder;
        }

        #region ProjectDataSource Members

        public override ArrayList ListProjectNames()
        {
            return _file.ListNames();
        }

        public override Project LoadProject(string name)
        {
            // A fresh library template is filled in place. Ink slots and notes the file leaves out
            // stay null, and ColorCertFilename is never read, so it stays null.
            Project project = new Project(false);
            ReadProject(_file.Get(_file.Load(), name), project);
            return project;
        }

        public override void StoreProject(Project jt)
        {
            // A template replacing one of the same name keeps that one's id; a new one gets a free id.
            XDocument document = _file.Load();
            XElement existing = _file.Find(document, jt.StrName);
            // Ids of every template in the file, read before writing so a new template can be
            // given one that isn't taken.
            int[] ids = _file.Items(document).Select(e => (int)e.Attribute(ID)).ToArray();
            if (existing != null)
            {
                // A same-named template's id wins over the id the template brings, so the
                // replacement keeps its place's id.
                jt.iProjectID = (int)existing.Attribute(ID);
            }
            else if (jt.iProjectID <= 0 || ids.Contains(jt.iProjectID))
            {
                // Example: the file holds ids 1, 4 and 7. A new template with id 0 or 4 gets 8,
                // one with id 9 keeps 9, and in an empty file it gets 1.
                jt.iProjectID = ids.Length == 0 ? 1 : ids.Max() + 1;
            }
            // Written only after the id is settled, so the element carries the final id.
            _file.Store(document, WriteProject(jt));
        }

        /// <summary>
        /// Stores the template; when the file already holds one of that name, it is replaced only
        /// if the user answers Yes.
        /// </summary>
        public void StoreProject(Project project, EFileExistsMode mode)
        {
            // The || short-circuits, so the question is asked only when the name already exists. A
            // null owner means the box has no parent window, and the message names only the file,
            // not its folder.
            if (_file.Find(_file.Load(), project.StrName) == null || new Shower(null).PopupYesNoMessageBox(
                    string.Format("{0} already holds a project template named [{1}]. Replace it?", Path.GetFileName(_strFileName), project.StrName),
                    "Replace Project Template"))
            {
                // The override loads the file again, so it re-checks the name and settles the id
                // itself.
                StoreProject(project);
            }
        }

        public override void RemoveProject(string name)
        {
            _file.Remove(name);
        }

        public override int RenameProject(string strCurrentName, string strNewName)
        {
            // The id is read from the renamed element that Rename returns.
            return (int)_file.Rename(strCurrentName, strNewName).Attribute(ID);
        }

        public override Job CreateJobFromProject(string name, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
        {
            // Loads the stored template by name and hands it to the overload that builds the job.
            return CreateJobFromProject(LoadProject(name), strNewProjectName, pressLoader, bUseDensityOnlyWhenOKSheetNotSet, bIsDensityOnlyApp, bApplyColorbarShift, applicationType, opticsType);
        }

        public override Job CreateJobFromProject(Project project, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType)
        {
            // Writing to XML and reading back copies the template, so the job gets its own arrays
            // instead of sharing the template's. The copy keeps the id and marks IsJob true.
            // Profiling ids go through their names, so an item that can't be found by name comes
            // back as -1.
            Project jobProject = new Project(true);
            ReadProject(WriteProject(project), jobProject);
            jobProject.StrName = strNewProjectName;
            // The press is loaded by the name copied from the template.
            return new Job(jobProject, pressLoader.LoadPress(jobProject.StrPress));
        }

        protected override IProfilingOptionsDataSource GetProfilingOptionsDataSource()
        {
            // Options are read from the data folder under the profiling targets' file name, and a
            // new store is made on each call.
            return new XMLProfilingOptionsDataSource(Path.Combine(_strDataFolder, XMLProfilingTargetDataSource.FILE_NAME));
        }

        protected override IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
        {
            // Environments come from that same file name in the data folder, also through a new
            // store on each call.
            return new XMLProfilingEnvironmentDataSource(Path.Combine(_strDataFolder, XMLProfilingTargetDataSource.FILE_NAME));
        }

        protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
        {
            return _profilingTargetDataSource;
        }

        #endregion

        #region Writing

        private XElement WriteProject(Project project)
        {
            // LINQ to XML skips null content, so Optional and the null paper and profiling lookups
            // simply leave those elements out. Enums are written by name. Null notes are dropped:
            // the tags [a, null, b] read back as [a, b, null, …].
            return new XElement("ProjectTemplate",
                new XAttribute(NAME, project.StrName ?? ""),
                new XAttribute(ID, project.iProjectID),
                Optional("Press", project.StrPress),
                new XElement("CalSpace", project.CalSpaceType),
                new XElement("IllumObs", project.EIllObs),
                new XElement("DensityStatus", project.EDensityStatus),
                WriteSide(FRONT, project.StrColorBarFrontTop, project.StrColorBarFrontBottom, project.EColorBarLocationFront, project.dWideToleranceFactorFront,
                    project.StrPaperReflColName, project.StrPaperReflLibName, project.ArrStrFrontInkColorNames, project.ArrStrFrontColorLibraryNames),
                WriteSide(BACK, project.StrColorBarBackTop, project.StrColorBarBackBottom, project.EColorBarLocationBack, project.dWideToleranceFactorBack,
                    project.StrBackPaperReflColName, project.StrBackPaperReflLibName, project.ArrStrBackInkColorNames, project.ArrStrBackColorLibraryNames),
                project.ArrStrTags.Where(tag => tag != null).Select(tag => new XElement("Note", tag)),
                Optional("ProfilingTarget", _profilingTargetDataSource.GetProfilingTarget(project.iProfilingTargetID)?.Name),
                Optional("ProfilingEnvironment", GetProfilingEnvironmentDataSource().GetProfilingEnvironment(project.iProfilingEnvironmentID)?.Name),
                Optional("ProfilingOptions", GetProfilingOptionsDataSource().GetProfilingOptions(project.iProfilingOptionsID)?.Name));
        }

        private static XElement WriteSide(string side, string strColorBarTop, string strColorBarBottom, EColorbarLocation location, double dWideTolerance,
            string strPaperName, string strPaperLibrary, string[] inkNames, string[] inkLibraries)
        {
            // Each side gets the same element layout, which ReadProject reads for both Front and
            // Back.
            return new XElement(side,
                Optional("ColorBarTop", strColorBarTop),
                Optional("ColorBarBottom", strColorBarBottom),
                new XElement("ColorBarLocation", location),
                new XElement("WideTolerance", dWideTolerance.ToString("R", CultureInfo.InvariantCulture)),
                strPaperName == null ? null : new XElement("Paper", new XAttribute(NAME, strPaperName), new XAttribute(LIBRARY, strPaperLibrary ?? "")),
                Enumerable.Range(0, inkNames.Length).Where(i => inkNames[i] != null).Select(i =>
                    new XElement("Ink", new XAttribute("Slot", i), new XAttribute(NAME, inkNames[i]), new XAttribute(LIBRARY, inkLibraries[i] ?? ""))));
        }

        private static XElement Optional(string name, string value)
        {
            // Returning null instead of an empty element makes a missing value read back as null
            // rather than "".
            return value == null ? null : new XElement(name, value);
        }

        #endregion

        #region Reading

        private void ReadProject(XElement template, Project project)
        {
            project.StrName = (string)template.Attribute(NAME);
            // The Id attribute and the Front, Back, IllumObs, DensityStatus, ColorBarLocation and
            // WideTolerance elements must be present. Press, colour bars, paper and profiling
            // items may be missing and then read as null or -1.
            project.iProjectID = (int)template.Attribute(ID);
            project.StrPress = (string)template.Element("Press");
            // A file without CalSpace gets the system default, or Unknown when no default provider
            // was given.
            project.CalSpaceType = template.Element("CalSpace") != null
                ? Parse<ECalSpaceType>(template.Element("CalSpace"))
                : (_defaultSystemCalSpaceType != null ? _defaultSystemCalSpaceType.DefaultCalSpace : ECalSpaceType.ECalSpaceTypeUnknown);
            project.EIllObs = Parse<EIllumObs>(template.Element("IllumObs"));
            project.EDensityStatus = Parse<EDensityStatus>(template.Element("DensityStatus"));

            XElement front = template.Element(FRONT);
            project.StrColorBarFrontTop = (string)front.Element("ColorBarTop");
            project.StrColorBarFrontBottom = (string)front.Element("ColorBarBottom");
            project.EColorBarLocationFront = Parse<EColorbarLocation>(front.Element("ColorBarLocation"));
            project.dWideToleranceFactorFront = ParseDouble(front.Element("WideTolerance"));
            // With no Paper element, ?. gives null and both the name and the library read as null.
            project.StrPaperReflColName = (string)front.Element("Paper")?.Attribute(NAME);
            project.StrPaperReflLibName = (string)front.Element("Paper")?.Attribute(LIBRARY);
            // Inks are written into the project's own arrays. Slots the file doesn't list keep
            // their current value, which is null for a fresh Project.
            ReadInks(front, project.ArrStrFrontInkColorNames, project.ArrStrFrontColorLibraryNames);

            XElement back = template.Element(BACK);
            project.StrColorBarBackTop = (string)back.Element("ColorBarTop");
            project.StrColorBarBackBottom = (string)back.Element("ColorBarBottom");
            project.EColorBarLocationBack = Parse<EColorbarLocation>(back.Element("ColorBarLocation"));
            project.dWideToleranceFactorBack = ParseDouble(back.Element("WideTolerance"));
            project.StrBackPaperReflColName = (string)back.Element("Paper")?.Attribute(NAME);
            project.StrBackPaperReflLibName = (string)back.Element("Paper")?.Attribute(LIBRARY);
            ReadInks(back, project.ArrStrBackInkColorNames, project.ArrStrBackColorLibraryNames);

            string[] notes = template.Elements("Note").Select(e => e.Value).ToArray();
            // Notes beyond the array's length are dropped: 12 notes fill the 10 tags with the
            // first 10.
            Array.Copy(notes, project.ArrStrTags, Math.Min(notes.Length, project.ArrStrTags.Length));

            // The name is looked up in this system's profiling targets. A name that isn't found,
            // or a missing element, gives -1.
            project.iProfilingTargetID = _profilingTargetDataSource.GetProfilingTarget((string)template.Element("ProfilingTarget"))?.Id ?? -1;
            project.iProfilingEnvironmentID = GetProfilingEnvironmentDataSource().GetProfilingEnvironment((string)template.Element("ProfilingEnvironment"))?.Id ?? -1;
            project.iProfilingOptionsID = GetProfilingOptionsDataSource().GetProfilingOptions((string)template.Element("ProfilingOptions"))?.Id ?? -1;
        }

        private static void ReadInks(XElement side, string[] inkNames, string[] inkLibraries)
        {
            foreach (XElement ink in side.Elements("Ink"))
            {
                // The slot indexes the ink arrays directly, so it must lie within 0 to 11
                // (EJobInks.NumberOfSlots is 12).
                int slot = (int)ink.Attribute("Slot");
                inkNames[slot] = (string)ink.Attribute(NAME);
                inkLibraries[slot] = (string)ink.Attribute(LIBRARY);
            }
        }

        private static T Parse<T>(XElement element)
        {
            // Enum.Parse is case-sensitive here and reads the names ToString writes. It also
            // accepts a numeric string.
            return (T)Enum.Parse(typeof(T), element.Value);
        }

        private static double ParseDouble(XElement element)
        {
            // Reads with the invariant culture, the same culture WriteSide writes with.
            return double.Parse(element.Value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
