// Stand-in for DevComponents.DotNetBar.TabItem (commercial, not served): one tab of a TabStrip.
namespace DevComponents.DotNetBar
{
    public class TabItem
    {
        public TabItem() { }
        public TabItem(string strText) { Text = strText; }
        public string Text { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
    }
}
