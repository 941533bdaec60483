namespace ATSIICore.Profiling
{
    /// <summary>
    /// The profiling targets of the system.
    /// </summary>
    public interface IProfilingTargetDataSource
    {
        /// <summary>All profiling targets, in the store's order.</summary>
        ProfilingTargetItem[] GetProfilingTargets();

        /// <summary>The profiling target with that id, or null when there is none.</summary>
        ProfilingTargetItem GetProfilingTarget(int id);

        /// <summary>The profiling target with that name, or null when there is none.</summary>
        ProfilingTargetItem GetProfilingTarget(string name);
    }

    /// <summary>
    /// The profiling environments of the system.
    /// </summary>
    public interface IProfilingEnvironmentDataSource
    {
        /// <summary>The profiling environment with that id, or null when there is none.</summary>
        ProfilingEnvironmentItem GetProfilingEnvironment(int id);

        /// <summary>The profiling environment with that name, or null when there is none.</summary>
        ProfilingEnvironmentItem GetProfilingEnvironment(string name);
    }

    /// <summary>
    /// The profiling options of the system.
    /// </summary>
    public interface IProfilingOptionsDataSource
    {
        /// <summary>The profiling options with that id, or null when there are none.</summary>
        ProfilingOptionsItem GetProfilingOptions(int id);

        /// <summary>The profiling options with that name, or null when there are none.</summary>
        ProfilingOptionsItem GetProfilingOptions(string name);
    }
}
