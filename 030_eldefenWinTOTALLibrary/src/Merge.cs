using System;
using System.Collections;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.XmlData.TOTAL;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// Merges forms of another saved report (the source chosen in frmMerge) into the open report, then saves it.
	/// </summary>
	public class Merge
	{
		/// <summary>
		/// MergeForms brings the forms only; MergeData brings them with the source's values where the open report's
		/// fields are empty; Clone brings them with all the source's values, over the open report's.
		/// </summary>
		public enum eMergeOptions { MergeForms, MergeData, Clone }

		/// <summary>
		/// Merges the forms of strSourceFile whose codes are in alFormsList into oReport and saves it. Returns the
		/// codes of the forms that could not be merged (no form file for them).
		/// </summary>
		public static ArrayList MergeReport(alaReport oReport, string strSourceFile, eMergeOptions eOptions, ArrayList alFormsList)
		{
			ArrayList alNotMerged = new ArrayList();
			using (TotalXmlData oSource = new TotalXmlData(strSourceFile, true))
			{
				foreach (TotalXmlData.FormData oForm in oSource.Forms)
				{
					if (!alFormsList.Contains(oForm.FormCode))
						continue;
					if (!oReport.MergeForm(oForm, eOptions != eMergeOptions.MergeForms, eOptions == eMergeOptions.Clone))
						alNotMerged.Add(oForm.FormCode);
				}
			}
			oReport.Save(alaReport.SaveOptions.None);
			return alNotMerged;
		}
	}
}
