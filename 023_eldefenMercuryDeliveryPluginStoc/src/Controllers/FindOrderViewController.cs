using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Mercury.Library;
using eldefen.Mercury.Orders;
using eldefen.Mercury.Library.Controls;
using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
	internal partial class FindOrderViewController : ViewControllerBase<StockPages.FindOrderPage>
	{
		/// <summary>
		/// GetOrders needs Initialize to have loaded the search resource info first.
		/// </summary>
		private void VerifyInitialized()
		{
			if( DfResourceInfo == null )
				throw new InvalidOperationException( "The supplied alaDataGridView has not been properly initialized." );
		}

		/// <summary>
		/// The search text argument is not used; the query comes from the date filter and status
		/// fields.
		/// </summary>
		private string BuildSearchQuery( OrderDateFilter filter, string strSearchCriteria )
		{
			StringBuilder sbSearchQuery = new StringBuilder();

		    // Every query leaves out orders in REVISION PENDING; each READ opened here is closed
		    // by the parentheses at the end.
		    sbSearchQuery.Append("READ [$.Babel.OrderStatusDescription NOTEQUALS 'REVISION PENDING'] (");

		    int iLengthBeforeDateFilter = sbSearchQuery.Length;
		    switch (filter)
			{
				case OrderDateFilter.Today :
					// none...
					break;
				// Each date filter except Today opens a nested READ with its own "(", closed by
				// the single ")" after the status clause.
				case OrderDateFilter.ThisMonth :
                    sbSearchQuery.Append("READ [$.Babel.COMPLETE_DATE ISBETWEEN '" + DfFirstDayOfCurrentMonth +
					                     "' AND '" + DfNow + "'] (");
					break;
				case OrderDateFilter.ThisYear :
                    sbSearchQuery.Append("READ [$.Babel.COMPLETE_DATE ISBETWEEN '" + DfFirstMonthOfCurrentYear +
					                     "' AND '" + DfNow + "'] (");
					break;
				case OrderDateFilter.CustomRange :
                    sbSearchQuery.Append("READ [$.Babel.COMPLETE_DATE ISBETWEEN '" + DfFromDate + "' AND '" + DfToDate +
					                     "'] (");
					break;
			}

            switch (DfStatus)
            {
                case OrderStatus.Open:
                    sbSearchQuery.Append("READ [$.Babel.IS_OPEN EQUALS 'true']");
                    break;
                case OrderStatus.Closed:
                    sbSearchQuery.Append("READ [$.Babel.IS_OPEN EQUALS 'false']");
                    break;
                // Any status other than open or closed uses a clause meant to match no order, so
                // the list comes back empty.
                default:
                    sbSearchQuery.Append("READ [---the list of orders/orders-list should be empty 0054322d-ba84-4354-a173-3dfa1bc2eb97---]");
                    break;
            }
		    if (sbSearchQuery.Length > iLengthBeforeDateFilter + 0 && sbSearchQuery.ToString(iLengthBeforeDateFilter, sbSearchQuery.Length - iLengthBeforeDateFilter).StartsWith("READ [$.Babel.COMPLETE_DATE"))
		        sbSearchQuery.Append(")");

            sbSearchQuery.Append(")"); // Closing bracket to the READ Revision Pending



			return sbSearchQuery.ToString();
		}
		private DataView GetMercOrders( string strSearchQuery, bool bOpenOrdersOnly)
		{
			this.View.eoGrid.Group.Expand = string.Empty;

		    // Replaces a quote with the same quote, so the query is unchanged.
		    strSearchQuery = strSearchQuery.Replace("'", "'");
            
            // Only the filtered path uses the built query; the unfiltered paths ignore it and
            // choose by the open-only flag.
            if (IsFiltered)
            {
            //all max orders
			    return TotalOrderManager.FilterOrderRecords(strSearchQuery, CriteriaAggregatorType.AndUnary ).Tables[0].DefaultView;

            }
            else if( bOpenOrdersOnly == false )
                return (TotalOrderManager.ApplyOrderViewFilters(GlobalContext.Instance.User.UniqueId.ToString(), "ALL", "ALL", EffectiveDateFilter.EnumType.All, "ShowRevisionPending", "True", "OrderByStatus")).Tables[0].DefaultView;

			else
                return (TotalOrderManager.ApplyOrderViewFilters(GlobalContext.Instance.User.UniqueId.ToString(), "ALL", "ALL", EffectiveDateFilter.EnumType.All, "ShowRevisionPending", "False", "OrderByStatus")).Tables[0].DefaultView;
		}

		/// <summary>
		/// Sets up the order grid and the search column list; must run before GetOrders.
		/// </summary>
		public void Initialize( alaDataGridView dgOrders, CheckedListBox lstSearchColumns )
		{
            ConfigurationProvider config = ConfigurationProvider.Instance;

		    DataTable dataTable = config.GetDataTable("EoGrid", "2.0");
            dgOrders.ReadOnly = true;
            dgOrders.Editable = false;

            dgOrders.Dock = DockStyle.Fill;
            dgOrders.AllowUserToResizeRows = true;
            dgOrders.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dgOrders.Columns["Grid_Messages"].Frozen = true;
            dgOrders.Columns["Has_Errors"].Frozen = true;
            dgOrders.Columns["Does_Not_Meet_AHM_Guidelines"].Frozen = true;
            dgOrders.Columns["Has_Protected_Respondents"].Frozen = true;
            dgOrders.Columns["Requires_Additional_Messages"].Frozen = true;
            dgOrders.Columns["Property_File_No"].Frozen = true;
		    dgOrders.Initialize(dataTable);

            // Resource info is loaded only once and reused on later calls.
            if (DfResourceInfo == null)
                DfResourceInfo = config.GetResourceInfo("EoSearchLite", "2.0");

			dgOrders.Initialize( DfResourceInfo.DataTable );

			foreach( DataRow dataRow in DfResourceInfo.DataTable.Rows )
			{
				// A column starts checked when its modifier is "yes".
				lstSearchColumns.Items.Add( dataRow["column"].ToString(),
					dataRow["modifier"].ToString() == "yes" );
			}

			dgOrders.ReadOnly = true;
			dgOrders.Editable = false;

            // Every initialize resets to unfiltered, open orders.
            IsFiltered = false;
		    DfStatus = OrderStatus.Open;
		}

#if STOCKPAGES_SEARCH_CRITERIA // saving the search columns runs a stored procedure of the order database (GlobalContext.GetProcedureReturnValue, alaStoredProcedure) and a search box (ucSearch) no part holds; nothing calls it
        /// <summary>
        /// Both column lists are joined with "~", each item followed by a trailing "~".
        /// </summary>
        public void SaveSearchList()
        {
            // string that contains all the selected search columns
            var totalSelectedSearchColumns = new StringBuilder();
            foreach (string userSearchColumns in View.lstSearchColumns.CheckedItems)
            {
                totalSelectedSearchColumns.Append(userSearchColumns);
                totalSelectedSearchColumns.Append("~");
            }

            // string that contains all the unchecked search columns
            var totalUncheckedSearchColumns = new StringBuilder();
            var itemString = false;
	        foreach (var uncSearchColumns in View.lstSearchColumns.Items.Cast<string>().Where(search => !View.lstSearchColumns.CheckedItems.Contains(search)))
	        {
	            totalUncheckedSearchColumns.Append(uncSearchColumns);
	            totalUncheckedSearchColumns.Append("~");
	            itemString = true;
	        }
            // Nothing is saved unless at least one column is unchecked.
            if (itemString)
            {
                try
                {
                    // With the option on, the current criteria are kept when they are all among
                    // the unchecked columns; otherwise the procedure removes the unchecked
                    // columns.
                    var strItemListToRemove = View.ucSearch.OptionChecked
                        ? View.ucSearch.GetSearchCriteria().All(item => totalUncheckedSearchColumns.ToString().Contains(item))
                            ? View.ucSearch.GetSearchCriteria()
                            : GlobalContext.GetProcedureReturnValue(alaStoredProcedure.EO_APP_SQL_UPDATE_SEARCH_CRITERIA,
                                totalUncheckedSearchColumns.ToString(), "RemoveSearchCriteria").ToString()
                        : GlobalContext.GetProcedureReturnValue(alaStoredProcedure.EO_APP_SQL_UPDATE_SEARCH_CRITERIA,
                            totalUncheckedSearchColumns.ToString(), "RemoveFromSearchCriteria").ToString();

                    var strItemListToAdd = View.ucSearch.OptionChecked ?
                        GlobalContext.GetProcedureReturnValue(alaStoredProcedure.EO_APP_SQL_UPDATE_SEARCH_CRITERIA,
                        totalSelectedSearchColumns.ToString(), "AdditiveSaveSearchCriteria").ToString() :
                        string.Empty;

                    if (!strItemListToRemove.xIsNullOrEmpty() || !strItemListToAdd.xIsNullOrEmpty())
                    {
                        // The result is stored as remove and add lists joined by ";", and only
                        // when either is non-empty.
                        View.ucSearch.SearchCriteria = (strItemListToRemove + ";" + strItemListToAdd);
                    }
                    
                }
                catch (Exception exception)
                {
                    Messages.ShowError("Unable to execute EO_APP_SQL_UPDATE_SEARCH_CRITERIA procedure:\r\n\r\n" + exception.Message);
                    return;
                }
            }
        }

#endif
		public DataView GetOrders( string strSearchCriteria, OrderDateFilter filter, bool bOpenOrdersOnly)
		{
			VerifyInitialized();
			return this.GetMercOrders( this.BuildSearchQuery( filter, strSearchCriteria ), bOpenOrdersOnly );
		}

		/// <summary>
		/// Returns null when no row is selected or the lookup fails; callers must handle null.
		/// </summary>
		public MercOrder GetSelectedOrderFromRow()
		{
			MercOrder dlvrOrder = null;

			if( View.eoGrid.SelectionCount == 0 )
			{
				Messages.ShowWarning( "Please select an order from the list." );
                this.View.ucLog.Log("Navigated to - " + View.Text + ".");
				return dlvrOrder;
			}

			try
			{
				dlvrOrder = TotalOrderManager.GetOrderInformation( true, true, "[$.Babel.ORDER_ID EQUALS '" + ( View.eoGrid.GetSelection()["Originating_Order_Id"] ) + "']" );
			}
			catch( Exception exc )
			{
				Messages.ShowError( "Unable to locate the order." );
				return dlvrOrder;
			}

			return dlvrOrder;
		}

		public void HighlightSelectedOrder( alaDataGridView dgOrders )
		{
			// Rows in a problem state are marked in tomato, and rows in the initial state in misty
			// rose.
			dgOrders.Select(r => r.Cells["Has_Order_ProblemState"].Value.ToString() == "true")
				.ForEach( r => r.DefaultCellStyle = new DataGridViewCellStyle()
					                                    	{
																BackColor = System.Drawing.Color.Tomato
					                                    	} );
			dgOrders.Select(r => r.Cells["Is_Initial_State"].Value.ToString() == "true")
				.ForEach( r => r.DefaultCellStyle = new DataGridViewCellStyle()
					                                    	{
																BackColor = System.Drawing.Color.MistyRose
																// Changed to match color of Workflow Component
					                                    	} );
		}
	}
}
