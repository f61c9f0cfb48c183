namespace eldefen.Common.Controls
{
    partial class HoverButton
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
