using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ATSIICore.Profiling
{
    /// <summary>
    /// One list of the profiling file, read-only: a Profiling element holding Targets,
    /// Environments and Options elements, each with child elements carrying an Id and a Name. A
    /// missing file or list has no items; the file is read only when it is used.
    /// </summary>
    public abstract class XMLProfilingList<T> where T : ProfilingItem
    {
        private readonly string _strFilePath;
        private readonly string _strListName;
        private readonly Func<int, string, T> _create;

        protected XMLProfilingList(string strFilePath, string strListName, Func<int, string, T> create)
        {
            _strFilePath = strFilePath;
            _strListName = strListName;
            _create = create;
        }

        /// <summary>The list's items, in the file's order.</summary>
        protected T[] Items()
        {
            XElement list = File.Exists(_strFilePath) ? XDocument.Load(_strFilePath).Root.Element(_strListName) : null;
            return list == null ? new T[0] : list.Elements().Select(item => _create((int)item.Attribute("Id"), (string)item.Attribute("Name"))).ToArray();
        }

        /// <summary>The item with that id, or null.</summary>
        protected T Find(int id)
        {
            return Items().FirstOrDefault(item => item.Id == id);
        }

        /// <summary>The item of that name, or null.</summary>
        protected T Find(string name)
        {
            return Items().FirstOrDefault(item => item.Name == name);
        }
    }

    /// <summary>
    /// The profiling targets of the profiling file (its Targets list).
    /// </summary>
    public class XMLProfilingTargetDataSource : XMLProfilingList<ProfilingTargetItem>, IProfilingTargetDataSource
    {
        /// <summary>
        /// Name of the profiling file in the data folder.
        /// </summary>
        public const string FILE_NAME = "ProfilingTargets.xml";

        public XMLProfilingTargetDataSource(string strFilePath)
            : base(strFilePath, "Targets", (id, name) => new ProfilingTargetItem(id, name))
        {
        }

        public ProfilingTargetItem[] GetProfilingTargets() => Items();

        public ProfilingTargetItem GetProfilingTarget(int id) => Find(id);

        public ProfilingTargetItem GetProfilingTarget(string name) => Find(name);
    }

    /// <summary>
    /// The profiling environments of the profiling file (its Environments list).
    /// </summary>
    public class XMLProfilingEnvironmentDataSource : XMLProfilingList<ProfilingEnvironmentItem>, IProfilingEnvironmentDataSource
    {
        public XMLProfilingEnvironmentDataSource(string strFilePath)
            : base(strFilePath, "Environments", (id, name) => new ProfilingEnvironmentItem(id, name))
        {
        }

        public ProfilingEnvironmentItem GetProfilingEnvironment(int id) => Find(id);

        public ProfilingEnvironmentItem GetProfilingEnvironment(string name) => Find(name);
    }

    /// <summary>
    /// The profiling options of the profiling file (its Options list).
    /// </summary>
    public class XMLProfilingOptionsDataSource : XMLProfilingList<ProfilingOptionsItem>, IProfilingOptionsDataSource
    {
        public XMLProfilingOptionsDataSource(string strFilePath)
            : base(strFilePath, "Options", (id, name) => new ProfilingOptionsItem(id, name))
        {
        }

        public ProfilingOptionsItem GetProfilingOptions(int id) => Find(id);

        public ProfilingOptionsItem GetProfilingOptions(string name) => Find(name);
    }
}
