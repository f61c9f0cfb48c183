namespace Mercury.Library
{
    /// <summary>
    /// Base form of the Mercury programs' windows (EulaDialog, the delivery, pre-check and review
    /// main forms): the suite's EldefenForm.
    /// </summary>
    public partial class MercuryForm : eldefen.Common.Library.EldefenForm
    {
    }
}
