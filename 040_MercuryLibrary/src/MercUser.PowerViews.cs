namespace Mercury.Library
{
	public partial class MercUser
	{
		/// <summary>The user's id in the Mercury user tables: its entity.</summary>
		public int UserID
		{
			get { return iEntityID; }
		}
	}
}
