using System.Collections.Generic;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// An ordered list of colour names and their libraries, e.g. the ink wells of a sheet side.
    /// An entry may be empty (null names): it stands for an empty well.
    /// </summary>
    public class ColorNameLibraryCollection
    {
        private readonly List<ColorKey> _keys = new List<ColorKey>();

        /// <summary>
        /// Adds one entry per name, paired with the library name at the same index.
        /// </summary>
        public void AddLists(string[] names, string[] libraryNames)
        {
            for (int i = 0; i < names.Length; i++)
            {
                Add(names[i], libraryNames[i]);
            }
        }

        public void Add(string name, string libraryName)
        {
            _keys.Add(new ColorKey(name, libraryName));
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        public string GetName(int index)
        {
            return _keys[index].Name;
        }

        public string GetLibraryName(int index)
        {
            return _keys[index].Library;
        }
    }
}
