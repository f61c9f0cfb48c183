using Eldefen.Mercury;
using eldefen.Common.Library;

namespace Mercury.Library
{
    /// <summary>
    /// Makes the message boxes MercMessage shows.
    /// </summary>
    public static class UIFactory
    {
        public static MercMessageBox GetAppMessageBox()
        {
            return new MercMessageBox();
        }

        public static MercCompoundMessageBox GetCompoundMessageBox()
        {
            return new MercCompoundMessageBox();
        }
    }

    /// <summary>
    /// The suite's CompoundMessageBox with the members MercMessage drives: Run shows it modally,
    /// DefaultResult picks the default button's answer, ControlResult is the "don't show again" box.
    /// </summary>
    public class MercCompoundMessageBox : CompoundMessageBox
    {
        public System.Windows.Forms.DialogResult DefaultResult { get; set; }

        public bool ControlResult { get { return DontShowAgainResult; } }

        public System.Windows.Forms.DialogResult Run()
        {
            ShowDialog();
            if (DialogResult == System.Windows.Forms.DialogResult.None)
                DialogResult = DefaultResult;
            return DialogResult;
        }
    }
}
