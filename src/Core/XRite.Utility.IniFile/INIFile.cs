using System;
using System.Collections.Generic;
using System.IO;

namespace XRite.Utility.IniFile
{
    /// <summary>
    /// An INI file on disk. Every read and write goes to the file, so several instances over one
    /// path always agree; a missing file reads as empty and is created by the first write.
    /// </summary>
    public class INIFile : IINIFile
    {
        private readonly string _strPath;

        public INIFile(string strPath)
        {
            _strPath = strPath;
        }

        public string GetValue(string section, string key)
        {
            string currentSection = null;
            foreach (string line in ReadLines())
            {
                string trimmed = line.Trim();
                if (IsSectionHeader(trimmed))
                {
                    currentSection = trimmed.Substring(1, trimmed.Length - 2).Trim();
                }
                else if (SameName(currentSection, section))
                {
                    int equals = trimmed.IndexOf('=');
                    if (equals > 0 && SameName(trimmed.Substring(0, equals).Trim(), key))
                    {
                        return trimmed.Substring(equals + 1).Trim();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the key's line in its section, or adds the key (and the section) at the end.
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            string entry = key + "=" + value;
            string currentSection = null;
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string trimmed = lines[i].Trim();
                if (IsSectionHeader(trimmed))
                {
                    currentSection = trimmed.Substring(1, trimmed.Length - 2).Trim();
                    if (SameName(currentSection, section))
                    {
                        sectionEnd = i + 1;
                    }
                    continue;
                }
                if (SameName(currentSection, section))
                {
                    int equals = trimmed.IndexOf('=');
                    if (equals > 0 && SameName(trimmed.Substring(0, equals).Trim(), key))
                    {
                        lines[i] = entry;
                        File.WriteAllLines(_strPath, lines);
                        return;
                    }
                    if (trimmed.Length > 0)
                    {
                        sectionEnd = i + 1;
                    }
                }
            }

            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
            {
                lines.Insert(sectionEnd, entry);
            }
            File.WriteAllLines(_strPath, lines);
        }

        private List<string> ReadLines()
        {
            return File.Exists(_strPath) ? new List<string>(File.ReadAllLines(_strPath)) : new List<string>();
        }

        private static bool IsSectionHeader(string trimmed)
        {
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static bool SameName(string a, string b)
        {
            return a != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
