namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// This class holds the name of a field on a Superform, and whether or not it is
	/// locked (cannot be edited).  We also migrated this class into the Field Manager
	/// </summary>
	public class LegacyLockedField
	{
		private string m_strFieldName;
		private bool m_bLocked;

		/// <summary>
		/// Name and lock state can be changed after construction.
		/// </summary>
		public LegacyLockedField(string strFieldName, bool bLocked)
		{
			m_strFieldName = strFieldName;
			m_bLocked = bLocked;
		}

		public string FieldName
		{
			get {return m_strFieldName;}
      set { m_strFieldName = value; }
		}

		public bool Locked
		{
			get{return m_bLocked;}
      set { m_bLocked = value; }
		}
	}
}
