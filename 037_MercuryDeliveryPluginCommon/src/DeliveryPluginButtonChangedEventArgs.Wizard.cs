namespace Mercury.DeliveryPlugin.Common
{
    // The button states as the delivery wizard's window (021's MainForm) reads them: each button's caption and
    // whether it is enabled; a button the change does not name reads as empty and disabled.
    public partial class DeliveryPluginButtonChangedEventArgs
    {
        public string BackButtonText { get { return BackButton == null ? null : BackButton.Text; } }
        public string NextButtonText { get { return NextButton == null ? null : NextButton.Text; } }
        public string CancelButtonText { get { return CancelButton == null ? null : CancelButton.Text; } }
        public bool BackButtonEnabled { get { return BackButton != null && BackButton.Enabled; } }
        public bool NextButtonEnabled { get { return NextButton != null && NextButton.Enabled; } }
        public bool CancelButtonEnabled { get { return CancelButton != null && CancelButton.Enabled; } }
    }
}
