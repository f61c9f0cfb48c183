/*
 * Reads and rewrites INI files line by line. It also joins a file, a section and a key into one
 * '|'-separated settings key, which the two-argument GetEntry splits back apart before it does the
 * file lookup. GetEntry scans every line and returns the first key that matches inside the named
 * section. SetEntry loads all lines, then either replaces the key where it stands or inserts it
 * into its section, and writes the whole file back. Both take one static lock, so in this process
 * a read does not overlap a rewrite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Reads and writes Windows-style INI files ([section] / key=value lines, ';' comments,
    /// names compared without case). A settings key made by CreateINIKey names file, section and key at once.
    /// </summary>
    public static class INIFile
    {
        /// <summary>
        /// None of file, section or key may contain '|', or ParseINIKey sees more than three parts
        /// and throws.
        /// </summary>
        const char KeySeparator = '|';
        static readonly object s_lock = new object();

        public static string CreateINIKey(string strFile, string strSection, string strKey)
        {
            return strFile + KeySeparator + strSection + KeySeparator + strKey;
        }

        /// <summary>Splits a key from CreateINIKey into file, section and key (key may be empty).</summary>
        public static void ParseINIKey(string strINIKey, out string strFile, out string strSection, out string strKey)
        {
            string[] parts = strINIKey.Split(KeySeparator);
            if (parts.Length != 3)
                throw new ArgumentException("Not an INI key: " + strINIKey, "strINIKey");
            strFile = parts[0];
            strSection = parts[1];
            strKey = parts[2];
        }

        public static string GetEntry(string strINIKey, string strDefault)
        {
            string file, section, key;
            ParseINIKey(strINIKey, out file, out section, out key);
            return GetEntry(section, key, strDefault, file);
        }

        public static string GetEntry(string strSection, string strKey, string strDefault, string strFile)
        {
            if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile))
                return strDefault;
            string section = null;
            lock (s_lock)
            {
                foreach (string raw in File.ReadAllLines(strFile))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line[0] == ';')
                        continue;
                    if (line[0] == '[' && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    // eq > 0 skips lines that begin with '='; lines before the first header have a
                    // null section; the first match returns, so a later duplicate key is never
                    // read.
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(section, strSection, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(line.Substring(0, eq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return strDefault;
        }

        /// <summary>Writes key=value into the section (made if missing); the file is made if missing.</summary>
        public static void SetEntry(string strSection, string strKey, string strValue, string strFile)
        {
            lock (s_lock)
            {
                var lines = new List<string>(File.Exists(strFile) ? File.ReadAllLines(strFile) : new string[0]);
                // sectionStart is the index just after the found header; insertAt moves past each
                // non-blank line of that section, so a new key lands after its last entry but
                // before a blank separator. Example: lines [A], x=1, blank, [B] with key y put y=2
                // at index 2, ahead of the blank line.
                int sectionStart = -1, insertAt = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // The next header after the found section ends the scan.
                        if (sectionStart >= 0) break;
                        if (string.Equals(line.Substring(1, line.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase))
                            sectionStart = insertAt = i + 1;
                        continue;
                    }
                    if (sectionStart < 0) continue;
                    if (line.Length > 0) insertAt = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    {
                        // The whole line is replaced using the caller's spelling of the key; all
                        // other lines are written back as they were read.
                        lines[i] = strKey + "=" + strValue;
                        File.WriteAllLines(strFile, lines.ToArray());
                        return;
                    }
                }
                // A missing section is added at the end of the file, with the key directly under
                // it.
                if (sectionStart < 0)
                {
                    lines.Add("[" + strSection + "]");
                    insertAt = lines.Count;
                }
                lines.Insert(insertAt, strKey + "=" + strValue);
                string dir = Path.GetDirectoryName(Path.GetFullPath(strFile));
                // Makes the folder of a file that did not exist yet.
                Directory.CreateDirectory(dir);
                File.WriteAllLines(strFile, lines.ToArray());
            }
        }

        /// <summary>
        /// Finds "key=value" among the ';', '&amp;', '?' or blank separated parts of a string (such as a
        /// service entry) and returns the value, or the default when the key is not there.
        /// </summary>
        public static string SafeGetKeyEquals(string strSource, string strKey, string strDefault)
        {
            if (string.IsNullOrEmpty(strSource) || string.IsNullOrEmpty(strKey))
                return strDefault;
            // A value ends at the next separator, so it cannot hold blanks or ';'. Example:
            // "Server=a; Port=80" with key "port" gives "80".
            foreach (string part in strSource.Split(new[] { ';', '&', '?', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim();
            }
            return strDefault;
        }
    }
}
