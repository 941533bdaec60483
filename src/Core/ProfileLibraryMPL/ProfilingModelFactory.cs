using ATSIICore.Profiling;
using ATSIICore.Util;
using JobData;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// Creates the profiling model of a template over the profiling items in the data folder.
    /// </summary>
    public class ProfilingModelFactory
    {
        public virtual IProfilingModel CreateProfilingModel(Project jt)
        {
            string strPath = new ConfigurationSettings().GetDataFilePath(XMLProfilingTargetDataSource.FILE_NAME);
            return new ProfilingModel(jt, new XMLProfilingTargetDataSource(strPath), new XMLProfilingEnvironmentDataSource(strPath), new XMLProfilingOptionsDataSource(strPath));
        }
    }
}
