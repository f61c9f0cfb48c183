/*
 * Puts the DotNetBar slider behind ISliderControlViewProvider. Value changes raise
 * ValueChangedAction, and the interface's Maximum, Minimum, Tag and Value read and write the base
 * slider's own properties.
 */
namespace eldefen.Common.UI.WinForms.Views
{
	public class Slider : DevComponents.DotNetBar.Controls.Slider, ViewProviders.ISliderControlViewProvider
	{
        /// <summary>
        /// Base OnValueChanged is not called, so whatever it raises is skipped; with no
        /// ValueChangedAction subscriber, a change does nothing.
        /// </summary>
        protected override void OnValueChanged(System.EventArgs e)
        {
            if (ValueChangedAction != null)
                ValueChangedAction();
        }

        public Slider()
        {
        }

        public event Action ValueChangedAction;

        int ViewProviders.ISliderControlViewProvider.Maximum
        {
            get { return Maximum; }
            set { Maximum = value; }
        }

        int ViewProviders.ISliderControlViewProvider.Minimum
        {
            get { return Minimum; }
            set { Minimum = value; }
        }

        object ViewProviders.ISliderControlViewProvider.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        int ViewProviders.ISliderControlViewProvider.Value
        {
            get { return Value; }
            set { Value = value; }
        }
	}
}
