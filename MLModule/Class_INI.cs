using System;
using System.Collections.Generic;
using System.IO;

namespace MLModule
{
    /// <summary>
    /// An INI file on disk: "[section]" lines, each followed by its "key=value" lines. Section and
    /// key names match whatever their case, a missing file, section or key reads as the default,
    /// and a write creates what is missing. A bare file name such as "ML3.cfg" lives in DirPath.
    /// </summary>
    public class Class_INI
    {
        /// <summary>
        /// The program's data folder, ending with a separator: profiles, ML3.cfg and the part list
        /// live here.
        /// </summary>
        public static string DirPath = AppDomain.CurrentDomain.BaseDirectory;

        public string path;

        public Class_INI(string INIPath)
        {
            path = Path.Combine(DirPath, INIPath);
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = ReadLines();
            int end;
            int index = Find(lines, Section, Key, out end);
            if (index > -1)
                lines[index] = Key + "=" + Value;
            else if (end > -1)
                lines.Insert(end, Key + "=" + Value);
            else
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            File.WriteAllLines(path, lines);
        }

        public string IniReadValue(string Section, string Key, string Default)
        {
            List<string> lines = ReadLines();
            int end;
            int index = Find(lines, Section, Key, out end);
            if (index < 0)
                return Default;
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        /// <summary>
        /// Gives the line of Key in Section, or -1. end is the line after the section's last
        /// entry, or -1 when the file has no such section.
        /// </summary>
        private static int Find(List<string> lines, string Section, string Key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        end = i + 1;
                }
                else if (inSection && line.IndexOf('=') > 0)
                {
                    end = i + 1;
                    if (string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
