using System.Collections;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The form definition node of a form: the report description, the side-by-side view mode
    /// and the collections of fields the form's comparables are built from.
    /// </summary>
    public class FormDefCommand : BaseCommand
    {
        public enum SxSView
        {
            None,
            Full,
            Partial
        }

        public class FieldCollectionRecord
        {
            public string Key;
            public BaseFieldCommand FirstField;
            public int TotalFields;
            public IList Data;
        }

        public List<FieldCollectionRecord> FieldCollections { get; set; }

        public string ReportDescription { get; set; }

        public SxSView ViewMode { get; set; }
    }
}
