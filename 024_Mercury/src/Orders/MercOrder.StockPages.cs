using System;
using System.Data;

namespace Mercury.Orders
{
	// What 023's find order page reads of an order: the company and user it belongs to, and the failure Mercury
	// met when it reached the order through a client integration (macrolink).
	public partial class MercOrder
	{
		string m_strMacrolinkExceptionType;

		/// <summary>The type of the exception Mercury recorded for the order's integration (its row's MACROLINKEXCEPTION), "" for none.</summary>
		public string MacrolinkExceptionType
		{
			get { return m_strMacrolinkExceptionType; }
		}

		void FillMacrolink(DataColumnCollection dccColumns, DataRow drRow)
		{
			m_strMacrolinkExceptionType = dccColumns.Contains("MACROLINKEXCEPTION") && drRow["MACROLINKEXCEPTION"] != DBNull.Value ? drRow["MACROLINKEXCEPTION"].ToString() : "";
		}

		/// <summary>The company the order belongs to (its entity).</summary>
		public int CompanyId
		{
			get { return EntityID; }
		}

		/// <summary>The user the order is assigned to (its assigned contact).</summary>
		public int UserId
		{
			get { return AssignedCertContactID; }
		}

		/// <summary>The exception Mercury recorded for the order's integration, or null when it recorded none.</summary>
		public MacrolinkFailureException CheckForMacrolinkFailureException()
		{
			return String.IsNullOrEmpty(MacrolinkExceptionType) ? null : new MacrolinkFailureException(MacrolinkExceptionType);
		}
	}

	public class MacrolinkFailureException : Exception
	{
		public string ExceptionType { get; private set; }

		public MacrolinkFailureException(string strExceptionType)
			: base("Mercury met an exception of type " + strExceptionType + " reaching the order.")
		{
			ExceptionType = strExceptionType;
		}
	}
}
