namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>The forms loaded in the engine, in report order.</summary>
        public FormCollection Forms
        {
            get { return m_fcForms; }
        }
    }
}
