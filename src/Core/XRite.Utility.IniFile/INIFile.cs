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
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key, out _);
            if (index < 0)
            {
                return null;
            }
            string trimmed = lines[index].Trim();
            return trimmed.Substring(trimmed.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Replaces the key's line in its section, or adds the key (and the section) at the end.
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            string entry = key + "=" + value;
            int index = FindKey(lines, section, key, out int sectionEnd);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else if (sectionEnd < 0)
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

        /// <summary>
        /// The index of the key's line in its section, or -1. sectionEnd is the index after the
        /// section's header or last non-empty line, or -1 when the file has no such section.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            string currentSection = null;
            sectionEnd = -1;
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
                        return i;
                    }
                    if (trimmed.Length > 0)
                    {
                        sectionEnd = i + 1;
                    }
                }
            }
            return -1;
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
