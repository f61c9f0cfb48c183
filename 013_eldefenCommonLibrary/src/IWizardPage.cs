namespace eldefen.Common.Library
{
  /// <summary>
  /// Each bool return lets a page accept or veto the page change or close.
  /// </summary>
  public interface IWizardPage
  {
    bool OnSetActive();
    bool OnKillActive();
    bool OnWizardBack();
    bool OnWizardNext();
    bool OnWizardClose();

    AlaWizardPage.WizardButtonState WizardState { get; }

    /// <summary>True when the page has a page to go on to.</summary>
    bool CanMove { get; }

    IWizardPage NextWizardPage { get; set; }
    IWizardPage PrevWizardPage { get; set; }
  }
}
