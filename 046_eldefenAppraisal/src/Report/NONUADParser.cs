/*
 * Holds an on/off switch for a report field parser, ParserEnabled, which starts false and changes
 * only through its setter. ParseField is the entry point: it takes any report field command and
 * returns an int result code.
 */
using System;
using System.Windows.Forms;

// local references
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting.Commands;


namespace eldefen.Appraisal.Report
{
	public class NONUADParser
	{
		#region members
		private System.Guid m_guidProcessingID;
		private bool m_bEnabled = false;
		#endregion

		#region properties
		public bool ParserEnabled
		{
			set	{m_bEnabled = value;}
			get	{return m_bEnabled;}
		}
		#endregion

		#region parser
		/// <summary>
		/// Accepts any BaseFieldCommand, while the private helpers below take only EditCommand
		/// fields.
		/// </summary>
		public int ParseField(BaseFieldCommand a_Field){return 0;}

		private void ClearChildFields(BaseFieldCommand a_Field, params string[] a_Fields){}
		private void ClearChildFields(BaseFieldCommand a_Field, bool bClearParent, params string[] a_Fields){}
		private int ReplicateRoomCountFields(EditCommand a_Field){return 0;}
		private int ParseActualEffectiveAge(EditCommand a_Field){return 0;}
		private int ParsePorchPatioDeck(EditCommand a_Field){return 0;}
		private int ParseGarageCarport(EditCommand a_Field){return 0;}
		private int ParseHeatCooling(EditCommand a_Field){return 0;}

		private string GetCompPrefix(string strFieldName){return null;}

		private int InStr(string strSource, string strStringToFind){return 0;}
		private int InStr(int nStart, string strSource, string strStringToFind){return 0;}
		#endregion
	}
}
