/*
 * Keeps the grid's settings as attributes in the user settings object, on a node named after the
 * grid and on a node per column beneath it. Values are written and read with the invariant
 * culture, so they come back the same under any locale.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// The grid's own values in the user settings given to Init: attributes of a node named after the
	/// grid, and of a node per column under it.
	/// </summary>
	public partial class alaFileGridView
	{
		private string UserSettingsNode
		{
			// A grid with no Name uses "alaFileGridView"; a Name is encoded so it is a valid XML
			// node name.
			get { return string.IsNullOrEmpty(this.Name) ? "alaFileGridView" : XmlConvert.EncodeLocalName(this.Name); }
		}

		private bool AttributeExistsInUserSettings(string strAttribute, CommonFuncs.enumXMLSettingLevel eLevel)
		{
			// False when no settings object was given, so callers can check before
			// GetAttributeFromUserSettings, which reads m_oUserSettings directly.
			return this.m_oUserSettings != null && this.m_oUserSettings.GetAttribute(this.UserSettingsNode, strAttribute, null) != null;
		}

		private object GetAttributeFromUserSettings(string strAttribute, Type oType)
		{
			return Convert.ChangeType(this.m_oUserSettings.GetAttribute(this.UserSettingsNode, strAttribute, null), oType, CultureInfo.InvariantCulture);
		}

		private void SaveAttributeToUserSettings(string strAttribute, object oValue)
		{
			this.m_oUserSettings.SetAttribute(this.UserSettingsNode, strAttribute, Convert.ToString(oValue, CultureInfo.InvariantCulture));
		}

		private void SaveAttributeToUserSettings(string strAttribute, object oValue, DataGridViewColumn oCol)
		{
			// A column with no DataPropertyName is keyed by its position, e.g. Index 2 gives
			// "col2".
			string strColumn = string.IsNullOrEmpty(oCol.DataPropertyName) ? "col" + oCol.Index : XmlConvert.EncodeLocalName(oCol.DataPropertyName);
			this.m_oUserSettings.SetAttribute(this.UserSettingsNode, strColumn, strAttribute, Convert.ToString(oValue, CultureInfo.InvariantCulture));
		}
	}
}
