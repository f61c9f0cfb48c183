namespace Mercury.Library
{
    public partial class MercuryForm
    {
        private string m_strBaseFormText;

        /// <summary>The program's name in the caption; DocumentText (e.g. the file shown) follows it after a dash.</summary>
        public string BaseFormText
        {
            get { return m_strBaseFormText; }
            set { m_strBaseFormText = value; UpdateCaption(); }
        }

        private string m_strDocumentText;

        public string DocumentText
        {
            get { return m_strDocumentText; }
            set { m_strDocumentText = value; UpdateCaption(); }
        }

        private void UpdateCaption()
        {
            Text = string.IsNullOrEmpty(m_strDocumentText) ? m_strBaseFormText : m_strBaseFormText + " - " + m_strDocumentText;
        }
    }
}
