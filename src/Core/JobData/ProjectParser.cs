using System.Collections.Generic;
using ATSIICore.ColorLibrary;

namespace JobData
{
    /// <summary>
    /// Lists the pieces a template depends on: its press, colour bars, inks and papers.
    /// </summary>
    public class ProjectParser
    {
        private readonly Project _project;

        public ProjectParser(Project project)
        {
            _project = project;
        }

        public string GetPressName()
        {
            return _project.StrPress;
        }

        /// <summary>
        /// The colour bars of both sides, each named once.
        /// </summary>
        public string[] GetColorBarNames()
        {
            List<string> names = new List<string>();
            foreach (string name in new[] { _project.StrColorBarFrontTop, _project.StrColorBarFrontBottom, _project.StrColorBarBackTop, _project.StrColorBarBackBottom })
            {
                if (!string.IsNullOrEmpty(name) && !names.Contains(name))
                {
                    names.Add(name);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// The inks of both sides, each named once.
        /// </summary>
        public ColorKey[] GetColorNames()
        {
            List<ColorKey> keys = new List<ColorKey>();
            AddKeys(keys, _project.ArrStrFrontInkColorNames, _project.ArrStrFrontColorLibraryNames);
            AddKeys(keys, _project.ArrStrBackInkColorNames, _project.ArrStrBackColorLibraryNames);
            return keys.ToArray();
        }

        /// <summary>
        /// The papers of both sides, each named once.
        /// </summary>
        public ColorKey[] GetPaperNames()
        {
            List<ColorKey> keys = new List<ColorKey>();
            AddKeys(keys, new[] { _project.StrPaperReflColName, _project.StrBackPaperReflColName }, new[] { _project.StrPaperReflLibName, _project.StrBackPaperReflLibName });
            return keys.ToArray();
        }

        private static void AddKeys(List<ColorKey> keys, string[] names, string[] libraries)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (!string.IsNullOrEmpty(names[i]) && !string.IsNullOrEmpty(libraries[i])
                    && !keys.Exists(key => key.Name == names[i] && key.Library == libraries[i]))
                {
                    keys.Add(new ColorKey(names[i], libraries[i]));
                }
            }
        }
    }
}
