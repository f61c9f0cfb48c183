/*
 * Controls the form-choice view: it decides whether forms may be picked, keeps the chosen forms in
 * TotalProperties, shows the package info dialog, and fills a grid of supported forms. The dialog
 * opens only while no answer is cached or when forced, and the answer is then cached in
 * GlobalContext. LoadGrid reads TotalProperties and Plugin state, so both must be set before it
 * runs. On a first load it copies fixed rows from a configuration table; on later loads it filters
 * the grid's existing rows down to FormsToInclude.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Library.Alternative;
using eldefen.Common.Library.Xml;
using eldefen.Common.Controls;
using eldefen.Mercury.Library;
using eldefen.Mercury.Library.Controls;
using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    internal class AIReadyChooseFormsViewController : ViewControllerBase<StockPages.AIReadyChooseFormsPage>
    {
        public bool AllowFormSelection
        {
            get
            {
                // only allow form selection if 
                // a) the TVL is custom
                //  AND
                // b) the AI report has a preference option
                return TotalProperties.TransmittalForm == ValidationFormType.Custom && Plugin.DeliveryReport.Xml.AlternativeReport != null;
            }
        }

        public List<AIReadySupportedForm> FormsToInclude
        {
            get { return TotalProperties.FormsToIncludeInAIPackage; }
            set { TotalProperties.FormsToIncludeInAIPackage = value; }
        }

        public DialogResult ShowInfoDialog(IWin32Window window, bool forceShow)
        {
            // The unboxing cast throws if the stored value is not a DialogResult; None means no
            // answer has been stored yet.
            var result = (DialogResult)GlobalContext.Instance[GlobalContextKeys.ShowAIInfoResult];

            if ( result == DialogResult.None || forceShow == true )
            {
                // show the AI Ready Package Message
                result = new AIReadyPackageInfo().ShowDialog(window);

                // Only an OK answer writes the lowercase "true" setting to the user config and
                // saves it, but any answer is cached below, so later unforced calls skip the
                // dialog.
                if ( result == DialogResult.OK )
                {
                    GlobalContext.Instance.User.Config.Settings["ShowAIInfoDialogKey"].Value = bool.TrueString.ToLowerInvariant();
                    GlobalContext.Instance.User.Config.Save();
                }

                GlobalContext.Instance[GlobalContextKeys.ShowAIInfoResult] = result;

            }
            return result;
        }

        public void LoadGrid(alaDataGridView dgv, bool includeSupported)
        {
            // A null or empty FormsToInclude takes the first-load path, which picks configuration
            // rows by index. The table needs at least five rows, or seven when the AIMS row (index
            // 6) is added. For example, a Fnma1004c form with ArborRequired takes rows 3 and 4.
            if ( FormsToInclude == null || FormsToInclude.Count == 0 )
            {
                // get the data source
                DataTable supportedForms = new ConfigurationProvider().GetDataTable( "SupportedAIReadyForm", "2.0" );
                // Clone copies only the schema, so ImportRow can then add the chosen rows with
                // their values.
                DataTable dataTable = supportedForms.Clone();

                // merge the desired forms into the grid
			    if ( TotalProperties.TransmittalForm == ValidationFormType.Fnma1004c )
			    {
			        dataTable.ImportRow( supportedForms.Rows[3] );

			        if ( TotalProperties.ArborRequired == true )
			            dataTable.ImportRow( supportedForms.Rows[4] );
			    }
                else
                {
                    dataTable.ImportRow(supportedForms.Rows[0]);
                    dataTable.ImportRow(supportedForms.Rows[1]);
                    dataTable.ImportRow(supportedForms.Rows[2]);
                    dataTable.ImportRow(supportedForms.Rows[4]);

                    if (TotalProperties.AIMSReport != null)
                    {
                        dataTable.ImportRow(supportedForms.Rows[6]);
                    }
                }

                dgv.DataSource = dataTable;
            }
            else
            {
                // Only membership in this array is used below, so the output rows keep the grid's
                // existing order whatever order the query produces.
                AIReadySupportedForm[] forms = new[] { 
                        AIReadySupportedForm.FHLMC1073, 
                        AIReadySupportedForm.FHLMC1073ADD, 
                        AIReadySupportedForm.FNMA1004, 
                        AIReadySupportedForm.FHLMC2055, 
                        AIReadySupportedForm.FNMA1004C, 
                        AIReadySupportedForm.Aims, 
                        AIReadySupportedForm.UCDPSSR, };

                forms = (from f in forms where FormsToInclude.Contains(f) orderby f == AIReadySupportedForm.Aims descending select f).ToArray();

                // This path reads the grid's current data source, so an earlier load must have set
                // one. Enum.Parse throws for a code that is not an AIReadySupportedForm name. For
                // example, grid rows FNMA1004 and Aims with FormsToInclude {Aims} leave only the
                // Aims row.
                var dataView = from DataRow r in dgv.DataSource.AsDataView().Table.Rows
                               where forms.Contains((AIReadySupportedForm)Enum.Parse(typeof(AIReadySupportedForm), r["code"].ToString()))
                               select r;

                var itemArrays = dataView.Select(dr => dr.ItemArray);

                // The clone takes the schema, and each kept row's values are added to it as a new
                // row.
                DataTable t = dgv.DataSource.AsDataView().Table.Clone();
                itemArrays.ForEach(dr => t.Rows.Add(dr));
                dgv.DataSource = t;
            }

            try
            {
                // When AlsoRequest2005 is true, the last row is dropped: with 4 rows, Take(3)
                // keeps the first three. With one row or none, CopyToDataTable throws on the empty
                // sequence; the catch ignores it and the grid keeps its current source.
                var count = dgv.DataSource.AsDataView().Table.AsEnumerable().Count();

                if (Plugin.DeliveryOrder.AlsoRequest2005 == true)
                {
                    dgv.DataSource = dgv.DataSource.AsDataView().Table.AsEnumerable().Take(count - 1).CopyToDataTable();
                }
            }
            catch (Exception e)
            {
            }
        }

    }
}
