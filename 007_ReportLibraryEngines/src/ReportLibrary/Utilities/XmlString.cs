namespace ReportLibrary.Engines.Reporting.XmlConstants
{
    /// <summary>
    /// Element and attribute names used in form and report XML.
    /// </summary>
    public static class XmlString
    {
        // form file elements used by the legacy data conversion
        public const string FILE = "File";
        public const string LEGACY_DATA = "LegacyData";
        public const string REPORT_DATA_SEQ = "ReportDataSeq";
        public const string A_DATA_CODE = "dataCode";
        public const string A_FORM_ID = "f_id";
        public const string A_TASK_ID = "task_id";

        // positions
        public const string A_X = "x";
        public const string A_X2 = "x2";

        public const string A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED = "onlyWhenFieldDatasNotChanged";
    }
}
