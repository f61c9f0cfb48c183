using ContactInfoTypes = Mercury.Orders.Controls.OrderContactInfo.ContactInfoTypes;

namespace Mercury.Orders
{
	/// <summary>
	/// The contact values OrderContactInfo shows for each contact of the order. Appraiser and
	/// supervisor details are hidden (empty) on a double-blind order, client details when
	/// ShowClientContactInformation is false.
	/// </summary>
	public partial class MercOrder
	{
		private string[] ContactFields(ContactInfoTypes eType)
		{
			// company, contact, address1, address2, city, state, zip, phone, fax, email
			switch (eType)
			{
				case ContactInfoTypes.Appraiser:
					return DoubleBlind ? null : new[] { AppraiserCompany, AppraiserContact, AppraiserAddress1, AppraiserAddress2, AppraiserCity, AppraiserState, AppraiserZip, AppraiserPhone, AppraiserFax, AppraiserEmail };
				case ContactInfoTypes.Supervisor:
					return DoubleBlind ? null : new[] { SupervisorCompany, SupervisorContact, SupervisorAddress1, SupervisorAddress2, SupervisorCity, SupervisorState, SupervisorZip, SupervisorPhone, SupervisorFax, SupervisorEmail };
				case ContactInfoTypes.Client:
					return !ShowClientContactInformation ? null : new[] { ClientCompany, ClientContact, ClientAddress1, ClientAddress2, ClientCity, ClientState, ClientZip, ClientPhone, ClientFax, ClientEmail };
				case ContactInfoTypes.Lender:
					return new[] { LenderCompany, LenderContact, LenderAddress1, LenderAddress2, LenderCity, LenderState, LenderZip, LenderPhone, LenderFax, LenderEmail };
				case ContactInfoTypes.BillTo:
					return new[] { BillToCompany, BillToContact, BillToAddress1, BillToAddress2, BillToCity, BillToState, BillToZip, BillToPhone, BillToFax, BillToEmail };
				case ContactInfoTypes.ShipTo:
					return new[] { ShipToCompany, ShipToContact, ShipToAddress1, ShipToAddress2, ShipToCity, ShipToState, ShipToZip, ShipToPhone, ShipToFax, ShipToEmail };
			}
			return null;
		}

		private string ContactField(ContactInfoTypes eType, int nField)
		{
			string[] astrFields = ContactFields(eType);
			return astrFields == null ? "" : (astrFields[nField] ?? "").Trim();
		}

		public string UpdateContactCompany(ContactInfoTypes eType) { return ContactField(eType, 0); }
		public string UpdateContactName(ContactInfoTypes eType) { return ContactField(eType, 1); }

		/// <summary>Address1, then Address2 after a space when there is one.</summary>
		public string UpdateContactAddress(ContactInfoTypes eType)
		{
			return (ContactField(eType, 2) + " " + ContactField(eType, 3)).Trim();
		}

		/// <summary>"City, ST 12345"; the comma only when both a city and a state or zip are there.</summary>
		public string UpdateContactCityStateZip(ContactInfoTypes eType)
		{
			string strCity = ContactField(eType, 4);
			string strStateZip = (ContactField(eType, 5) + " " + ContactField(eType, 6)).Trim();
			return strCity != "" && strStateZip != "" ? strCity + ", " + strStateZip : strCity + strStateZip;
		}

		public string UpdateContactPhone(ContactInfoTypes eType) { return ContactField(eType, 7); }
		public string UpdateContactFax(ContactInfoTypes eType) { return ContactField(eType, 8); }
		public string UpdateContactEmail(ContactInfoTypes eType) { return ContactField(eType, 9); }
	}
}
