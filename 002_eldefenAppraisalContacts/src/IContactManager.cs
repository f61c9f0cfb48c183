namespace eldefen.Appraisal.Contacts {
    /// <summary>
    /// Contract for contact editors; the Is* flags mark which contact roles apply, and a contact
    /// may hold several roles at once.
    /// </summary>
    interface IContactManager {
        
        #region Properties

        bool IsAppraiser { get; set; }
        bool IsClient { get; set; }
        bool IsLender { get; set; }
        bool IsOwner { get; set; }
        bool IsAgent { get; set; }
        bool IsOther { get; set; }
        bool IsCompany { get; set; }
        bool IsLawyer { get; set; }
        Contact Contact { get; set; }
        bool HasFormDataChanged { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the editor from the manager, with or without an existing contact.
        /// </summary>
        void Load(ContactManager cContactManager);
        void Load(ContactManager cContactManager, Contact cContact);

        /// <summary>
        /// The contact chosen in the editor (a company editor: the individual selected in its list).
        /// </summary>
        Contact GetCurrentSelectedContact();

        #endregion 

    }

}
