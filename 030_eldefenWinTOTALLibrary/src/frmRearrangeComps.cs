/*
 * Shows the comps of one type from a report in a grid, lets the user reorder and edit them, and
 * writes ticked rows back into the report's comps grid. PopulateGrid reads the report's underlying
 * dataset and adds one row per comp, with "No Comp n" placeholders for comps without an address.
 * It then fills indicated values, totals net adjustments, computes weights and moves placeholders
 * to the bottom. OK and Apply call ApplyChanges, which writes fields by comp number, stores
 * weights as fractions, redraws the comps, raises OnPropertiesArranged and flags the comp
 * manager's sort order. The field-key strings must be set through SetPropertyType before any
 * report field is read or written.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Appraisal.Report;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
    public partial class frmRearrangeComps : EldefenForm
    {
        /// <summary>
        /// The flag is passed through unchanged to subscribers of OnPropertiesArranged.
        /// </summary>
        public delegate void OnPropertiesArrangedHandler(bool bPushToSxS);
        public event OnPropertiesArrangedHandler OnPropertiesArranged;
        /// <summary>
        /// Raises OnPropertiesArranged only when a handler is attached. It is internal, so other
        /// forms in the library such as frmOldComps can trigger it.
        /// </summary>
        internal void PropertiesArranged(bool bPushToSxS)
        {
            if (this.OnPropertiesArranged != null)
                this.OnPropertiesArranged(bPushToSxS);
        }

        /// <summary>
        /// The report passed to the constructor, which is edited in place; callers holding it see
        /// every change ApplyChanges makes.
        /// </summary>
        private alaReport m_oReport;
        /// <summary>
        /// Set to Rectangle.Empty when the mouse press was not on a row, which stops
        /// dgComps_MouseMove from acting.
        /// </summary>
        private System.Drawing.Rectangle dragBoxFromMouseDown;
        private int m_lrowIndexFromMouseDown;
        private int m_lrowIndexOfItemUnderMouseToDrop;

        /// <summary>
        /// Must be assigned through CurrentCompManager before ApplyChanges runs, because
        /// ApplyChanges sets SortOrderChanged on it.
        /// </summary>
        private BaseCompInformation m_CurrentCompManager;
        /// <summary>
        /// The comp type whose comps are listed. SetPropertyType sets it, and ApplyChanges resets
        /// it to Sale.
        /// </summary>
        private CompManagerType m_LastCompManagerType;
        /// <summary>
        /// One slot per Sale comp. OrderChanged compares a new order against it index by index.
        /// </summary>
        private int[] m_Order;

        // Fields not shown in the grid
        string AD_ADDR1;
        /// <summary>
        /// Each key is the base field name, an underscore and the comp type, and it selects fields
        /// in IntegratedCompsGrid.
        /// </summary>
        string PR_SALEPR1;
        string DT_SALTIM1;
        string SF_GLA;
        string SF_GBA;
        string ADJSALEPRC_ADJ;
        string PROX1;
        string NETADJ_ADJ;
        string NETADJPCT_ADJ;
        string GRSADJPCT_ADJ;

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.GlassButton cmdCancel;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.HeaderPanel pnlMain;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Panel panelButtons;
        private eldefen.Common.Controls.GlassButton cmdMoveFormDown;
        private eldefen.Common.Controls.GlassButton cmdMoveFormUp;
        private eldefen.WinTOTAL.Controls.alaDataGridView dgComps;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CompNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn GrossAdj;
        private System.Windows.Forms.DataGridViewTextBoxColumn IndValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weight;
        private System.Windows.Forms.DataGridViewTextBoxColumn SalesDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Proximity;
        private System.Windows.Forms.DataGridViewTextBoxColumn GLA;
        private System.Windows.Forms.ComboBox cmbPropertyType;
        private eldefen.Common.Controls.GlassButton cmdApply;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Write-only; nothing in this form reads it back except ApplyChanges, through the field.
        /// </summary>
        public BaseCompInformation CurrentCompManager
        {
            set { m_CurrentCompManager = value; }
        }

        /// <summary>
        /// Fills the type combo, sets the Sale field keys, sizes m_Order, selects the first combo
        /// item and populates the grid. The report must offer at least one comp type, because
        /// setting SelectedIndex to 0 on an empty combo throws.
        /// </summary>
        public frmRearrangeComps(alaReport oReport)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_oReport = oReport;
            cmbPropertyType.Items.AddRange(oReport.CompTypes);
            SetPropertyType(CompManagerType.Sale);
            this.m_LastCompManagerType = CompManagerType.Sale;

            this.m_Order = new int[oReport.CompTypeMap[CompManagerType.Sale].Comps().Count];

            m_LastCompManagerType = CompManagerType.Sale;
            this.cmbPropertyType.SelectedIndex = 0;
            PopulateGrid();

            // Setup Special handling
            this.AD_ADDR1 = "AD_ADDR1" + "_" + CompManagerType.Sale;
            this.PR_SALEPR1 = "PR_SALEPR1" + "_" + CompManagerType.Sale;
            this.DT_SALTIM1 = "DT_SALTIM1" + "_" + CompManagerType.Sale;
            this.SF_GLA = "SF_GLA" + "_" + CompManagerType.Sale;
            this.SF_GBA = "SF_GBA" + "_" + CompManagerType.Sale;
            this.ADJSALEPRC_ADJ = "ADJSALEPRC_ADJ" + "_" + CompManagerType.Sale;
            this.PROX1 = "PROX1" + "_" + CompManagerType.Sale;
            this.NETADJ_ADJ = "NETADJ_ADJ" + "_" + CompManagerType.Sale;
            this.NETADJPCT_ADJ = "NETADJPCT_ADJ" + "_" + CompManagerType.Sale;
            this.GRSADJPCT_ADJ = "GRSADJPCT_ADJ" + "_" + CompManagerType.Sale;

        }

        #region A Note About Moving Comps
        /*
        +----------------------------------------------------------------------------------+
        | (1) MOVE COMPS UP/DOWN														   |
        |			1.1 Move the Row (Up/Down)        										|
        |                                                                                  |
        |																				   | 
        | (2) REARRANGE COMPS														       |
        |			2.1 	Rearrange the DataGridView      								   |
        |			2.2 	Check to See if Reordering Is Necessary							   |
        |			2.3 	Reorder sxs Form												   |
        |			2.4 	Reorder the Comps (Can Be by way of sxs See '2.3')			   |
        |			2.5 	Reset the Comp Manager to Render Comps							   |
        |			2.6 	Draw the Comps													   |
        |			     																   |
        +----------------------------------------------------------------------------------+
        */
        #endregion

        #region Action Buttons
        // Move Column Up
        private void cmdMoveFormUp_Click(object sender, System.EventArgs e)
        {
            // Needs a current cell. With one row or none, or when the current row is already at
            // the top, nothing happens. Otherwise the row swaps with the one above. For example, a
            // current row 3 moves to index 2 and becomes ticked, and the row pushed down to 3
            // loses its tick, so ApplyChanges no longer writes it.
            if (this.dgComps.Rows.Count <= 1)
                return;

            // Get the Current Row and the Selected Rows (e.g. '4' to be replaced with '5'... Make Row Specific)
            int nCurRow = this.dgComps.CurrentCell.RowIndex;
            DataGridViewRow oRow = this.dgComps.Rows[nCurRow];

            if (nCurRow == 0)
                return;

            // Remove the row and insert it above next
            this.dgComps.Rows.Remove(oRow);
            this.dgComps.Rows.Insert(nCurRow - 1, oRow);

            this.dgComps.Rows[nCurRow - 1].Cells[this.Column1.Index].Value = "1";
            this.dgComps.Rows[nCurRow].Cells[this.Column1.Index].Value = "";
            return;
        }

        // Move Column Down
        private void cmdMoveFormDown_Click(object sender, System.EventArgs e)
        {
            // Mirrors the up move, but also refuses to move past a row below that is ticked "1". A
            // row therefore only moves down over unticked rows, taking the tick with it.
            if (this.dgComps.Rows.Count <= 1)
                return;

            // Get the Current Row and the Selected Rows (e.g. '4' to be replaced with '5'... Make Row Specific)
            int nCurRow = this.dgComps.CurrentCell.RowIndex;
            DataGridViewRow oRow = this.dgComps.Rows[nCurRow];

            if (nCurRow == (this.dgComps.Rows.Count - 1))
                return;

            if (this.dgComps.Rows[nCurRow + 1].Cells[this.Column1.Index].Value != null && this.dgComps.Rows[nCurRow + 1].Cells[this.Column1.Index].Value.ToString() == "1")
                return;

            // Remove the row and insert it above next
            this.dgComps.Rows.Remove(oRow);
            this.dgComps.Rows.Insert(nCurRow + 1, oRow);

            this.dgComps.Rows[nCurRow + 1].Cells[this.Column1.Index].Value = "1";
            this.dgComps.Rows[nCurRow].Cells[this.Column1.Index].Value = "";
            return;
        }

        // Apply and Close
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Applies without the confirmation message and then closes.
            this.ApplyChanges();
            this.Close();
        }

        // Apply
        private void cmdApply_Click(object sender, System.EventArgs e)
        {
            // Applies with the confirmation message and keeps the form open.
            this.ApplyChanges(true);
        }

        #endregion
        #region Service/C&C Routines

        /// <summary>
        /// Clicking the first column's header applies changes. Clicking any other header moves the
        /// down button so that it lines up with that column, using the visible part of the column
        /// plus the grid's left edge plus 2 pixels. For example, a column starting at 120 in a grid
        /// at 10 gives Left = 132.
        /// </summary>
        private void dgComps_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Rectangle r = dgComps.GetColumnDisplayRectangle(e.ColumnIndex, true);

            if (e.ColumnIndex == 0)
                cmdApply_Click(null, System.EventArgs.Empty);
            else
                this.cmdMoveFormDown.Left = r.Left + dgComps.Left + 2;
        }
        /// <summary>
        /// An empty selection is ignored. For every other choice the grid is rebuilt with the Sale
        /// field keys, whichever type was picked.
        /// </summary>
        private void cmbPropertyType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbPropertyType.SelectedIndex == -1)
                return;

            {
                SetPropertyType(CompManagerType.Sale);
                PopulateGrid();
            }
        }

        // All Service & Control Routines

        #region Control & Service Procedures

        private void ResetRowOrderTags()
        {
            int nIndex;

            // Set the 'Tag' for the Current Row accordingly (e.g. 0 to 1, 1 to 2, ..., n to 1)
            for (int nRow = 0; nRow < this.dgComps.Rows.Count; nRow++)
            {
                // Each row looks for a row whose Column1 tag equals its own tag plus one (a null
                // tag counts as 0) and takes that value if one exists. Rows are processed top to
                // bottom, so tags 0,1,2 become 1,2,2: the last row finds no 3 and keeps 2.
                nIndex = Convert.ToInt32(this.dgComps.Rows[nRow].Cells[this.Column1.Index].Tag) + 1;
                foreach (DataGridViewRow oRow in this.dgComps.Rows)
                    if (Convert.ToInt32(oRow.Cells[this.Column1.Index].Tag) == nIndex)
                    {
                        this.dgComps.Rows[nRow].Cells[this.Column1.Index].Tag = nIndex;
                        break;
                    }
            }
        }

        private int[] GetOrder()
        {
            // Collects CompNumber values in grid order. ToArray(typeof(int)) throws
            // InvalidCastException if any cell holds something other than a boxed int;
            // PopulateGrid replaces the initial string with an int.
            ArrayList arrOrder = new ArrayList();
            for (int nRow = 0; nRow < this.dgComps.Rows.Count; nRow++)
                arrOrder.Add(this.dgComps.Rows[nRow].Cells[this.CompNumber.Index].Value);
            return (int[])arrOrder.ToArray(typeof(int));
        }

        private bool OrderChanged(int[] NewOrder)
        {
            // m_Order must be at least as long as NewOrder, or the index throws. The first
            // differing position returns true.
            for (int i = 0; i < NewOrder.Length; i++)
            {
                if (NewOrder[i] != this.m_Order[i])
                    return true;
            }
            return false;
        }

        private void ApplyChanges()
        {
            // Used by OK, so no confirmation message is shown.
            ApplyChanges(false);
        }

        /// <summary>
        /// Writes each ticked row back to the report's comps grid, keyed by CompNumber, and stores
        /// the weight as a fraction. A cell reading "25%" is stored as 0.25. When bVerbose is
        /// set, a confirmation message is shown.
        /// </summary>
        private void ApplyChanges(bool bVerbose)
        {
            // Keeps the comp number of the last ticked row across iterations. The adjustment
            // update and redraw after the tick check run for every row with that value, which is 0
            // before any ticked row.
            int nComp = 0;
            string eAddress;
            string ePrice;
            string eDate;
            string eGLA;
            string eGBA;
            string eNetAdj;
            string eNetAdjPct;
            string eGrossAdjPct;
            string eProx;
            string eReason;
            double dblWeightLabel;

            foreach (DataGridViewRow oRow in this.dgComps.Rows)
            {
                if (oRow.Cells[this.Column1.Index].Value != null && oRow.Cells[this.Column1.Index].Value.ToString() == "1")
                {
                    // Comp numbers are 1-based, matching the key CompManagerType.PropertyType
                    // combined with the number.
                    nComp = Convert.ToInt32(oRow.Cells[this.CompNumber.Index].Value);

                    // Each of these cells must be non-null, because ToString is called on the
                    // value; PopulateGrid fills them for real and placeholder rows alike.
                    eAddress = oRow.Cells[this.Address.Index].Value.ToString();
                    ePrice = oRow.Cells[this.SalePrice.Index].Value.ToString();
                    eDate = oRow.Cells[this.SalesDate.Index].Value.ToString();
                    eGLA = oRow.Cells[this.GLA.Index].Value.ToString();
                    eGBA = "";
                    // Only "$" is removed before storing; for example, "$1,500" is stored as
                    // "1,500".
                    eNetAdj = oRow.Cells[this.GrossAdj.Index].Value.ToString().Replace("$", "");
                    eProx = oRow.Cells[this.Proximity.Index].Value.ToString();

                    // NetAdj & GrossAdj Percents can be Calculated *by the reader* / set to ""
                    eNetAdjPct = "";
                    // The percentage comes from the report's stored price and adjusted price, not
                    // from the grid text.
                    eGrossAdjPct = this.CalculateGrossAdjPercent(this.m_oReport, nComp, ePrice).ToString();

                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.AD_ADDR1).SetFieldValue(eAddress);
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.PR_SALEPR1).SetFieldValue(ePrice);
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.DT_SALTIM1).SetFieldValue(eDate);
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.SF_GLA).SetFieldValue(eGLA);
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.NETADJ_ADJ).SetFieldValue(eNetAdj);
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.PROX1).SetFieldValue(eProx);

                    nComp = Convert.ToInt32(oRow.Cells[this.CompNumber.Index].Value);

                    string sWeight = Convert.ToString(oRow.Cells[this.Weight.Index].Value).Replace("%", "");
                    dblWeightLabel = (sWeight != "" ? Convert.ToDouble(sWeight) : 0) / 100;
                    this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].Weight = dblWeightLabel;

                    // The Key Compnent....
                    IBaseReportComp oComp = this.m_oReport.CompTypeMap[this.m_LastCompManagerType].Comps()[nComp - 1];
                    if (oComp != null)
                    {
                        oComp.Comp.Weight = dblWeightLabel;
                    }
                    else
                    {
                        AlaMessageBox.Show(this, "Error arranging comps, an exception was thrown:" + Environment.NewLine + Environment.NewLine + "Message: Object missing." + Environment.NewLine + "The object comp[" + (nComp - 1) + "] was missing from the sequence of objects.", "Error in WinTOTAL Appraisal Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Recalculates adjustment-based fields for the report type and redraws the comps
                // once for each grid row.
                this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].UpdateAdjustmentBasedFields(m_oReport.ReportType);
                m_oReport.UpdateCompsDrawing(false);
            }

            // Subscribers are notified once, after every row has been written.
            this.PropertiesArranged(false);
            this.m_LastCompManagerType = CompManagerType.Sale;
            // Throws if CurrentCompManager was never set.
            this.m_CurrentCompManager.SortOrderChanged = true;

            if (bVerbose)
                AlaMessageBox.Show(this, "Comparable Properties have been successfully arranged, and the TEST report has been updated.", "Comparables Arranged...", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads the dataset columns under their plain names (for example "AD_ADDR1"), while report
        /// fields elsewhere use the type-suffixed keys. The dataset must have at least as many rows
        /// as the current type has comps.
        /// </summary>
        private void PopulateGrid()
        {
            int nRowIndex = 0;
            System.Data.DataTable dtCompSet = this.m_oReport.IntegratedCompsGrid.UnderlyingDataSet;
            System.Data.DataRow drSelRow;

            this.dgComps.Rows.Clear();

            // Set the position as truly useful information
            for (int nComp = 1; nComp <= this.m_oReport.CompTypeMap[this.m_LastCompManagerType].Count(); nComp++)
            {
                drSelRow = dtCompSet.Rows[nComp - 1];
                // For a real comp, the price and GLA columns must hold numbers; a DBNull value
                // makes Convert throw.
                if (drSelRow["AD_ADDR1"].ToString() != "")
                {
                    // The placeholder branch below writes "No Comp" followed by the 1-based
                    // number, so the third empty comp shows "No Comp 3".
                    this.dgComps.Rows.Add(new string[] {
                    "",
                    (nComp - 1).ToString(),
                    drSelRow["AD_ADDR1"].ToString(),
                    Converter.ToPriceString(Convert.ToDouble(drSelRow["PR_SALEPR1"])),
                    this.FieldTextToDouble(drSelRow["ADJSALEPRC_ADJ"].ToString()).ToString("$#,##0;($#,##0); $0"),
                    this.FieldTextToDouble(drSelRow["PROX1"].ToString()).ToString("###\\%;(###\\%);0\\%"),
                    drSelRow["DT_SALTIM1"].ToString(),
					
                    // What is the source of the data?
                    Converter.ToIntString(Convert.ToInt32(drSelRow["SF_GLA"]))
                  });
                }
                else
                    this.dgComps.Rows.Add(new string[] {
                    "",
                    (nComp - 1).ToString(),
                    "No Comp " + nComp,
                    Converter.ToPriceString(0),
                    "$0",
                    "0%",
                    "",
					
                    // What is the source of the data?
                    ""
                  });

                // Any row whose sale price text is not "$0" is ticked. CompNumber is then
                // overwritten with the 1-based comp number as an int, and its Tag holds the
                // zero-based index. For the third comp the cell first shows "2", then becomes 3
                // with Tag 2.
                if (this.dgComps.Rows[nRowIndex].Cells[this.SalePrice.Index].Value != null)
                {
                    if (this.dgComps.Rows[nRowIndex].Cells[this.SalePrice.Index].Value.ToString() != "$0")
                    {
                        this.dgComps.Rows[nRowIndex].Cells[this.Column1.Index].Value = "1";
                    }
                    // Set the Position
                    this.dgComps.Rows[nRowIndex].Cells[this.CompNumber.Index].Value = nComp;
                    this.dgComps.Rows[nRowIndex].Cells[this.CompNumber.Index].Tag = nComp - 1;

                    nRowIndex++;
                }
            }

            // Add 'Ind. Value' to the DataGridView Manually because it's not a field (e.g. part of the comp itself)
            foreach (DataGridViewRow oRow in this.dgComps.Rows)
            {
                // Applies to each row whose tick cell holds any value, including an empty string.
                if (oRow.Cells[this.Column1.Index].Value != null)
                {
                    int nDGVIndex = this.dgComps.Rows.IndexOf(oRow);
                    int nComp = Convert.ToInt32(oRow.Cells[this.CompNumber.Index].Value);

                    // Looks up the comp by its 1-based CompNumber and formats the comp's
                    // calculated indicated value as a price.
                    oRow.Cells[this.IndValue.Index].Value = Converter.ToPriceString(Convert.ToDouble(this.m_oReport.CompTypeMap[this.m_LastCompManagerType].Comps()[nComp - 1].CalculateIndicatedValue().Value));
                }
            }

            int nGrossAdj;
            int nNetAdj;
            string sDateInt;

            // Sums absolute net adjustments across rows and counts the comps that are not
            // placeholders. For example, net adjustments of -2000 and 3000 plus one placeholder
            // give a total of 5000 and a count of 2.
            double dblGrsTotal = 0;
            int nCompleteComps = 0;
            foreach (DataGridViewRow oRow in this.dgComps.Rows)
            {
                if (oRow.Cells[this.Column1.Index].Value != null)
                {
                    int nComp = Convert.ToInt32(oRow.Cells[this.CompNumber.Index].Value);

                    // Get the Price Amount
                    TXTextControl.FormattedTextArea oPrice = this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetPriceComponent(this.PR_SALEPR1);
                    // Holds the sale price as a whole number; 0 adds "Price Missing" to the reason
                    // text.
                    nGrossAdj = Convert.ToInt32(Converter.FromPriceString(oPrice.GetFieldValue()));
                    // Get the Date
                    TXTextControl.FormattedTextArea oDate1 = this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetDateComponent(this.DT_SALTIM1);
                    // DateTime.MinValue formats as "00010101", so that string means the parsed
                    // date was the minimum value.
                    sDateInt = Converter.ParseDate(oDate1.GetFieldValue()).ToString("yyyyMMdd");
                    // Get the Net Adj Value (Drives Weighting)
                    TXTextControl.FormattedTextArea oNetAdj = this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.NETADJ_ADJ);
                    nNetAdj = Convert.ToInt32(Converter.FromPriceString(oNetAdj.GetFieldValue()).ToString());

                    // Get the Sum of the Gross Adjustment
                    dblGrsTotal += Math.Abs(oNetAdj.GetFieldValue() != "" ? this.FieldTextToDouble(oNetAdj.GetFieldValue()) : 0);
                    nCompleteComps++;

                    // If any line item is missing, warn the user about the transactions
                    string reason = "";
                    if (reason.Length > 0 && !reason.EndsWith(", "))
                    {
                        reason = reason + ", ";
                    }
                    if (nGrossAdj == 0)
                    {
                        reason += "Price Missing, ";
                    }
                    if (nNetAdj == 0)
                    {
                        reason += "Adjustments Missing, ";
                    }
                    // Sets to Empty for Primary Comparable
                    if (sDateInt == "00010101")
                    {
                        Logger.LogWarning(this, "The first comparable is not designated to have a sale date or required adjustments (no dates were adjusted at all)");
                    }

                    // Reset Completed Counter Here because the row is a "No Comp" placeholder
                    if (oRow.Cells[this.Address.Index].Value.ToString().IndexOf("No Comp") > -1)
                    {
                        // Placeholders were counted at the increment above, so they are removed
                        // again here, although their net adjustment stays in the total.
                        nCompleteComps--;
                    }
                    else
                    {
                        if (reason.EndsWith(", "))
                        {
                            reason = reason.Substring(0, reason.Length - 2);
                        }
                    }
                }
            }

            // Calculate the Weights for Each Comp
            this.CalculateWeights(this.m_oReport, dblGrsTotal, nCompleteComps);

            // Move the placeholder comps to the bottom
            this.MoveNoCompsToBottom();
        }

        private void SetPropertyType(CompManagerType a_PropertyType)
        {
            this.m_LastCompManagerType = a_PropertyType;

            switch (this.m_LastCompManagerType)
            {
                case CompManagerType.Sale:
                case CompManagerType.Rental:
                case CompManagerType.DefinedByUser:
                    this.AD_ADDR1 = "AD_ADDR1" + "_" + CompManagerType.Sale;
                    this.PR_SALEPR1 = "PR_SALEPR1" + "_" + CompManagerType.Sale;
                    this.DT_SALTIM1 = "DT_SALTIM1" + "_" + CompManagerType.Sale;
                    this.SF_GLA = "SF_GLA" + "_" + CompManagerType.Sale;
                    this.SF_GBA = "SF_GBA" + "_" + CompManagerType.Sale;
                    this.ADJSALEPRC_ADJ = "ADJSALEPRC_ADJ" + "_" + CompManagerType.Sale;
                    this.PROX1 = "PROX1" + "_" + CompManagerType.Sale;
                    this.NETADJ_ADJ = "NETADJ_ADJ" + "_" + CompManagerType.Sale;
                    this.NETADJPCT_ADJ = "NETADJPCT_ADJ" + "_" + CompManagerType.Sale;
                    this.GRSADJPCT_ADJ = "GRSADJPCT_ADJ" + "_" + CompManagerType.Sale;
                    break;
                case CompManagerType.Listing:
                    this.AD_ADDR1 = "AD_ADDR1" + "_" + CompManagerType.Listing;
                    this.PR_SALEPR1 = "PR_SALEPR1" + "_" + CompManagerType.Listing;
                    this.DT_SALTIM1 = "DT_SALTIM1" + "_" + CompManagerType.Listing;
                    this.SF_GLA = "SF_GLA" + "_" + CompManagerType.Listing;
                    this.SF_GBA = "SF_GBA" + "_" + CompManagerType.Listing;
                    this.ADJSALEPRC_ADJ = "ADJSALEPRC_ADJ" + "_" + CompManagerType.Listing;
                    this.PROX1 = "PROX1" + "_" + CompManagerType.Listing;
                    this.NETADJ_ADJ = "NETADJ_ADJ" + "_" + CompManagerType.Listing;
                    this.NETADJPCT_ADJ = "NETADJPCT_ADJ" + "_" + CompManagerType.Listing;
                    this.GRSADJPCT_ADJ = "GRSADJPCT_ADJ" + "_" + CompManagerType.Listing;
                    break;
                default:
                    // Non-updatable comp type
                    this.AD_ADDR1 = "AD_ADDR1" + "_" + this.m_LastCompManagerType;
                    this.PR_SALEPR1 = "PR_SALEPR1" + "_" + this.m_LastCompManagerType;
                    this.DT_SALTIM1 = "DT_SALTIM1" + "_" + this.m_LastCompManagerType;
                    this.SF_GLA = "SF_GLA" + "_" + this.m_LastCompManagerType;
                    this.SF_GBA = "SF_GBA" + "_" + this.m_LastCompManagerType;
                    this.ADJSALEPRC_ADJ = "ADJSALEPRC_ADJ" + "_" + this.m_LastCompManagerType;
                    this.PROX1 = "PROX1" + "_" + this.m_LastCompManagerType;
                    this.NETADJ_ADJ = "NETADJ_ADJ" + "_" + this.m_LastCompManagerType;
                    this.NETADJPCT_ADJ = "NETADJPCT_ADJ" + "_" + this.m_LastCompManagerType;
                    this.GRSADJPCT_ADJ = "GRSADJPCT_ADJ" + "_" + this.m_LastCompManagerType;
                    break;
            }
        }

        /// <summary>
        /// Each counted comp's weight is 100 × (1 − |net adj| / total) / (count − 1). With net
        /// adjustments of 2000 and 3000 (total 5000, count 2), this gives 100 × 0.6 / 1 = "60%" and
        /// 100 × 0.4 / 1 = "40%". When every counted comp is in the total, the weights sum to 100%.
        /// A count of 1 or a total of 0 makes the double division give Infinity or NaN rather than
        /// throwing.
        /// </summary>
        private void CalculateWeights(alaReport oReport, double dblGrsTotal, int nCompleteComps)
        {
            // (1.0 - (abs(Gross Adj) / total of abs(Gross Adjs)))
            int nComp;
            foreach (DataGridViewRow oRow in this.dgComps.Rows)
            {
                if (oRow.Cells[this.Column1.Index].Value != null)
                {
                    nComp = Convert.ToInt32(oRow.Cells[this.CompNumber.Index].Value);
                    // Rows whose report address is empty keep their current Weight cell.
                    if (oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetAddressComponent(this.AD_ADDR1).GetFieldValue() == "")
                    {
                        continue;
                    }

                    TXTextControl.FormattedTextArea oNetAdj = this.m_oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.NETADJ_ADJ);
                    // Parsing uses the current culture and throws FormatException on text that is
                    // not a number.
                    double nNetAdj = Math.Abs(double.Parse(Converter.FromPriceString(oNetAdj.GetFieldValue()).ToString()));

                    double nWeight = 1.0 - (nNetAdj / (dblGrsTotal));
                    // Weighted adjustment to account for the comps that are really not adjustable
                    string reason = "";
                    int nIndexNetAdjAndNetAdjPercent = this.dgComps.Rows.IndexOf(oRow);
                    if (reason != "")
                    {
                        // Reset the Weight (As Necessary) also.
                        nWeight = 100 * (nWeight / (nCompleteComps - 1));
                    }
                    else
                    {
                        // Set the Weight
                        nWeight = 100 * (nWeight / (nCompleteComps - 1));
                    }
                    // The "###" pattern prints nothing for 0, so a zero weight shows as "%", which
                    // ApplyChanges reads back as 0.
                    this.dgComps.Rows[nIndexNetAdjAndNetAdjPercent].Cells[this.Weight.Index].Value = nWeight.ToString("###\\%");

                }
            }
        }

        /// <summary>
        /// Returns |price − adjusted price| / |price| from the report's own fields. For example, a
        /// price of 200000 and an adjusted price of 190000 give 0.05. An empty or "$0" price
        /// returns 0, and an empty or "0" adjusted price leaves the result at 0.
        /// </summary>
        private double CalculateGrossAdjPercent(alaReport oReport, int nComp, string SalePrice)
        {
            double nadjPercent = 0.0;
            string price = oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.PR_SALEPR1).GetFieldValue();
            string ajdPrice = oReport.IntegratedCompsGrid[CompManagerType.PropertyType + nComp].GetValue(this.ADJSALEPRC_ADJ).GetFieldValue();
            if (price == "" || price == "$0")
            {
                return 0.0;
            }
            if (ajdPrice != "" && ajdPrice != "0")
            {
                nadjPercent = System.Math.Abs(((this.FieldTextToDouble(price) - this.FieldTextToDouble(ajdPrice)) / System.Math.Abs(this.FieldTextToDouble(price))));
            }

            return nadjPercent;
        }

        // Enforce how a price is stored here
        private double FieldTextToDouble(string a_strFieldText)
        {
            // Goes through Converter.FromPriceString and back to text before parsing, so any text
            // the converter cannot turn into a number makes double.Parse throw.
            return double.Parse(Converter.FromPriceString(a_strFieldText).ToString());
        }

        /// <summary>
        /// Moves each "No Comp" row to the bottom of the grid.
        /// </summary>
        private void MoveNoCompsToBottom()
        {
            // For each placeholder row, the inner loop walks down the grid. At every even index it
            // tags the next real row with " (Adj)" and sends the placeholder to the bottom.
            // Afterwards the tags are stripped from every row and the placeholder is moved to the
            // bottom once more. For rows [A, No Comp 2, C], the inner loop stops at once, and the
            // final move gives [A, C, No Comp 2]; when the outer loop reaches index 2 again, that
            // row is already last. The Console lines write traces to standard output.
            int nIndexRow;
            int nIndexRowNoComps;

            // For this, and only this, we need a 'smart' moving box
            for (int n = 0; n < this.dgComps.Rows.Count; n++)
            {
                DataGridViewRow dgRowOuter = this.dgComps.Rows[n];
                // If we have a Row That Might Be the Culprit...
                if (dgRowOuter.Cells[this.Address.Index].Value != null && dgRowOuter.Cells[this.Address.Index].Value.ToString().IndexOf("No Comp") > -1)
                {
                    Console.WriteLine("Getting: " + dgRowOuter.Cells[this.Address.Index].Value.ToString());
                    // Get the current place
                    nIndexRowNoComps = this.dgComps.Rows.IndexOf(dgRowOuter);
                    Console.WriteLine("   ... index is: " + nIndexRowNoComps);

                    // Move the No Comp to the Bottom
                    for (nIndexRow = nIndexRowNoComps; nIndexRow < this.dgComps.Rows.Count; nIndexRow++)
                    {
                        if (nIndexRow + 1 == this.dgComps.Rows.Count)
                            break;
                        else if ((nIndexRow + 1) % 2 != 1)
                            continue;

                        Console.WriteLine("Compare " + nIndexRow + " to " + (nIndexRow + 1) + "...");
                        Console.WriteLine("   " + this.dgComps.Rows[nIndexRow].Cells[this.Address.Index].Value);
                        // Rows passed over get an " (Adj)" suffix, and the suffix is stripped
                        // again from every row once the loop stops.
                        this.dgComps.Rows[nIndexRow + 1].Cells[this.Address.Index].Value += ((this.dgComps.Rows[nIndexRow + 1].Cells[this.Address.Index].Value.ToString().IndexOf("No Comp") == -1) ? " (Adj)" : "");
                        Console.WriteLine("   " + this.dgComps.Rows[nIndexRow + 1].Cells[this.Address.Index].Value);
                        this.MoveRowToBottom(dgRowOuter);
                    }
                    foreach (DataGridViewRow oAdjRow in this.dgComps.Rows)
                        oAdjRow.Cells[this.Address.Index].Value = oAdjRow.Cells[this.Address.Index].Value.ToString().Replace(" (Adj)", "");
                    this.MoveRowToBottom(dgRowOuter);
                }
            }
        }

        /// <summary>
        /// Does nothing when the row is already last. The row is removed before Add, because
        /// Rows.Add accepts only a row that belongs to no grid.
        /// </summary>
        private void MoveRowToBottom(DataGridViewRow oRow)
        {
            if (this.dgComps.Rows.IndexOf(oRow) < this.dgComps.Rows.Count - 1)
            {
                this.dgComps.Rows.Remove(oRow);
                this.dgComps.Rows.Add(oRow);
            }
        }

        #endregion

        #endregion
        #region Drag & Drop

        // Enable Row Based Drag & Drop within DataGridView
        // Recieves a mouse move event from the DataGridView
        private void dgComps_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held and the pointer leaves the drag box, the current row
            // is removed and reinserted at the same index, so the row order stays the same. The
            // box is not reset, so this repeats on every later move.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // Proceed with the drag and drop, passing in the From Row Index.
                    int j = this.dgComps.Rows.IndexOf(dgComps.CurrentRow);
                    DataGridViewRow dgRow = dgComps.CurrentRow;

                    dgComps.Rows.Remove(dgComps.CurrentRow);
                    dgComps.Rows.Insert(j, dgRow);


                }
            }
        }

        // Enable Row Based Drag & Drop within DataGridView
        // Receives a mouse down event from the DataGridView
        private void dgComps_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives -1 for headers and empty space, which clears the drag box.
            m_lrowIndexFromMouseDown = dgComps.HitTest(e.X, e.Y).RowIndex;
            if (m_lrowIndexFromMouseDown != -1)
            {
                // Remember the point where the mouse down occurred.
                // The DragSize indicates the size that the mouse can move
                // before a drag event should be started.
                Size dragSize = SystemInformation.DragSize;
                // Create a rectangle using the DragSize, with the mouse position
                // being at the center of the rectangle.
                dragBoxFromMouseDown = new Rectangle(new Point(
                e.X - (dragSize.Width / 2),
                e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                // Reset the rectangle if the mouse is not over an item in the ListBox.
                dragBoxFromMouseDown = Rectangle.Empty;
        }

        // Enable Row Based Drag & Drop within DataGridView
        // Receives a drag-over event from the DataGridView
        // NOTE: This doesn't allow us to pass a Row Drag from one view to another (e.g. from the SxS Form to this Drag Form)
        // 		 Activate via the 'DragDrop' event if that behavior properly arises
        private void dgComps_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag over the grid is accepted as a move; nothing is done with it on drop.
            e.Effect = DragDropEffects.Move;
        }

        // Enable Row Based Drag & Drop within DataGridView
        // Receives a drag event from the DataGridView
        private void dgComps_DragDrop(object sender, DragEventArgs e)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
