// FieldNavigationRecord / OrderedFieldNavigationDictionary: the tab (edit) and enter order links
// between the fields of one page, built by PageCommand as fields are added.
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public class FieldNavigationRecord
    {
        public FieldNavigationRecord(int a_nEditPosition, int a_nEnterPosition, string a_strEditSort, string a_strEnterSort,
            BaseFieldCommand a_EditPreviousField, BaseFieldCommand a_EnterPreviousField, BaseFieldCommand a_EditNextField)
        {
            EditPosition = a_nEditPosition;
            EnterPosition = a_nEnterPosition;
            EditSort = a_strEditSort;
            EnterSort = a_strEnterSort;
            EditPreviousField = a_EditPreviousField;
            EnterPreviousField = a_EnterPreviousField;
            EditNextField = a_EditNextField;
            EditInsertedBefore = "";
            EnterInsertedBefore = "";
        }

        public int EditPosition { get; set; }
        public int EnterPosition { get; set; }
        public string EditSort { get; set; }
        public string EnterSort { get; set; }
        public BaseFieldCommand EditPreviousField { get; set; }
        public BaseFieldCommand EnterPreviousField { get; set; }
        public BaseFieldCommand EditNextField { get; set; }
        public BaseFieldCommand EnterNextField { get; set; }
        /// <summary>Name of the field this one was inserted before in tab order ("" for none).</summary>
        public string EditInsertedBefore { get; set; }
        /// <summary>Name of the field this one was inserted before in enter order ("" for none).</summary>
        public string EnterInsertedBefore { get; set; }

        public BaseFieldCommand PreviousTabField
        {
            get { return EditPreviousField; }
            set { EditPreviousField = value; }
        }

        public BaseFieldCommand PreviousEnterField
        {
            get { return EnterPreviousField; }
            set { EnterPreviousField = value; }
        }
    }

    /// <summary>
    /// Navigation records of a page keyed by field name, with the page's first field.
    /// </summary>
    public class OrderedFieldNavigationDictionary : Dictionary<string, FieldNavigationRecord>
    {
        public string FirstField { get; set; }
    }
}
