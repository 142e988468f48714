/*
 * Reads one value from, or writes one value into, a text file of "[section]" header lines followed
 * by "key=value" lines, matching section and key names without regard to case. Both methods trim
 * every line and track the most recent header while scanning from top to bottom. GetINI only
 * reads. PutINI reads the whole file, changes or inserts one line and writes every line back as
 * UTF-8 without a byte order mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MIVIREL
{
    /// <summary>
    /// Reads and writes a plain INI file: "[section]" lines, then "key=value" lines.
    /// </summary>
    public class INI
    {
        public static string GetINI(string section, string key, string def, string file)
        {
            if (!File.Exists(file))
            {
                return def;
            }
            string current = "";
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                // eq > 0 skips lines that have no '=' or that start with it. The first matching
                // key wins, and the value is everything after the first '=', so "a = b=c" gives
                // "b=c".
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return def;
        }

        public static void PutINI(string section, string key, string value, string file)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file))
            {
                lines.AddRange(File.ReadAllLines(file, Encoding.UTF8));
            }
            // A new key goes after the last non-blank line of its section; a new section goes at
            // the end of the file.
            string current = null;
            // This ends as the index just after the matching header, or just after that section's
            // last non-blank line; if the header appears twice, the later one wins. Example: with
            // "[A]","x=1","","[B]", putting key y in A leaves 2, giving
            // "[A]","x=1","y=2","","[B]".
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                    {
                        insertAt = i + 1;
                    }
                    continue;
                }
                if (!string.Equals(current, section, StringComparison.OrdinalIgnoreCase) || line.Length == 0)
                {
                    continue;
                }
                insertAt = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // This rewrites the whole line, so the stored key takes the casing passed in
                    // and any old spacing is lost.
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(file, lines.ToArray(), new UTF8Encoding(false));
                    return;
                }
            }
            if (insertAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(file, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
