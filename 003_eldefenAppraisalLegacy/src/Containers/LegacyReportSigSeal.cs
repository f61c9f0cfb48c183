/*
 * Holds the placement of a report's signature image and, separately, of a seal image: a file, X
 * and Y offsets, and a width and height for each, plus type and user strings. All values,
 * including the numeric ones, are stored as strings with no parsing or checks, and every field is
 * null until its setter runs.
 */
using System;

namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// Summary description for LegacyReportSigSeal.
	/// </summary>
	public class LegacyReportSigSeal
	{
		private string		strType;
		private string		strFile;
		private string		strUserCode;
		private string		strUserFullName;
		/// <summary>
		/// Offsets and sizes are strings; converting them to numbers is left to whoever reads them.
		/// </summary>
		private string		strOffsetX;
		private string		strOffsetY;
		private string		strWidth;
		private string		strHeight;

		#region Sigs And Seals... Custom-Seal Mod
		/// <summary>
		/// The seal fields mirror the signature's geometry fields but are stored apart, so a seal
		/// can have its own file, offset and size.
		/// </summary>
		private string strSealFile;
		private string strSealOffsetX;
		private string strSealOffsetY;
		private string strSealWidth;
		private string strSealHeight;
		#endregion

		#region Accessors
		public string SealFile
		{
			get { return this.strSealFile;}
			set { this.strSealFile = value;}
		}
		public string SealOffsetX
		{
			get { return this.strSealOffsetX;}
			set { this.strSealOffsetX = value;}
		}
		public string SealOffsetY
		{
			get { return this.strSealOffsetY;}
			set { this.strSealOffsetY = value;}
		}
		public string SealWidth
		{
			get { return this.strSealWidth;}
			set { this.strSealWidth = value;}
		}
		public string SealHeight
		{
			get { return this.strSealHeight;}
			set { this.strSealHeight = value;}
		}
		public string Type
		{
			get { return this.strType;}
			set { this.strType = value;}
		}
		public string File
		{
			get { return this.strFile;}
			set { this.strFile = value;}
		}
		public string UserCode
		{
			get { return this.strUserCode;}
			set { this.strUserCode = value;}
		}
		public string UserFullName
		{
			get { return this.strUserFullName;}
			set { this.strUserFullName = value;}
		}
		public string OffsetX
		{
			get { return this.strOffsetX;}
			set { this.strOffsetX = value;}
		}
		public string OffsetY
		{
			get { return this.strOffsetY;}
			set { this.strOffsetY = value;}
		}
		public string Width
		{
			get { return this.strWidth;}
			set { this.strWidth = value;}
		}
		public string Height
		{
			get { return this.strHeight;}
			set { this.strHeight = value;}
		}
		#endregion
	}
}
