using JobData;
using PressInterface;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// A job the press program runs: its own copy of a template, and the press it runs on.
    /// </summary>
    public class Job
    {
        public Job(Project project, Press press)
        {
            Project = project;
            Press = press;
        }

        public Project Project { get; }

        public Press Press { get; }
    }
}
