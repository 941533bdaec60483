using System.Collections;
using ATSIICore;
using ATSIICore.JobLoading;
using ATSIICore.Jobs;
using ATSIICore.Measurement;
using ATSIICore.Profiling;
using ATSIICore.Util;
using XRite.Utility.Application;

namespace JobData
{
    /// <summary>
    /// A store of project templates.
    /// </summary>
    public abstract class ProjectDataSource
    {
        protected readonly IDefaultSystemCalSpaceType _defaultSystemCalSpaceType;

        /// <summary>
        /// Only the default calibration space is kept here: a template that names none reads as it.
        /// A store takes the other settings it needs in its own constructor.
        /// </summary>
        protected ProjectDataSource(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolOptions, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
        {
            _defaultSystemCalSpaceType = defaultSystemCalSpaceType;
        }

        /// <summary>The names of the stored templates, in store order.</summary>
        public abstract ArrayList ListProjectNames();

        /// <summary>The stored template of that name; throws when there is none.</summary>
        public abstract Project LoadProject(string name);

        /// <summary>Adds the template, or replaces the stored one of the same name.</summary>
        public abstract void StoreProject(Project jt);

        public abstract void RemoveProject(string name);

        /// <summary>Renames a stored template; returns its id.</summary>
        public abstract int RenameProject(string strCurrentName, string strNewName);

        /// <summary>
        /// The job the press program runs from the stored template of that name: a copy of the
        /// template under the new name, with its press loaded.
        /// </summary>
        public abstract Job CreateJobFromProject(string name, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType);

        /// <summary>
        /// The job the press program runs from the template: a copy of it under the new name,
        /// with its press loaded.
        /// </summary>
        public abstract Job CreateJobFromProject(Project project, string strNewProjectName, PressLoader pressLoader, bool bUseDensityOnlyWhenOKSheetNotSet, bool bIsDensityOnlyApp, bool bApplyColorbarShift, EApplicationType applicationType, IInstrumentOpticsType opticsType);

        protected abstract IProfilingOptionsDataSource GetProfilingOptionsDataSource();

        protected abstract IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource();

        protected abstract IProfilingTargetDataSource GetProfilingTargetDataSource();
    }
}
