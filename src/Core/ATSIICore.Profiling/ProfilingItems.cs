namespace ATSIICore.Profiling
{
    /// <summary>
    /// A profiling target: the printing condition a press profile is made for. A template keeps
    /// its id; the template file names it by its name.
    /// </summary>
    public class ProfilingTargetItem
    {
        public ProfilingTargetItem(int id, string name)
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
    /// A profiling environment: the viewing conditions a profile is made for.
    /// </summary>
    public class ProfilingEnvironmentItem
    {
        public ProfilingEnvironmentItem(int id, string name)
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
    /// A set of profiling options: how a profile's separation is made.
    /// </summary>
    public class ProfilingOptionsItem
    {
        public ProfilingOptionsItem(int id, string name)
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
}
