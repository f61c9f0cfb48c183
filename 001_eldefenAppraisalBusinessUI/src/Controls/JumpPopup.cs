namespace eldefen.Appraisal.BusinessUI.Controls
{
    using System.Drawing;
    using System.Windows.Forms;
    using ReportLibrary.Engines.Reporting.Commands;

    /// <summary>
    /// The list of a page's jump-to sections that FormsGrid shows in its JUMPTO mode; choosing
    /// one raises OnJumpToSection with the page and the first field of the section (or the
    /// section's id when it holds no field).
    /// </summary>
    internal class JumpPopup : ContextMenuStrip
    {
        public delegate void OnJumpToSectionHandler(PageCommand oPage, string strFieldName);
        public event OnJumpToSectionHandler OnJumpToSection;

        public void ShowSections(PageCommand a_Page, Control a_Control, Point a_Location)
        {
            Items.Clear();
            foreach (SectionCommand oSection in a_Page.FindCommands<SectionCommand>())
            {
                var lstFields = oSection.FindCommands<BaseFieldCommand>();
                string strField = lstFields.Count > 0 ? lstFields[0].FieldName : oSection.SectionID;
                Items.Add(oSection.SectionID ?? strField, null, (o, e) => OnJumpToSection?.Invoke(a_Page, strField));
            }
            if (Items.Count > 0)
                Show(a_Control, a_Location);
        }
    }
}
