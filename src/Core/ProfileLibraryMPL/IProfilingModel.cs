using ATSIICore.Profiling;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling choices of one template: its target, environment and options.
    /// </summary>
    public interface IProfilingModel
    {
        /// <summary>The chosen target, or null for none.</summary>
        ProfilingTargetItem ProfilingTarget { get; set; }

        ProfilingEnvironmentItem ProfilingEnvironment { get; set; }

        ProfilingOptionsItem ProfilingOptions { get; set; }

        /// <summary>Every target the user can choose.</summary>
        ProfilingTargetItem[] GetProfilingTargetsArray();

        /// <summary>Writes the chosen target's id into the template (-1 for none).</summary>
        void SyncJobWithTargetID(Project project);

        /// <summary>Writes the environment's id into the template (-1 for none).</summary>
        void SyncJobWithEnvironment(Project project);

        /// <summary>Writes the options' id into the template (-1 for none).</summary>
        void SyncJobWithOptions(Project project);
    }
}
