// Stand-in for DevComponents.DotNetBar.TabItem (commercial, not served): one tab of a TabStrip.
namespace DevComponents.DotNetBar
{
    public class TabItem
    {
        public TabItem() { }
        public TabItem(string strText) { Text = strText; }
        public TabItem(System.ComponentModel.IContainer container) { }
        public string Text { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>The page (a TabControlPanel) that a TabControl shows for this tab.</summary>
        public System.Windows.Forms.Control AttachedControl { get; set; }
    }
}
