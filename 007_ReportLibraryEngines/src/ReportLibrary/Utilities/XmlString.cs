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
        public const string A_Y = "y";
        public const string A_Y2 = "y2";
        public const string A_HEIGHT = "height";
        public const string A_X_INCREASES = "xincreases";
        public const string A_X2_INCREASES = "x2increases";
        public const string A_Y_INCREASES = "yincreases";
        public const string A_Y2_INCREASES = "y2increases";

        // tables: the table's id and last row, a cell's row and column (and where it ends)
        public const string A_TABLE_ID = "tableid";
        public const string A_LAST_ROW = "lastrow";
        public const string A_ROW = "row";
        public const string A_COLUMN = "column";
        public const string A_ROW_END = "rowend";
        public const string A_COLUMN_END = "columnend";

        public const string A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED = "onlyWhenFieldDatasNotChanged";
    }
}
