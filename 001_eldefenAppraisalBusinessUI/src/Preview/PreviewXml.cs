using System;
using System.Xml;

namespace eldefen.Appraisal.BusinessUI.Preview
{
	/// <summary>
	/// Reads a property of a preview node: the attribute of that name (null when it is absent).
	/// </summary>
	internal static class xm
	{
		public static string GetXmlProperty(XmlNode a_Node, string a_strName)
		{
			XmlAttribute oAttribute = a_Node.Attributes == null ? null : a_Node.Attributes[a_strName];
			return oAttribute == null ? null : oAttribute.Value;
		}
	}

	/// <summary>
	/// Reads the value of a child element (tag) of a preview node: "true"/"1" for booleans, a
	/// whole number for integers; an absent or unreadable tag gives false or the default.
	/// </summary>
	internal static class Report
	{
		public static bool GetXmlBooleanByTagName(string a_strTag, XmlNode a_Node)
		{
			XmlNode oChild = a_Node[a_strTag];
			if (oChild == null)
				return false;
			string strValue = oChild.InnerText.Trim();
			return strValue == "1" || String.Equals(strValue, "true", StringComparison.OrdinalIgnoreCase);
		}

		public static int GetXmlIntegerByTagName(string a_strTag, XmlNode a_Node, int a_nDefault)
		{
			XmlNode oChild = a_Node[a_strTag];
			int nValue;
			return oChild != null && Int32.TryParse(oChild.InnerText.Trim(), out nValue) ? nValue : a_nDefault;
		}
	}
}
