// FormItemInfo: one form file the engine knows of before it is loaded (where it is, whether it
// is read from a zip and whether it is loaded on first use), with the engine's list of them.
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting
{
    public class FormItemInfo
    {
        private readonly object m_ZipSyncRoot = new object();

        /// <summary>File name of the form as the report names it.</summary>
        public string FormFile { get; set; }

        /// <summary>Full path of the form file, or of the zip that holds it.</summary>
        public string FilePath { get; set; }

        /// <summary>The form is read out of a zip file.</summary>
        public bool ZipSupport { get; set; }

        /// <summary>The form is loaded the first time it is shown.</summary>
        public bool LoadLazy { get; set; }

        /// <summary>Lock taken while the form's zip is read.</summary>
        public object ZipSyncRoot
        {
            get { return m_ZipSyncRoot; }
        }
    }

    public partial class ReportEngine
    {
        private readonly List<FormItemInfo> m_FormItemInfoList = new List<FormItemInfo>();
    }
}
