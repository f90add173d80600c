// Stand-in trading server for Selvaria (replacement of the broker's server, which cannot be had):
// the reader of its data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TradeServer
{
    /// <summary>
    /// The data file: "[SECTION]" lines start a section, every other line is one record of
    /// '|'-separated fields; blank lines and lines starting with '#' are skipped.
    /// </summary>
    public class Data
    {
        private readonly Dictionary<string, List<string[]>> sections = new Dictionary<string, List<string[]>>();

        public Data(string file)
        {
            List<string[]> current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new List<string[]>();
                    sections[line.Substring(1, line.Length - 2)] = current;
                    continue;
                }
                if (current != null)
                {
                    current.Add(line.Split('|').Select(f => f.Trim()).ToArray());
                }
            }
        }

        public List<string[]> this[string section]
        {
            get
            {
                List<string[]> rows;
                return sections.TryGetValue(section, out rows) ? rows : new List<string[]>();
            }
        }

        /// <summary>The second field of the record whose first field is key, e.g. a setting.</summary>
        public string Value(string section, string key, string fallback)
        {
            string[] row = this[section].FirstOrDefault(r => r[0] == key);
            return row == null || row.Length < 2 ? fallback : row[1];
        }
    }
}
