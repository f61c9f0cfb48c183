namespace Mercury.Delivery.Model
{
    /// <summary>
    /// Interface for updating wizard buttons.
    /// </summary>
    internal interface IUpdateWizardButtons
    {
        #region Methods

        /// <summary>
        /// Update the "back" button.
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <param name="strText"></param>
        /// <param name="bVisible"></param>
        void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>
        /// Update the "next" button.
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <param name="strText"></param>
        /// <param name="bVisible"></param>
        /// <param name="bForceTextChange"></param>
        void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange);

        /// <summary>
        /// Update the "cancel" button.
        /// </summary>
        /// <param name="bEnabled"></param>
        /// <param name="strText"></param>
        /// <param name="bVisible"></param>
        void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>Presses a wizard button for the user (after what the page does first), once the page shown has been placed.</summary>
        void PressButton(DeliveryPluginPageButtons button, System.Action before);

        #endregion
    }
}
