namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling item of the profiling file: its id, which a template keeps, and its name, by
    /// which a template file names it.
    /// </summary>
    public abstract class ProfilingItem
    {
        protected ProfilingItem(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A profiling target: the printing condition a press profile is made for.
    /// </summary>
    public class ProfilingTargetItem : ProfilingItem
    {
        public ProfilingTargetItem(int id, string name)
            : base(id, name)
        {
        }
    }

    /// <summary>
    /// A profiling environment: the viewing conditions a profile is made for.
    /// </summary>
    public class ProfilingEnvironmentItem : ProfilingItem
    {
        public ProfilingEnvironmentItem(int id, string name)
            : base(id, name)
        {
        }
    }

    /// <summary>
    /// A set of profiling options: how a profile's separation is made.
    /// </summary>
    public class ProfilingOptionsItem : ProfilingItem
    {
        public ProfilingOptionsItem(int id, string name)
            : base(id, name)
        {
        }
    }
}
