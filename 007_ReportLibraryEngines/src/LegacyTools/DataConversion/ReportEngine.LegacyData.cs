using System.Collections.Generic;
using System.IO;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>
        /// The entries of a legacy .data file, one per line, in file order.
        /// </summary>
        public static List<string> ReadFromDataFile(string a_strDataFilename)
        {
            return new List<string>(File.ReadAllLines(a_strDataFilename));
        }
    }
}
