namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// This class contains a Superform field name, its text, and flags to determine
	/// whether it was added after a form was frozen and was properly added as a modified field.
	/// Every report has an ArrayList to store these objects.
	/// </summary>
	public class SuperField
	{
		private string m_strFieldName;
		private string m_strFieldText;
		private string m_strFieldType;
		private string m_strAddedVersion;
    
    /// <summary>
    /// This constructor leaves all four fields null until the properties are set.
    /// </summary>
    public SuperField() { }

		/// <summary>
		/// Values are stored exactly as passed. None of them is checked or parsed.
		/// </summary>
		public SuperField(string strFieldName, string strFieldText, string strFieldType, string strAddedVersion)
		{
			m_strFieldName = strFieldName;
			m_strFieldText = strFieldText;
			m_strFieldType = strFieldType;
			m_strAddedVersion = strAddedVersion;
		}
    
    /// <summary>
    /// The key a report keeps the field under: its name.
    /// </summary>
    public string Key
    {
      get { return m_strFieldName; }
    }

    public string FieldName
    {
      get { return m_strFieldName; } set { m_strFieldName = value; }
    }

    public string FieldText
    {
      get { return m_strFieldText; } set { m_strFieldText = value; }
    }
		//-------------------------------------------------
		//		FieldType		Accessors
		//-------------------------------------------------
		public string FieldType
		{
			get {return m_strFieldType;} set {m_strFieldType = value;}
		}

		//-------------------------------------------------
		//		AddedVersion	Accessors
		//-------------------------------------------------
    public string AddedVersion
    {
      get { return m_strAddedVersion; } set { m_strAddedVersion = value; }
    }
  }
}
