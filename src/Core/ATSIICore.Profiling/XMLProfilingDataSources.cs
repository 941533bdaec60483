using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ATSIICore.Profiling
{
    /// <summary>
    /// Reads one list of the profiling file: a Profiling element holding Targets, Environments
    /// and Options elements, each with child elements carrying an Id and a Name. A missing file or
    /// list has no items.
    /// </summary>
    internal static class ProfilingFile
    {
        /// <summary>
        /// The items of the list of that name, in the file's order.
        /// </summary>
        public static T[] ReadItems<T>(string strFilePath, string strListName, Func<int, string, T> create)
        {
            if (!File.Exists(strFilePath))
            {
                return new T[0];
            }
            XElement list = XDocument.Load(strFilePath).Root.Element(strListName);
            return list == null ? new T[0] : list.Elements().Select(item => create((int)item.Attribute("Id"), (string)item.Attribute("Name"))).ToArray();
        }
    }

    /// <summary>
    /// The profiling targets of the profiling file (its Targets list); read-only.
    /// </summary>
    public class XMLProfilingTargetDataSource : IProfilingTargetDataSource
    {
        /// <summary>
        /// Name of the profiling file in the data folder.
        /// </summary>
        public const string FILE_NAME = "ProfilingTargets.xml";

        private readonly string _strFilePath;

        /// <summary>
        /// The targets in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLProfilingTargetDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        public ProfilingTargetItem[] GetProfilingTargets()
        {
            return ProfilingFile.ReadItems(_strFilePath, "Targets", (id, name) => new ProfilingTargetItem(id, name));
        }

        public ProfilingTargetItem GetProfilingTarget(int id)
        {
            return GetProfilingTargets().FirstOrDefault(item => item.Id == id);
        }

        public ProfilingTargetItem GetProfilingTarget(string name)
        {
            return GetProfilingTargets().FirstOrDefault(item => item.Name == name);
        }
    }

    /// <summary>
    /// The profiling environments of the profiling file (its Environments list); read-only.
    /// </summary>
    public class XMLProfilingEnvironmentDataSource : IProfilingEnvironmentDataSource
    {
        private readonly string _strFilePath;

        /// <summary>
        /// The environments in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLProfilingEnvironmentDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        public ProfilingEnvironmentItem[] GetProfilingEnvironments()
        {
            return ProfilingFile.ReadItems(_strFilePath, "Environments", (id, name) => new ProfilingEnvironmentItem(id, name));
        }

        public ProfilingEnvironmentItem GetProfilingEnvironment(int id)
        {
            return GetProfilingEnvironments().FirstOrDefault(item => item.Id == id);
        }

        public ProfilingEnvironmentItem GetProfilingEnvironment(string name)
        {
            return GetProfilingEnvironments().FirstOrDefault(item => item.Name == name);
        }
    }

    /// <summary>
    /// The profiling options of the profiling file (its Options list); read-only.
    /// </summary>
    public class XMLProfilingOptionsDataSource : IProfilingOptionsDataSource
    {
        private readonly string _strFilePath;

        /// <summary>
        /// The options in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLProfilingOptionsDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        public ProfilingOptionsItem[] GetProfilingOptionsItems()
        {
            return ProfilingFile.ReadItems(_strFilePath, "Options", (id, name) => new ProfilingOptionsItem(id, name));
        }

        public ProfilingOptionsItem GetProfilingOptions(int id)
        {
            return GetProfilingOptionsItems().FirstOrDefault(item => item.Id == id);
        }

        public ProfilingOptionsItem GetProfilingOptions(string name)
        {
            return GetProfilingOptionsItems().FirstOrDefault(item => item.Name == name);
        }
    }
}
