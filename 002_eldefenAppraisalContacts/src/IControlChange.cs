/*
 * Lets implementers announce changes through one standard event.
 */
namespace eldefen.Appraisal.Contacts {

    #region Interface IControlChange Definition

    public interface IControlChange {
        /// <summary>
        /// Plain EventArgs carries no detail, only that a change happened.
        /// </summary>
        event System.EventHandler HasChanged;
    }

    #endregion

}
