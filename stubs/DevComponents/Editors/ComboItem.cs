// Stand-in for DevComponents.Editors.ComboItem (commercial, not served): one item of a DotNetBar combo box, its text and value.
namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString() { return Text ?? ""; }
    }
}
