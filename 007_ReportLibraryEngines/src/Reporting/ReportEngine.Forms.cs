namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>The forms loaded in the engine, in report order (what Forms counts and indexes by number).</summary>
        internal FormCollection FormsInOrder
        {
            get { return m_fcForms; }
        }
    }
}
