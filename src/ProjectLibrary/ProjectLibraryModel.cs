using System;
using System.Collections;
using System.Collections.Generic;
using XRite.ColorEnumerations;
using XRite.Localization;
using ATSIICore;
using ATSIICore.Util;
using ATSIICore.Profiling;
using ATSIICore.Library.Model;
using ATSIICore.ColorLibrary;
using XRite.Utility;

namespace ProjectLibrary
{
    /// <summary>
    /// The ProjectLibraryModel class encapsulates a simple Project
    /// library for use with ATSII.
    ///
    /// From the ATSII perspective, this class simply manages the lists of
    /// ProjectLibrary names, and handles insert/remove operations.
    /// </summary>
    public class ProjectLibraryModel : LibraryModel
    {

        #region Instance variables

        /// <summary>
        /// All stored templates go through this source, which the public constructor creates once
        /// from the factory; only XML import and export build their own sources.
        /// </summary>
        private readonly JobData.ProjectDataSource _projectDataSource;
        private JobData.ProjectDataSourceFactory _factory;
        /// <summary>
        /// Cached names, refreshed only by ReloadItemNames, so renames and removals show up only
        /// after a reload.
        /// </summary>
        private ArrayList _alItems;
        private readonly IProfilingTargetDataSource _profilingTargetDataSource;

        #endregion  // Instance Variables


        /// <summary>
        /// The factory and the profiling-target source are checked here because the XML import and
        /// export methods use both later; the other settings are passed to the factory unchecked.
        /// </summary>
        public ProjectLibraryModel(JobData.ProjectDataSourceFactory factory, IProfilingTargetDataSource profilingTargetDataSource, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            if (profilingTargetDataSource == null)
            {
                throw new ArgumentNullException("profilingTargetDataSource");
            }

            _factory = factory;
            _profilingTargetDataSource = profilingTargetDataSource;
            _projectDataSource = factory.CreateTemplateProjectDataSource(configurationSettings, pressToolIniFile, ats2INIFile, colorDataSourceFactory, defaultSystemCalSpaceType);
            _alItems = new ArrayList();
        }

        #region Constructors

        /// <summary>
        /// Leaves every field null, so any library operation on an instance built this way throws
        /// NullReferenceException unless a subclass sets the fields.
        /// </summary>
        protected ProjectLibraryModel()
        {
        }

        #endregion Constructors

        #region Virtual Functions from LibraryModel

        /// <summary>
        /// Returns a property that can be used as a file filter to search
        /// for ProjectLibrary files.
        /// </summary>
        /// <param name="bForImport"></param>
        /// <returns></returns>
        public override string GetFileFilterString(bool bForImport)
        {
            // bForImport is ignored: import and export use the same filter.
            return ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Project Template Library files (*.jtl)|*.jtl");
        }

        /// <summary>
        /// Returns the cached ArrayList of project names (strings).
        /// </summary>
        /// <returns></returns>
        public override System.Collections.ArrayList GetItemNames()
        {
            // Returns the cached list itself, not a copy, so a caller's changes alter the model's
            // list.
            return _alItems;
        }


        /// <summary>
        /// Reloads the cached item names
        /// </summary>
        public override void ReloadItemNames()
        {
            // Replaces the list object instead of updating it, so callers holding the earlier list
            // keep the stale names.
            _alItems = _projectDataSource.ListProjectNames();
        }


        /// <summary>
        /// Renames the named project in the data source.
        /// </summary>
        /// <param name="strCurrentName"></param>
        /// <param name="strNewName"></param>
        public override void RenameLibraryItem(string strCurrentName, string strNewName)
        {
            _projectDataSource.RenameProject(strCurrentName, strNewName);
        }


        /// <summary>
        /// Return Project Template for the library type.
        /// </summary>
        /// <returns></returns>
        public override string GetLibraryType()
        {
            return ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("Project Template");
        }


        /// <summary>
        /// Removes the named item from the library.
        /// </summary>
        /// <param name="name"></param>
        public override void RemoveLibraryItem(string name)
        {
            _projectDataSource.RemoveProject(name);
        }


        /// <summary>
        /// Pantone Live is not available as a library type for Project Templates.
        /// This operation is meaningless in this context, always return false.
        /// </summary>
        /// <returns>false</returns>
        public override bool IsPantoneLive()
        {
            return false;
        }


        /// <summary>
        /// Determines whether the named item can be removed from the library.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public override bool CanRemoveLibraryItem(string strName)
        {
            // Every template can be removed; no name is ever refused.
            return true;
        }


        #endregion  // Virtual functions from LibraryModel

        #region File Handling

        /// <summary>
        /// Writes the specified project to the current data source.
        /// </summary>
        /// <param name="project"></param>
        public virtual void WriteProject(JobData.Project project)
        {
            _projectDataSource.StoreProject(project);
        }


        public virtual void WriteProject(JobData.Project project, string strFileName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            JobData.XMLProjectDataSource xmlProjectDataSource = _factory.CreateXMLProjectDataSource(strFileName, _profilingTargetDataSource, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType);
            // The yesNo mode is passed through for the case where the target file already exists.
            xmlProjectDataSource.StoreProject(project, JobData.XMLProjectDataSource.EFileExistsMode.yesNo);
        }


        /// <summary>
        /// Returns the selected Project
        /// </summary>
        /// <returns></returns>
        public virtual JobData.Project GetSelectedProject()
        {
            // ItemListIndex is used as an index only after the selection check, so it indexes the
            // cached names; if the list is stale, the wrong name or an out-of-range index may
            // follow.
            if (!IsItemSelectionListSelected)
            {
                throw new ApplicationException(ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary().GetString("No Project name is selected in the List Selection Box"));
            }

            // The template is loaded by name from the store, not taken from the list, so each call
            // fetches it again.
            return _projectDataSource.LoadProject((string)GetItemNames()[ItemListIndex]);
        }

        public virtual EIllumObs GetSystemIlluminantObserver()
        {
            // System-wide constant, the same for every template and call.
            return ATSIIConstants.ILLUMOBS;
        }

        public virtual EDensityStatus GetSystemDensityStatus()
        {
            return ATSIIConstants.EDENSITYSTATUS;
        }

        //load list of projects from a single external project file.
        public virtual JobData.Project[] GetProjects(string fName, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            JobData.XMLProjectDataSource xmlProjectDataSource = _factory.CreateXMLProjectDataSource(fName, _profilingTargetDataSource, configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType);
            // Names are listed first so the array can be sized exactly; a file with no templates
            // gives an empty array, not null.
            ArrayList projectNames = xmlProjectDataSource.ListProjectNames();
            JobData.Project[] projects = new JobData.Project[projectNames.Count];
            for (int x = 0; x < projectNames.Count; x++)
            {
                // Each name is loaded from the same XML source in list order, so projects[x]
                // matches projectNames[x].
                projects[x] = xmlProjectDataSource.LoadProject((string)projectNames[x]);
            }

            return projects;
        }

        #endregion // File Handling
    }
}
