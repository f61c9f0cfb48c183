// Stands in for eldefen.Common.Database (the desktop's local user database), which no part of
// the tree holds: the tables are kept in the XML file the caller names, one element per row.
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace eldefen.Common.Database
{
	public class clsDatabase
	{
		private readonly string m_strFile;
		private readonly string m_strPassword;

		public clsDatabase(string strFile, string strPassword)
		{
			m_strFile = strFile;
			m_strPassword = strPassword;
		}

		/// <summary>
		/// Sets the columns of strSet ("A = 1, B = 'x'") in the table's row whose first column
		/// has that value, adding the row when there is none.
		/// </summary>
		public void Update(string strTable, string strSet)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			if (File.Exists(m_strFile))
				xmlDoc.Load(m_strFile);
			else
				xmlDoc.AppendChild(xmlDoc.CreateElement("Database"));

			MatchCollection arrColumns = Regex.Matches(strSet, @"(\w+)\s*=\s*(?:'([^']*)'|([^,]+))");
			string strKey = arrColumns[0].Groups[1].Value;
			string strKeyValue = arrColumns[0].Groups[2].Success ? arrColumns[0].Groups[2].Value : arrColumns[0].Groups[3].Value.Trim();
			XmlElement xmlRow = null;
			foreach (XmlElement xmlOld in xmlDoc.DocumentElement.GetElementsByTagName(strTable))
				if (xmlOld.GetAttribute(strKey) == strKeyValue)
					xmlRow = xmlOld;
			if (xmlRow == null)
				xmlRow = (XmlElement)xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement(strTable));
			foreach (Match oColumn in arrColumns)
				xmlRow.SetAttribute(oColumn.Groups[1].Value, oColumn.Groups[2].Success ? oColumn.Groups[2].Value : oColumn.Groups[3].Value.Trim());

			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_strFile)));
			xmlDoc.Save(m_strFile);
		}
	}
}
