namespace Mercury.Library
{
	public partial class MercUser
	{
		/// <summary>The user's id in the Mercury user tables: its entity.</summary>
		public int UserID
		{
			get { return iEntityID; }
		}

		/// <summary>The user's record id, as the order commands record who made a change: UserID.</summary>
		public int RecordID
		{
			get { return UserID; }
		}

		/// <summary>The agency (entity) the user belongs to, whose clients an order can be moved to.</summary>
		public int AgencyID
		{
			get { return iEntityID; }
		}
	}
}
