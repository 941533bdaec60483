/*
 * Holds a template's profiling target, environment and options as items looked up once, in the
 * constructor, from the three ids the template stores. Callers such as the profiling window change
 * the properties, and the three Sync methods then write the chosen items' ids back into a
 * template, with -1 standing for a null item. Only the target store is kept after construction, to
 * list the targets.
 */
using ATSIICore.Profiling;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling choices of a template over the profiling stores; it starts from the items the
    /// template names.
    /// </summary>
    public class ProfilingModel : IProfilingModel
    {
        /// <summary>
        /// Environment and options stores are used only in the constructor, so no list of
        /// environments or options is offered.
        /// </summary>
        private readonly IProfilingTargetDataSource _targetDataSource;

        public ProfilingModel(Project project, IProfilingTargetDataSource targetDataSource, IProfilingEnvironmentDataSource environmentDataSource, IProfilingOptionsDataSource optionsDataSource)
        {
            _targetDataSource = targetDataSource;
            ProfilingTarget = targetDataSource.GetProfilingTarget(project.iProfilingTargetID);
            ProfilingEnvironment = environmentDataSource.GetProfilingEnvironment(project.iProfilingEnvironmentID);
            ProfilingOptions = optionsDataSource.GetProfilingOptions(project.iProfilingOptionsID);
        }

        public ProfilingTargetItem ProfilingTarget { get; set; }

        public ProfilingEnvironmentItem ProfilingEnvironment { get; set; }

        public ProfilingOptionsItem ProfilingOptions { get; set; }

        public ProfilingTargetItem[] GetProfilingTargetsArray()
        {
            return _targetDataSource.GetProfilingTargets();
        }

        public void SyncJobWithTargetID(Project project)
        {
            // Only the id is written back: a target with Id 7 sets iProfilingTargetID to 7, and a
            // null target sets it to -1.
            project.iProfilingTargetID = ProfilingTarget != null ? ProfilingTarget.Id : -1;
        }

        public void SyncJobWithEnvironment(Project project)
        {
            project.iProfilingEnvironmentID = ProfilingEnvironment != null ? ProfilingEnvironment.Id : -1;
        }

        public void SyncJobWithOptions(Project project)
        {
            project.iProfilingOptionsID = ProfilingOptions != null ? ProfilingOptions.Id : -1;
        }
    }
}
