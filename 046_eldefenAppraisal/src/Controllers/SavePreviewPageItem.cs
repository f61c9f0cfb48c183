/*
 * Pairs one display page with the metafile path it is written to, so SavePreview can pass both as
 * a single state object to SavePagePreviewCallback, pooled or inline.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Controllers
{
    class SavePreviewPageItem
    {
        private PageCommand m_Page;
        private string m_strEmfPath;

        public PageCommand Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }
        public string EMFPath
        {
            get { return m_strEmfPath; }
            set { m_strEmfPath = value; }
        }
        public SavePreviewPageItem()
        {

        }
        /// <summary>
        /// SavePreview builds each item through this constructor, setting both values together.
        /// </summary>
        public SavePreviewPageItem(PageCommand page, string emfPath)
        {
            this.m_Page = page;
            this.m_strEmfPath = emfPath;
        }
    }
}
