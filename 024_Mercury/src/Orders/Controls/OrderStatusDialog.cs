/*
 * Lets the user choose the next action on an order under conditions. The dialog shows four
 * informational tabs (order, fees, client, nearby appraisers) and, below them, the inputs for the
 * chosen action: product, due date, fee and comments, reviewer, resume date, or inspection times.
 * The constructor builds the controls before _Update copies the MercOrder into them. _Update also
 * selects combo items whose SelectedIndexChanged handlers run the client-statistics and
 * nearby-appraiser queries and save the user's filters. Changing the action goes through
 * SetStatus, which may adjust the order's CannedCommentID, and through
 * UpdateDisplayByStatusAction, which shows the panel named by the StatusAction's StatusAct. A
 * single-space CustomFormat marks a blank date picker, which ResetDateTimePickerFormat turns into
 * today's date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;

using eldefen.Common;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using Mercury.Library;
using Mercury.Library.Controls;
using Mercury.Library.LoadingHistory;
using Mercury.Library.Criteria;
using Mercury.Library.Values;
using Mercury.Orders.Messages;

namespace Mercury.Orders.Controls
{
	public class OrderStatusDialog : ManagedDialog
	{
		/// <summary>
		/// Win32 left-button down and up message codes, posted by ForceDateTimePickerDropDown to
		/// simulate a click on a date picker.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONUP = 0x202;

		/// <summary>
		/// Holds AppraisalsNearbyDefaultMinutes, which _Update reads to preselect the nearby time
		/// frame and every nearby query writes back.
		/// </summary>
		private SettingsManager m_oSettingsManager;
		private MercUser m_oUser = null;
		private MercOrders m_oOrders = null;
		/// <summary>
		/// The order every handler works on. _Update reads some fields from its parameter and
		/// others, such as AltStatusID for the effective status, from this field, and the
		/// statistics and nearby queries use only this field, so both must be the same order.
		/// </summary>
		private MercOrder m_oOrder = null;
		
		private List<CommentsView.Comment> m_comments = null;		

		private string m_strStatusXPath = "Sections/Section/Properties[@name='Status']/Property[@name='value']";
		private string m_strNotificationsXPath = "Sections/Section/Properties[@name='Notifications']/Property[@name='Value']";
		
		private bool m_bNotifyClientEmail = false;
		private bool m_bNotifyClientFax = false;

		/// <summary>
		/// Set by ResetDisplay around its reviewer selection; while it is true, SetStatus returns
		/// -1 without touching CannedCommentID.
		/// </summary>
		private bool m_bUpdating = false;
		/// <summary>
		/// Built once when the dialog is created, from the messagingServer entry in AppInfo; the
		/// request-comment link opens it.
		/// </summary>
		private string m_strRequestCannedCommentUrl = AppInfo.Instance["messagingServer"] + "/request_canned_comment.php";

		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.HeaderPanel pnlStatus;
		private DevComponents.DotNetBar.TabItem Property;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
		private System.Windows.Forms.Panel pnlProperty;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private System.Windows.Forms.Panel pnlClient;
		private DevComponents.DotNetBar.TabItem Client;
		private DevComponents.DotNetBar.TabItem Fees;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private System.Windows.Forms.Panel pnlFees;
		private DevComponents.DotNetBar.TabItem OrderInfo;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private System.Windows.Forms.Panel pnlOrder;
		private System.Windows.Forms.Panel pnlOrderDetails;
		private DevComponents.DotNetBar.TabControl tabControl;
		private eldefen.Common.Controls.GlassTabStrip tabStrip;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Label lblHeader;
		private eldefen.Common.Controls.GlassButton btnCancel;
		private eldefen.Common.Controls.GlassButton btnOK;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.ComboBox cboAction;
		private System.Windows.Forms.Panel pnlConditions;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.ComboBox cboProduct;
		private System.Windows.Forms.Label lblDueDate;
		private System.Windows.Forms.DateTimePicker dtpDueDate;
		private System.Windows.Forms.TextBox txtFee;
		private System.Windows.Forms.Label lblFee;
		private System.Windows.Forms.Panel pnlReview;
		private System.Windows.Forms.Label lblReviewAppraiser;
		private System.Windows.Forms.ComboBox cboReviewAppraiser;
		private System.Windows.Forms.Panel pnlInspectionComplete;
		private System.Windows.Forms.Label lblInspectionCompletedDate;
		private System.Windows.Forms.DateTimePicker dtpInspectionCompletedDate;
		private System.Windows.Forms.Panel pnlDelay;
		private System.Windows.Forms.Label lblResumeOrder;
		private System.Windows.Forms.DateTimePicker dtpResumeOrder;
		private System.Windows.Forms.Panel pnlInspectionScheduled;
		private System.Windows.Forms.Label lblInspectionScheduledTime;
		private System.Windows.Forms.DateTimePicker dtpInspectionScheduledTime;
		private System.Windows.Forms.Label lblInspectionScheduledDate;
		private System.Windows.Forms.DateTimePicker dtpInspectionScheduledDate;
		private System.Windows.Forms.Panel pnlTransactionFees;
		private System.Windows.Forms.Panel pnlNotifications;
		private System.Windows.Forms.Label lblNotifyClient;
		private eldefen.Common.Controls.alaCheckBox chkNotifyClientFax;
		private eldefen.Common.Controls.alaCheckBox chkNotifyClientEmail;
		private System.Windows.Forms.Label lblClientNameText;
		private System.Windows.Forms.Label lblClientName;
		private System.Windows.Forms.Label lblBusinessDaysText;
		private System.Windows.Forms.Label lblBusinessDays;
		private System.Windows.Forms.Label lblDueDatePreviewText;
		private System.Windows.Forms.Label lblDueDatePreview;
		private System.Windows.Forms.Label lblOrderFeeText;
		private System.Windows.Forms.Label lblOrderFee;
		private System.Windows.Forms.Label lblProductDescText;
		private System.Windows.Forms.Label lblProductDesc;
		private System.Windows.Forms.Label lblLenderNameText;
		private System.Windows.Forms.Label lblLenderName;
		private System.Windows.Forms.Label lblCountyText;
		private System.Windows.Forms.Label lblCounty;
		private System.Windows.Forms.Label lblAddressText;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblMedianFeeText;
		private System.Windows.Forms.Label lblMedianFee;
		private System.Windows.Forms.Label lblPublishedFeeText;
		private System.Windows.Forms.Label lblPublishedFee;
		private System.Windows.Forms.Label lblOrderFee2Text;
		private System.Windows.Forms.Label lblOrderFee2;
		private System.Windows.Forms.Label lblCounty2Text;
		private System.Windows.Forms.Label lblSubjCounty;
		private System.Windows.Forms.Label lblProductText;
		private System.Windows.Forms.Label lblProductDesc2;
		private System.Windows.Forms.Label lblStateText;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblClientTimeFrame;
		private System.Windows.Forms.ComboBox cboClientTimeFrame;
		private System.Windows.Forms.Label lblClientName2Text;
		private System.Windows.Forms.Label lblClientName2;
		private System.Windows.Forms.Label lblClientTotalOrdersText;
		private System.Windows.Forms.Label lblClientTotalOrders;
		private System.Windows.Forms.Label lblClientTotalFeesText;
		private System.Windows.Forms.Label lblClientTotalFees;
		private System.Windows.Forms.Label lblClientNumberCondDeclinedText;
		private System.Windows.Forms.Label lblClientNumberCondDeclined;
		private System.Windows.Forms.Label lblClientNumberDeclinedText;
		private System.Windows.Forms.Label lblClientNumberDeclined;
		private System.Windows.Forms.Label lblClientNumberAcceptedText;
		private System.Windows.Forms.Label lblClientNumberAccepted;
		private System.Windows.Forms.Label lblClientNumberCanceledText;
		private System.Windows.Forms.Label lblClientNumberCanceled;
		private System.Windows.Forms.Label lblTransactionFeeText;
		private System.Windows.Forms.Label lblTransactionFee;
		private eldefen.Common.Controls.alaCheckBox chkAgreeToFee;
		private System.Windows.Forms.Label lblNearbyCountText;
		private System.Windows.Forms.Label lblNearbyCount;
		private System.Windows.Forms.Label lblNearbyDistance;
		private System.Windows.Forms.ComboBox cboNearbyDistance;
		private System.Windows.Forms.Label lblNearbyTimeFrame;
		private System.Windows.Forms.ComboBox cboNearbyTimeFrame;
		private Mercury.Library.Controls.TimePicker tpInspectionScheduledTime;
		private Mercury.Library.Controls.TimePicker tpInspectionCompletedTime;
		private System.Windows.Forms.Label lblInspectionCompletedTime;
		private System.Windows.Forms.Label lblComments;
		private CommentsView cvComments;
		private eldefen.Common.Controls.SearchControl scComments;
		private System.Windows.Forms.LinkLabel lnkRequestCannedComment;
		private eldefen.Common.Controls.alaCheckBox chkCannedCommentOverride;
		private System.Windows.Forms.TextBox txtCannedCommentOverride;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private eldefen.Common.Controls.alaHtmlLabel alaHtmlLabel1;

		/// <summary>
		/// Puts a message in a window's queue and returns without waiting for it to be handled.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		/// <summary>
		/// Each value names one panel layout; UpdateDisplayByStatusAction matches a StatusAction's
		/// StatusAct against them one at a time as plain integers.
		/// </summary>
		[Flags]
		public enum OrderStatusDialogBehavior
		{
			None = 0,
			ActionOnly = 1,
			ConditionsOrModifications = 2,
			SelectReview = 3,
			DelayWithResume = 4,
			InspectionScheduled = 5,
			InspectionComplete = 6
		}

		/// <summary>
		/// InitializeComponent must run first because _Update writes into the controls it creates.
		/// m_oOrder is assigned before _Update because _Update and the query helpers it calls read
		/// the order through the field as well as the parameter.
		/// </summary>
		public OrderStatusDialog(MercOrders oOrders, MercOrder oOrder) 
		{
			InitializeComponent();

			pnlStatus.Header.Header.Text
				= BaseForm.BaseApplication.CurrentUser.UserName
				+ "'s Order Conditions";		

			m_oSettingsManager = new SettingsManager();

			m_oUser = BaseForm.BaseApplication.CurrentUser;
			m_oOrders = oOrders;
			m_oOrder = oOrder;
			_Update(oOrder);
		}

		/// <summary>
		/// Replacing the order here does not rerun _Update, so the controls keep showing the
		/// constructor's order while later handlers act on the new one.
		/// </summary>
		public MercOrder Order
		{
			get { return m_oOrder; }
			set { m_oOrder = value; }
		}

		private void _Update(MercOrder oOrder)
		{
			// An order whose ID converts to -1 is treated like a null order and leaves every
			// control untouched; Convert.ToInt32 throws for a value it cannot convert.
			int iOrderID = -1;

			if (oOrder == null)
				return;

			iOrderID = Convert.ToInt32(oOrder.OrderID);

			if (iOrderID == -1)
				return;

			this.lblHeader.Text = "File Number:  " + oOrder.FileNumber;
			
			// Cleared so the list holds only the products offered for this order.
			this.cboProduct.Items.Clear();

			if (BaseForm.BaseApplication.ProductsTable != null)
			{
				MercValue oProductDesc = null;
				// Taken from m_oOrder rather than the parameter; the constructor sets both to the
				// same order.
				int nEffectiveAltStatusID = MercUtil.GetEffectiveAltStatusID(m_oOrder.AltStatusID);

				// Only the AllOrders and MyOrders view settings fill the list; any other value
				// leaves cboProduct empty, so no product is preselected later.
				switch(m_oUser.UserGroup.ViewOrders)
				{
					case "AllOrders":
						
						// Each row is tested against three independent rules. Rows flagged
						// AppraisalProduct are offered for any order. ConvertFromAppraisal rows
						// are added for orders converted to review. ConvertFromIvueAppraisal rows
						// are added for orders in one of seven quote or response statuses.
						foreach(DataRow oDataRow in BaseForm.BaseApplication.ProductsTable.Rows)
						{
							oProductDesc = (MercValue)oDataRow["ProductDesc"];

							// add available appraisal products to list for all orders
							if ((Convert.ToBoolean(oDataRow["AppraisalProduct"]) == true) 
								)
							{
								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);
							}

							//  add different products to orders that are converted to review (e.g. +INT)
							if (((nEffectiveAltStatusID == AltStatus.ConvertedToReview) ||
								(nEffectiveAltStatusID == AltStatus.ConvertedToReview_Cancellable)) &&
								(Convert.ToBoolean(oDataRow["ConvertFromAppraisal"]) == true))
							{
								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);
								
								// Moves to the next row so the third test is not evaluated for a
								// row already added as a review conversion.
								continue;
							}

							//  add different products to IVue orders that are converted to review (e.g. +INT)
							//  they are still ivue product (in an ivue status), but need to add review types to the list
							if (((nEffectiveAltStatusID == AltStatus.AwaitingFeeQuote) ||
								(nEffectiveAltStatusID == AltStatus.AdministratorResponse) ||
								(nEffectiveAltStatusID == AltStatus.ManagerResponse) ||
								(nEffectiveAltStatusID == AltStatus.ProblemReports) ||
								(nEffectiveAltStatusID == AltStatus.CallForBids) ||
								(nEffectiveAltStatusID == AltStatus.AwaitingResponse) ||
								(nEffectiveAltStatusID == AltStatus.FeeQuoted)) &&
								(Convert.ToBoolean(oDataRow["ConvertFromIvueAppraisal"]) == true))
							{
								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);

								continue;
							}
						}

						break;

					// Same three rules as AllOrders, except that conversion rows flagged
					// PublicInspection or PropertyAppraisal are withheld when the order's own
					// product is one of the four ProductLibrary entries listed.
					case "MyOrders":
						foreach(DataRow oDataRow in BaseForm.BaseApplication.ProductsTable.Rows)
						{
							oProductDesc = (MercValue)oDataRow["ProductDesc"];

							// add available appraisal products to list for all orders
							if (Convert.ToBoolean(oDataRow["AppraisalProduct"]) == true)
							{
								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);
							}
					
							//  add different products to orders that are converted to review (e.g. +INT)
							if (((nEffectiveAltStatusID == AltStatus.ConvertedToReview) ||
								(nEffectiveAltStatusID == AltStatus.ConvertedToReview_Cancellable)) &&
								(Convert.ToBoolean(oDataRow["ConvertFromAppraisal"]) == true))
							{
								//  don't add to list if converting a DO_I product it should always stay DO_I
								//  i.e. internal inspections from departments (PA, DO) should never get converted
								//       but external inspections that cancel out the reviews still need to be converted (e.g. IV)
								//       can't check private inspection because VA products can be externally ordered
								//       so they need to be flexible
								if (((oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Desktop/Inspection"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Review-Inspected"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Desktop/Review-Inspected"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Drive-By"].ToString())) &&
									((Convert.ToBoolean(oDataRow["PublicInspection"]) == true) ||
									(Convert.ToBoolean(oDataRow["PropertyAppraisal"]) == true)))
								{
									continue;
								}

								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);

								continue;
							}

							//  add different products to IVue orders that are converted to review (e.g. +INT)
							//  they are still ivue product (in an ivue status), but need to add review types to the list
							//  same conditions as above, can't add product if the products in review appraisal or public inspection
							//  we can't re-assign a product type if one of the products is the same and 
							//  has a flag set to true, i.e. internal inspections from departments (PA, DO)
							//  should never get converted to reviews or other forms
							if (((nEffectiveAltStatusID == AltStatus.AwaitingFeeQuote) ||
								(nEffectiveAltStatusID == AltStatus.AdministratorResponse) ||
								(nEffectiveAltStatusID == AltStatus.ManagerResponse) ||
								(nEffectiveAltStatusID == AltStatus.ProblemReports) ||
								(nEffectiveAltStatusID == AltStatus.CallForBids) ||
								(nEffectiveAltStatusID == AltStatus.AwaitingResponse) ||
								(nEffectiveAltStatusID == AltStatus.FeeQuoted)) &&
								(Convert.ToBoolean(oDataRow["ConvertFromIvueAppraisal"]) == true))
							{
								// Product IDs are compared as strings, so the order's ProductID
								// and the ProductLibrary entry must format alike to match.
								if (((oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Desktop/Inspection"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Review-Inspected"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Desktop/Review-Inspected"].ToString()) ||
									(oOrder.ProductID.Value.ToString() == ProductLibrary.Instance["Drive-By"].ToString())) &&
									((Convert.ToBoolean(oDataRow["PublicInspection"]) == true) ||
									(Convert.ToBoolean(oDataRow["PropertyAppraisal"]) == true)))
									continue;

								ProductInformation oProduct = new ProductInformation(Convert.ToInt32(oDataRow["ProductID"]),
																(string)(oProductDesc.Value));

								this.cboProduct.Items.Add(oProduct);
								continue;
							}
						}

						break;
				}
			}

			// Falls back to 60 minutes when the setting has never been stored; a stored value must
			// be a boxed int for the cast to succeed.
			int nNearbyDefaultMinutes = m_oSettingsManager["AppraisalsNearbyDefaultMinutes"] == null ? 60 : (int)m_oSettingsManager["AppraisalsNearbyDefaultMinutes"];

			// Preselects the action. A revision order, or a delayed order whose previous status
			// was revision, starts on Revision; the delayed case also restores the stored resume
			// time and locks the action combo. Every other order starts on Accept.
			if (oOrder.AltStatusID.Value == AltStatus.Revision)
			{
				this.cboAction.SelectedItem = "Revision";
			}
			else if ((oOrder.AltStatusID.Value == AltStatus.Delayed) && (oOrder.PreviousAltStatusID.Value == AltStatus.Revision))
			{
				this.cboAction.SelectedItem = "Revision";
				this.dtpResumeOrder.Value = (DateTime)oOrder.ResumeOrderTime.Value;
				this.cboAction.Enabled = false;
			}
			else
				this.cboAction.SelectedItem = "Accept";

			// When ClientAltStatusID is ConditionsReceived, the conditions inputs are prefilled
			// from the order. The fee uses the custom format #.#, so 350.26 shows as 350.3 and
			// 350.00 as 350.
			if (oOrder.ClientAltStatusID.Value == AltStatus.ConditionsReceived)
			{
				this.dtpDueDate.Value = (DateTime)oOrder.DueDate.Value;
				this.txtFee.Text = ((Decimal)oOrder.OrderFee.Value).ToString("#.#");
				this.scComments.Text = (string)oOrder.ConditionsComments.Value;
				this.cvComments.AppendComments((string)oOrder.ConditionsComments.Value);

				if (eldefen.Common.ObjectUtil.IsNothing(oOrder.ProductID.Value) == false)
				{
					// The first product is a fallback; the loop moves the selection to the entry
					// whose ID equals the order's ProductID, so an order whose product is not
					// offered shows the first entry.
					if (this.cboProduct.Items.Count > 0)
						this.cboProduct.SelectedItem = this.cboProduct.Items[0];
					
					foreach (object item in this.cboProduct.Items)
					{
						if (item is ProductInformation)
						{
							ProductInformation productInfo = (ProductInformation)item;
							if (productInfo.ID == (int)oOrder.ProductID.Value)
							{
								this.cboProduct.SelectedItem = item;
								break;
							}
						}
					}
				}
			}
			else
			{
				// A missing due date is marked with the single-space format, which
				// ResetDateTimePickerFormat later replaces with today's date.
				if (oOrder.DueDate.Value != null)
				{
					this.dtpDueDate.Value = (DateTime)oOrder.DueDate.Value;
				}
				else
				{
					this.dtpDueDate.CustomFormat = " ";
				}

				if (eldefen.Common.ObjectUtil.IsNothing(oOrder.ProductID.Value) == false)
				{
					if (this.cboProduct.Items.Count > 0)
						this.cboProduct.SelectedItem = this.cboProduct.Items[0];
					
					foreach (object item in this.cboProduct.Items)
					{
						if (item is ProductInformation)
						{
							ProductInformation productInfo = (ProductInformation)item;
							if (productInfo.ID == (int)oOrder.ProductID.Value)
							{
								this.cboProduct.SelectedItem = item;
								break;
							}
						}
					}
				}
			}

			// The resume date defaults to the due date chosen above, unless a stored resume time was loaded.
			if (!((oOrder.AltStatusID.Value == AltStatus.Delayed) && (oOrder.PreviousAltStatusID.Value == AltStatus.Revision)))
				this.dtpResumeOrder.Value = this.dtpDueDate.Value;

			// For review orders the first reviewer is the default, replaced by the entry whose ID
			// equals AssignedAppraiserID when one is stored.
			if (oOrder.AltStatusID.Value == AltStatus.Review)
			{
                if (cboReviewAppraiser.Items.Count > 0)
                {
                    cboReviewAppraiser.SelectedIndex = 0;
                }
                 
                if (oOrder.AssignedAppraiserID.Value != null && oOrder.AssignedAppraiserID.Value.ToString() != String.Empty)
				{
					if (cboReviewAppraiser.Items.Count > 0)
						this.cboReviewAppraiser.SelectedItem = ((AssignedAppraiserInformation)cboReviewAppraiser.Items[0]).Name;

					foreach (object item in this.cboReviewAppraiser.Items)
					{
						if (item is AssignedAppraiserInformation)
						{
							AssignedAppraiserInformation assignedAppraiser = (AssignedAppraiserInformation)item;
							if (assignedAppraiser.ID == (int)oOrder.AssignedAppraiserID.Value)
							{
								this.cboReviewAppraiser.SelectedItem = item;
								break;
							}
						}
					}
				}
			}

			// The stored scheduled time is split across two controls: the date picker takes the
			// whole value and the time picker its TimeOfDay. ResetDateTimePickerFormat replaces
			// the MM/dd/yyyy format at the end of _Update. For example, 10:30 today is not equal
			// to DateTime.Today, so the picker ends up in MMMM dd format.
			if (oOrder.AltStatusID.Value == AltStatus.ScheduledForInspection)
			{
                if (oOrder.ScheduledTime.Value != null)
                {
                    this.dtpInspectionScheduledDate.Value = (DateTime)oOrder.ScheduledTime.Value;
                    DateTime sdTime = (DateTime)oOrder.ScheduledTime.Value;
                    this.tpInspectionScheduledTime.SelectedTime = sdTime.TimeOfDay;
                    this.dtpInspectionScheduledDate.CustomFormat = "MM/dd/yyyy";
                }
                else
                {
                    this.dtpInspectionScheduledDate.CustomFormat = " ";
                    this.tpInspectionScheduledTime.SelectedTime = null;
                }
			}
			else
			{
				this.dtpInspectionScheduledDate.CustomFormat = " ";
                this.tpInspectionScheduledTime.SelectedTime = null;
			}

            // Completed times are loaded whatever the order's status, unlike scheduled times.
            if (oOrder.CompletedTime.Value != null)
            {
                this.dtpInspectionCompletedDate.Value = (DateTime)oOrder.CompletedTime.Value;
                DateTime ipTime = (DateTime)oOrder.CompletedTime.Value;
                this.tpInspectionCompletedTime.SelectedTime = ipTime.TimeOfDay;
                this.dtpInspectionCompletedDate.CustomFormat = "MM/dd/yyyy";
            }
            else
            {
                this.dtpInspectionCompletedDate.CustomFormat = " ";
                this.tpInspectionCompletedTime.SelectedTime = null;
            }

			string strClientAddress = (string)oOrder.GetClientEmail();
			
			if (strClientAddress != null)
				strClientAddress= strClientAddress.Trim();

			this.lblClientNameText.Text = oOrder.ClientName;
			this.lblClientName.Text = oOrder.ClientName;

			this.lblClientName2Text.Text = oOrder.ClientName;
			this.lblClientName2.Text = oOrder.ClientName;

			StringBuilder sbClientNotes = new StringBuilder();
		
			// Collects every non-empty note whose client code matches the order's ClientID as
			// text. Notes stay in the collection's enumeration order; PrintOrder is only printed,
			// as an "n. " prefix when DisplayOrder is set. Notes (1, "Call first", numbered) and
			// (2, "No weekends", not numbered) give "1. Call first", a new line, then "No
			// weekends".
			foreach(Object[] objClientNoteMembers in BaseForm.BaseApplication.BusinessRules.ClientNotes.Values)
			{
				// get the note associated with the client and add them to the 
				if (oOrder.ClientID.Value.ToString() == objClientNoteMembers[ClientNotes.CLIENTCODE].ToString())
				{
					int nPrintOrder = Convert.ToInt32(objClientNoteMembers[ClientNotes.PRINTORDER]);
					string strClientNote = (string)objClientNoteMembers[ClientNotes.MESSAGE];
					string strClientColor = (string)objClientNoteMembers[ClientNotes.COLOR];
					bool bDisplayOrder = Convert.ToBoolean(objClientNoteMembers[ClientNotes.DISPLAYORDER]);

					if (strClientNote == String.Empty)
						continue;

					if (sbClientNotes.Length > 0)
					{
						if (bDisplayOrder == true)
							sbClientNotes.Append(Environment.NewLine + nPrintOrder.ToString() + ". " + strClientNote);
						else
							sbClientNotes.Append(Environment.NewLine + strClientNote);
					}
					else
					{
						if (bDisplayOrder == true)
							sbClientNotes.Append(nPrintOrder.ToString() + ". " + strClientNote);
						else
							sbClientNotes.Append(strClientNote);

						// Only the first note added sets the name color, and only when that note
						// names one.
						if (strClientColor != String.Empty)
							lblClientName2.ForeColor = System.Drawing.Color.FromName(strClientColor);
					}
				}
			}

			if (sbClientNotes.Length > 0)
			{
				// Appended to the client tab's name label after " - NOTES: ", with a trailing line
				// break.
				lblClientName2.Text += " - NOTES: " + sbClientNotes.ToString() + Environment.NewLine;
			}

			if (oOrder.LenderName.Value == null || oOrder.LenderName.Value.ToString().Trim() == String.Empty)
				this.lblLenderName.Text = "N/A";
			else
				this.lblLenderName.Text = oOrder.LenderName.Value.ToString();

			// Earlier fee-quote comments go into the comments view and also, prefixed with
			// "Previous ", into the label above it.
			if (oOrder.FeeQuoteComments.Value == null || oOrder.FeeQuoteComments.Value.ToString().Trim() == String.Empty)
				this.lblComments.Text = String.Empty;
			else
			{
				this.cvComments.AppendComments(oOrder.FeeQuoteComments.Value.ToString());
				this.lblComments.Text = "Previous " + oOrder.FeeQuoteComments.Value.ToString();
			}

			// lblSubjCounty keeps this empty value when County2 is empty.
			this.lblProductText.Text = "";
			this.lblProductDesc2.Text = "";
			this.lblSubjCounty.Text = "";
			this.lblState.Text = "";
			this.lblAddress.Text = oOrder.SubjectAddress.FormatForOutput(true);
			this.lblCounty.Text = oOrder.County.Value.ToString() + " County";

			// County 2 is optional; only fill-in if we have a value
			if (oOrder.County2.Value.ToString() != String.Empty)
			{
				this.lblSubjCounty.Text = oOrder.County2.Value.ToString() + " County";
			}

			this.lblState.Text = oOrder.State.Value.ToString();

			this.lblProductDesc.Text = oOrder.ProductDesc.Value.ToString();
			this.lblProductDesc2.Text = oOrder.ProductDesc.Value.ToString();
			this.lblProductText.Text = "Order Product";

			// Once a fee has been quoted, the published and median fee both come from MedianFee,
			// and the order fee gets a dollar sign. The ###,###,###.00 format groups thousands and
			// keeps two decimals, so 1234.5 shows as 1,234.50 and 0.5 as .50.
			if (oOrder.FeeQuotedOn.Value != null)
			{
				this.lblPublishedFee.Text = ((decimal)oOrder.MedianFee.Value).ToString("###,###,###.00");
				this.lblPublishedFeeText.Text = "Published Fee";
				this.lblBusinessDays.Text = oOrder.ExpectedNumDaysNeeded.Value.ToString() + " days";
				this.lblOrderFee.Text = "$" + ((decimal)oOrder.OrderFee.Value).ToString("###,###,###.00");
				this.lblOrderFeeText.Text = "Quoted Fee";
				this.lblMedianFee.Text = ((decimal)oOrder.MedianFee.Value).ToString("###,###,###.00");
				this.lblBusinessDaysText.Text = "Business Days Needed";
			}
			else
			{
				if (oOrder.ExpectedNumDaysNeeded.Value != oOrder.MedianFee.Value)
				{
					this.lblBusinessDays.Text = oOrder.ExpectedNumDaysNeeded.Value.ToString() + " days";
					this.lblMedianFee.Text = ((decimal)oOrder.MedianFee.Value).ToString("###,###,###.00");
					this.lblBusinessDaysText.Text = "Business Days Needed";
				}
			}

			// Set Appraisals Within
			foreach (object item in this.cboNearbyDistance.Items)
			{
				// Setting SelectedItem raises the SelectedIndexChanged handlers wired in
				// InitializeComponent. Once a time frame is selected, they run a nearby query and
				// save the distance.
				if (item is ListItem)
				{
					ListItem<int> distance = (ListItem<int>)item;
					if (distance.Value == BaseForm.BaseApplication.CurrentUser.FilterNearbyMiles)
					{
						this.cboNearbyDistance.SelectedItem = item;
						break;
					}
				}
			}

			foreach (object item in this.cboNearbyTimeFrame.Items)
			{
				if (item is ListItem)
				{
					ListItem<int> minutes = (ListItem<int>)item;
					if (minutes.Value == nNearbyDefaultMinutes)
					{
						this.cboNearbyTimeFrame.SelectedItem = item;
						break;
					}
				}
			}

			// Runs the nearby query with both selections. Both combos must have a selected item
			// here, because a null SelectedItem makes the Value read throw.
			UpdateAppraisalsNearby(
                (int)((ListItem<int>)this.cboNearbyDistance.SelectedItem).Value,
                (int)((ListItem<int>)this.cboNearbyTimeFrame.SelectedItem).Value
            );

			// Set the Client Statistics for the selected timeframe.
			foreach (object item in this.cboClientTimeFrame.Items)
			{
				if (item is ListItem)
				{
					ListItem<int> days = (ListItem<int>)item;
					if (days.Value == BaseForm.BaseApplication.CurrentUser.FilterClientDays)
					{
						this.cboClientTimeFrame.SelectedItem = item;
						break;
					}
				}
			}

			// Repeats the statistics load that the selection above may already have started
			// through the combo's handler; as with the nearby combos, a selection must exist.
			UpdateClientStatistics(((ListItem<int>)this.cboClientTimeFrame.SelectedItem).Value);

			// Reset the datetime picker format.
			ResetDateTimePickerFormat(this.dtpDueDate);
			ResetDateTimePickerFormat(this.dtpResumeOrder);
			ResetDateTimePickerFormat(this.dtpInspectionScheduledDate);
			ResetDateTimePickerFormat(this.dtpInspectionCompletedDate);
		}

		private void UpdateDisplay()
		{
			UpdateDisplayByStatusAction();
		}

		/// <summary>
		/// Chooses the StatusAction key. With OK disabled it is the action combo's own value;
		/// otherwise it is the status from SetStatus, which is -1 when nothing is selected or an
		/// update is in progress.
		/// </summary>
		private void UpdateDisplayByStatusAction()
		{
			StatusAction oStatusAction = null;

			if (btnOK.Enabled == false)
			{
				oStatusAction = m_oOrder._StatusActions[((ListItem<int>)this.cboAction.SelectedItem).Value];
			}
			else
			{
				oStatusAction = m_oOrder._StatusActions[SetStatus()];
			}

			UpdateDisplayByStatusAction(oStatusAction);
		}

		/// <summary>
		/// A null StatusAction leaves the panels as they are. Conditions and Review are moved below
		/// the tab strip and docked to fill, while Delay and the inspection panels keep their top
		/// docking from InitializeComponent. A StatusAct outside the enum's values changes no
		/// panel, but ResetDisplay still runs.
		/// </summary>
		private void UpdateDisplayByStatusAction(StatusAction oStatusAction)
		{
			if (oStatusAction == null)
				return;

			switch (oStatusAction.StatusAct)
			{
				case (int)OrderStatusDialogBehavior.None:
				case (int)OrderStatusDialogBehavior.ActionOnly:
					this.pnlConditions.Visible = false;
					this.pnlReview.Visible = false;
					this.pnlDelay.Visible = false;
					this.pnlInspectionScheduled.Visible = false;
					this.pnlInspectionComplete.Visible = false;
					break;
                case (int)OrderStatusDialogBehavior.InspectionComplete:
                    this.pnlConditions.Visible = false;
                    this.pnlReview.Visible = false;
                    this.pnlDelay.Visible = false;
                    this.pnlInspectionScheduled.Visible = false;
                    this.pnlInspectionComplete.Visible = true;
                    break;
                case (int)OrderStatusDialogBehavior.InspectionScheduled:
                    this.pnlConditions.Visible = false;
                    this.pnlReview.Visible = false;
                    this.pnlDelay.Visible = false;
                    this.pnlInspectionScheduled.Visible = true;
                    this.pnlInspectionComplete.Visible = false;
                    break;
                case (int)OrderStatusDialogBehavior.ConditionsOrModifications:
					this.pnlConditions.Top = this.tabStrip.Top + this.tabStrip.Height;
					this.pnlConditions.Dock = DockStyle.Fill;
					this.pnlConditions.Visible = true;
					this.pnlReview.Visible = false;
					this.pnlDelay.Visible = false;
					this.pnlInspectionScheduled.Visible = false;
					this.pnlInspectionComplete.Visible = false;
					break;
				case (int)OrderStatusDialogBehavior.SelectReview:
					this.pnlReview.Top = this.tabStrip.Top + this.tabStrip.Height;
					this.pnlReview.Dock = DockStyle.Fill;
					this.pnlConditions.Visible = false;
					this.pnlReview.Visible = true;
					this.pnlDelay.Visible = false;
					this.pnlInspectionScheduled.Visible = false;
					this.pnlInspectionComplete.Visible = false;
					break;
				case (int)OrderStatusDialogBehavior.DelayWithResume:
					this.pnlConditions.Visible = false;
					this.pnlReview.Visible = false;
					this.pnlDelay.Visible = true;
					this.pnlInspectionScheduled.Visible = false;
					this.pnlInspectionComplete.Visible = false;
					break;
			}
			this.ResetDisplay();
		}

		/// <summary>
		/// Resets the choices tied to the action: both notify boxes are checked and the reviewer
		/// goes back to the first entry.
		/// </summary>
		private void ResetDisplay()
		{
			StatusAction oStatusAction = m_oOrder._StatusActions[((ListItem<int>)this.cboAction.SelectedItem).Value];
							
			// 0114 Per OH requirements, always show and default to true
			this.chkNotifyClientEmail.Checked = true;
			this.chkNotifyClientFax.Checked = true;

			// Raised while the reviewer index changes, so that SetStatus, if reached during the
			// change, returns -1 and leaves CannedCommentID alone.
			this.m_bUpdating = true;
			
			if (this.cboReviewAppraiser.Items.Count > 0)
				this.cboReviewAppraiser.SelectedIndex = 0;

			this.m_bUpdating = false;
		}

		/// <summary>
		/// Placeholders are painted first, and Refresh forces an immediate repaint so
		/// "Calculating..." stays visible while the load blocks the UI thread. A null result shows
		/// N/A in every field. Counts use #,##0, so 1234 shows as 1,234 and 0 as 0; total fees use
		/// the current culture's currency format.
		/// </summary>
		private void UpdateClientStatistics(int nTimeFrame)
		{
			this.lblClientTotalOrders.Text = "Calculating...";
			this.lblClientTotalFees.Text = "Calculating...";
			this.lblClientNumberAccepted.Text = "Calculating...";
			this.lblClientNumberDeclined.Text = "Calculating...";
			this.lblClientNumberCondDeclined.Text = "Calculating...";
			this.lblClientNumberCanceled.Text = "Calculating...";

			this.Refresh();

			ClientStatistics oStatistics = m_oOrders.LoadClientStatistics(this.m_oUser, m_oOrder.ClientID.Value, nTimeFrame);

			if (eldefen.Common.ObjectUtil.IsNothing(oStatistics))
			{
				this.lblClientTotalOrders.Text = "N/A";
				this.lblClientTotalFees.Text = "N/A";
				this.lblClientNumberAccepted.Text = "N/A";
				this.lblClientNumberDeclined.Text = "N/A";
				this.lblClientNumberCondDeclined.Text = "N/A";
				this.lblClientNumberCanceled.Text = "N/A";
				return;
			}

			this.lblClientTotalOrders.Text = oStatistics.TotalOrders.ToString("#,##0");
			this.lblClientTotalFees.Text = oStatistics.TotalFees.ToString("c");
			this.lblClientNumberAccepted.Text = oStatistics.TotalOrdersAccepted.ToString("#,##0");
			this.lblClientNumberDeclined.Text = oStatistics.TotalOrdersDeclined.ToString("#,##0");
			this.lblClientNumberCondDeclined.Text = oStatistics.TotalOrdersConditionsDeclined.ToString("#,##0");
			this.lblClientNumberCanceled.Text = oStatistics.TotalOrdersCanceled.ToString("#,##0");
		}

		/// <summary>
		/// The parameters are the combo values themselves: distance in miles and time frame in
		/// minutes.
		/// </summary>
		private void UpdateAppraisalsNearby(int nDistanceID, int nTimeFrameID)
		{
			// Get the Distance (in Miles).
			int nDistance = nDistanceID;

			// Get the Minutes.
			int nMinutes = nTimeFrameID;

			// Saved before the query, so the chosen minutes become the next default even if the
			// lookup fails.
			m_oSettingsManager["AppraisalsNearbyDefaultMinutes"] = nMinutes;

			// update display to reflect search was in progress
			this.lblNearbyCount.Text = "Calculating...";
			this.Refresh();

			// Get the Subject Address.
			string strSubjectAddress = m_oOrder.SubjectAddress.FormatForInput();
			
			// Get the Current Users User Name.
			string strUserName = this.m_oUser.UserName;

			// Get the Current Users Password.
			string strPassword = this.m_oUser.LogonPassword;

			// If ProductID is 0, get all appraisals nearby.
			bool bPropertyAppraisal = m_oOrder.ProductID.Value.ToString() == "0" ? false : true;

			// Get the appraisals within "x" miles and within "x" minutes.
			int nCount = MercMapFunctions.IntGetNumPADOAppraisersNearSubject(strSubjectAddress, nDistance, nMinutes, strUserName, strPassword, bPropertyAppraisal);

			// Update the display.
			this.lblNearbyCount.Text = nCount.ToString();
			this.lblNearbyDistance.Text = nDistance.ToString() + " miles";
			// Minutes are shown as whole hours by integer division: 90 becomes "1 hrs" and 30
			// becomes "0 hrs".
			this.lblNearbyTimeFrame.Text = ((Convert.ToInt32(nTimeFrameID) / 60)).ToString() + " hrs";
		}

		/// <summary>
		/// Maps the action's display text to an AltStatus and updates CannedCommentID as a side
		/// effect. Revision and Modify clear it only when the override box is checked, Cancel and
		/// Returned always clear it, and Accept leaves it. Returns -1 while m_bUpdating is set,
		/// when nothing is selected, or for text that matches no case.
		/// </summary>
		private int SetStatus()
		{
			if (this.m_bUpdating)
				return -1;

			if (this.cboAction.SelectedItem == null)
				return -1;

			int nStatus = -1;
			ListItem<int> miStatus = ((ListItem<int>)this.cboAction.SelectedItem);
			int nAction = miStatus.Value;

			switch (this.cboAction.SelectedItem.ToString())
			{
				case "Accept":
					// Client Accepted Conditions
					nStatus = AltStatus.Accepted;
					break;
				case "Revision":
				case "Modify":
					// Revision Requested 
					nStatus = AltStatus.Revision;
					m_oOrder.CannedCommentID = (chkCannedCommentOverride.Checked) ? -1 : m_oOrder.CannedCommentID;
					break;
				case "Cancel":
					// Client Cancelled
					nStatus = AltStatus.CancelledByClient;
					m_oOrder.CannedCommentID = -1;
					break;
				case "Returned":
					nStatus = AltStatus.CancelledRevisions;
					m_oOrder.CannedCommentID = -1;
					break;
			}

			return nStatus;
		}

		/// <summary>
		/// Chooses between the comments view's double-blinded text and its plain text.
		/// </summary>
		private string GetCommentText(bool doubleBlind)
		{
			if (doubleBlind)
			{
				return this.cvComments.DoubleBlindedComments;
			}
			else
			{
				return this.cvComments.Comments;
			}
		}

		private void ToggleNotificationOptions() 
		{
		}

		private void CustomizeDateTimePickerFormat(object sender)
		{
			DateTimePicker oPicker = (DateTimePicker)sender;

			oPicker.CustomFormat = "MMM dd";
		}

		private void ResetDateTimePickerFormat(object sender)
		{
			ResetDateTimePickerFormat(sender, false);
		}

		/// <summary>
		/// Toggles a picker between blank and dated. A blank picker (single-space format) gets
		/// today's date in MMM dd format. A dated picker whose value is exactly today at midnight
		/// goes back to blank and is set to MinDate. Any other value, including 10:30 today, keeps
		/// its date and switches to MMMM dd. With showDropDown the picker is then focused and
		/// clicked.
		/// </summary>
		private void ResetDateTimePickerFormat(object sender, bool showDropDown)
		{
			DateTimePicker oPicker = (DateTimePicker)sender;

			//check if the date has been set
			if (oPicker.CustomFormat == " ")
			{
				//For new Orders/Status, have the blank value always default to today's date
				oPicker.CustomFormat = "MMM dd";
				oPicker.Value = DateTime.Today;
			}
			else
			{
				//For existing Orders, check if blank has become today's date
				//Because if it has become today's date, the default date will return
				//with time that was intially set for that DateTimePicker
				if (oPicker.Value != DateTime.Today)
					oPicker.CustomFormat = "MMMM dd";
				else
				{
					oPicker.CustomFormat = " ";
					oPicker.Value = oPicker.MinDate;
				}
			}

			if (showDropDown)
				ForceDateTimePickerDropDown(oPicker);
		}

		/// <summary>
		/// Focuses the picker, then posts a button-down and button-up pair whose lParam of 1 puts
		/// the click at client point (1, 0); because they are posted, the messages are handled
		/// after the current event returns.
		/// </summary>
		private void ForceDateTimePickerDropDown(DateTimePicker dtp)
		{
			dtp.Select();
			PostMessage(dtp.Handle, WM_LBUTTONDOWN, 0, 1);
			PostMessage(dtp.Handle, WM_LBUTTONUP, 0, 1);
		}

		#region Controls
		private void OrderStatusDialog_Shown(object sender, EventArgs e)
		{
		}

		private void tabStrip_TabClickedEvent(object sender, TabClickEventArgs e)
		{

		}

		private void btnOK_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Closes without applying anything.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
				
		/// <summary>
		/// SetStatus is called here for its CannedCommentID side effect and its return value is not
		/// used; UpdateDisplayByStatusAction calls it again when OK is enabled.
		/// </summary>
		private void cboAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			// updates the state based on the action chosen
			SetStatus();

			ListItem<int> miStatus = ((ListItem<int>)this.cboAction.SelectedItem);
			int nAltStatus = miStatus.Value;

			// Enables/Disables functionality based on the Status Action chosen.
			UpdateDisplayByStatusAction();

			// Toggle the Notification Options
			ToggleNotificationOptions();
		}

		/// <summary>
		/// Statistics are reloaded before the choice is stored on the current user and saved, so
		/// the next dialog preselects this time frame.
		/// </summary>
		private void cboClientTimeFrame_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Get the selected time frame in days.
			int nTimeFrame = ((ListItem<int>)this.cboClientTimeFrame.SelectedItem).Value;

			// Update the statistics displayed for the selected time frame.
			UpdateClientStatistics(nTimeFrame);

			// Set the Current Default Client Statistics Time Frame.
			BaseForm.BaseApplication.CurrentUser.FilterClientDays = Convert.ToInt32(nTimeFrame);

			// Save the Current Default Client Statistics Time Frame.
			BaseForm.BaseApplication.CurrentUser.SaveClientDaysFilter();

		}

		/// <summary>
		/// Changing only the time frame reruns the query; the minutes are saved inside
		/// UpdateAppraisalsNearby rather than on the user.
		/// </summary>
		private void cboNearbyTimeFrame_SelectedIndexChanged(object sender, EventArgs e)
		{
			int nDistance = (int)((ListItem<int>)this.cboNearbyDistance.SelectedItem).Value;

			int nMinutes = (int)((ListItem<int>)this.cboNearbyTimeFrame.SelectedItem).Value;

			// Update the display.
			UpdateAppraisalsNearby(nDistance, nMinutes);
		}

		private void cboNearbyDistance_SelectedIndexChanged(object sender, EventArgs e)
		{
			// During _Update the distance is selected before the time frame, so that first call
			// returns here without a query.
			if (this.cboNearbyTimeFrame.SelectedItem == null)
				return;

			// Get the Distance (in Miles).
			int nDistance = (int)((ListItem<int>)this.cboNearbyDistance.SelectedItem).Value;
			int nMinutes = (int)((ListItem<int>)this.cboNearbyTimeFrame.SelectedItem).Value;

			// Update the display.
			UpdateAppraisalsNearby(nDistance, nMinutes);

			// Update the Current Distance.
			BaseForm.BaseApplication.CurrentUser.FilterNearbyMiles = Convert.ToInt32(nDistance);

			// Save the Current Distance.
			BaseForm.BaseApplication.CurrentUser.SaveNearbyDaysFilter();
		}

        /// <summary>
        /// Entering either inspection date picker simulates a click on it through
        /// ForceDateTimePickerDropDown.
        /// </summary>
        private void dtpInspectionScheduledDate_Enter(object sender, EventArgs e)
        {
            ForceDateTimePickerDropDown((DateTimePicker)sender);
        }

        private void dtpInspectionCompletedDate_Enter(object sender, EventArgs e)
        {
            ForceDateTimePickerDropDown((DateTimePicker)sender);
        }

        private void dgvComments_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
         
        }

		private void txtComment_Enter(object sender, EventArgs e)
		{
		}

		private void txtComment_Leave(object sender, EventArgs e)
		{
		}

		private void chkNotifyClientEmail_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void chkNotifyClientFax_CheckedChanged(object sender, EventArgs e)
		{
		}
				
		/// <summary>
		/// Combo item that pairs a product ID with its description. ToString returns the
		/// description so the combo displays it, and _Update matches ID against the order's
		/// ProductID.
		/// </summary>
		public class ProductInformation
		{
			private int m_nID;
			private string m_strDesc;

			public int ID
			{
				get { return this.m_nID; }
				set { this.m_nID = value; }
			}

			public string Desc
			{
				get { return this.m_strDesc; }
				set { this.m_strDesc = value; }
			}

			public ProductInformation(int nID, string strDesc)
			{
				this.ID = nID;
				this.Desc = strDesc;
			}

			public override string ToString()
			{
				return this.Desc;
			}
		}

		/// <summary>
		/// Looks up an appraisal comment from the search box's conditions. If none is chosen the
		/// box is left as it is; a chosen comment is appended to the view and the box is cleared.
		/// </summary>
		private void scComments_OnSearchButtonClicked(object sender, SearchButtonEventArgs e)
		{
            CommentsView.Comment comment = 
                CommentSearchForm.SearchForComment(OrderTypes.Appraisal, e.Conditions);

			if (comment == null)
				return;
			
			this.cvComments.AppendComment(comment);
			this.scComments.Clear();
		}

		private void lnkRequestCannedComment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Launch a browser and point it to the canned comment request form.
			MercUtil.LaunchBrowser(this.m_strRequestCannedCommentUrl);
		}

		/// <summary>
		/// Checking the box sets CannedCommentID to -1 and enables the override text. Unchecking
		/// keeps the current ID, so an ID of 12 stays -1 after a check and an uncheck.
		/// </summary>
		private void chkCannedCommentOverride_CheckedChanged(object sender, EventArgs e)
		{
			m_oOrder.CannedCommentID = (chkCannedCommentOverride.Checked) ? -1 : m_oOrder.CannedCommentID;
			this.txtCannedCommentOverride.Enabled = (chkCannedCommentOverride.Checked) ? true : false;
		}

		/// <summary>
		/// Opens the link's LinkData as a URL; data that is not a string is passed as null.
		/// </summary>
		private void alaHtmlLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MercUtil.LaunchBrowser(e.Link.LinkData as String);
		}

		/// <summary>
		/// Disposing the designer container also disposes the tab items created with it, before the
		/// base dialog disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds four tab pages of caption rows, the conditions, review, delay and inspection
		/// panels inside pnlOrderDetails, and a bottom strip holding a link label and the OK and
		/// Cancel buttons. Conditions and Review get no docking here; UpdateDisplayByStatusAction
		/// docks them when it shows them. The combo SelectedIndexChanged handlers are wired here,
		/// so selections made later in _Update already raise them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlStatus = new eldefen.Common.Controls.HeaderPanel();
			this.Property = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
			this.pnlProperty = new System.Windows.Forms.Panel();
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.pnlClient = new System.Windows.Forms.Panel();
			this.Client = new DevComponents.DotNetBar.TabItem(this.components);
			this.Fees = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.pnlFees = new System.Windows.Forms.Panel();
			this.OrderInfo = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.pnlOrder = new System.Windows.Forms.Panel();
			this.pnlOrderDetails = new System.Windows.Forms.Panel();
			this.tabControl = new DevComponents.DotNetBar.TabControl();
			this.tabStrip = new eldefen.Common.Controls.GlassTabStrip();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.lblAction = new System.Windows.Forms.Label();
			this.cboAction = new System.Windows.Forms.ComboBox();
			this.pnlConditions = new System.Windows.Forms.Panel();
			this.lblProduct = new System.Windows.Forms.Label();
			this.cboProduct = new System.Windows.Forms.ComboBox();
			this.lblDueDate = new System.Windows.Forms.Label();
			this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
			this.txtFee = new System.Windows.Forms.TextBox();
			this.lblFee = new System.Windows.Forms.Label();
			this.pnlReview = new System.Windows.Forms.Panel();
			this.lblReviewAppraiser = new System.Windows.Forms.Label();
			this.cboReviewAppraiser = new System.Windows.Forms.ComboBox();
			this.pnlInspectionComplete = new System.Windows.Forms.Panel();
			this.lblInspectionCompletedDate = new System.Windows.Forms.Label();
			this.dtpInspectionCompletedDate = new System.Windows.Forms.DateTimePicker();
			this.pnlDelay = new System.Windows.Forms.Panel();
			this.lblResumeOrder = new System.Windows.Forms.Label();
			this.dtpResumeOrder = new System.Windows.Forms.DateTimePicker();
			this.pnlInspectionScheduled = new System.Windows.Forms.Panel();
			this.lblInspectionScheduledTime = new System.Windows.Forms.Label();
			this.dtpInspectionScheduledTime = new System.Windows.Forms.DateTimePicker();
			this.lblInspectionScheduledDate = new System.Windows.Forms.Label();
			this.dtpInspectionScheduledDate = new System.Windows.Forms.DateTimePicker();
			this.pnlTransactionFees = new System.Windows.Forms.Panel();
			this.pnlNotifications = new System.Windows.Forms.Panel();
			this.lblNotifyClient = new System.Windows.Forms.Label();
			this.chkNotifyClientFax = new eldefen.Common.Controls.alaCheckBox();
			this.chkNotifyClientEmail = new eldefen.Common.Controls.alaCheckBox();
			this.lblClientNameText = new System.Windows.Forms.Label();
			this.lblClientName = new System.Windows.Forms.Label();
			this.lblBusinessDaysText = new System.Windows.Forms.Label();
			this.lblBusinessDays = new System.Windows.Forms.Label();
			this.lblDueDatePreviewText = new System.Windows.Forms.Label();
			this.lblDueDatePreview = new System.Windows.Forms.Label();
			this.lblOrderFeeText = new System.Windows.Forms.Label();
			this.lblOrderFee = new System.Windows.Forms.Label();
			this.lblProductDescText = new System.Windows.Forms.Label();
			this.lblProductDesc = new System.Windows.Forms.Label();
			this.lblLenderNameText = new System.Windows.Forms.Label();
			this.lblLenderName = new System.Windows.Forms.Label();
			this.lblCountyText = new System.Windows.Forms.Label();
			this.lblCounty = new System.Windows.Forms.Label();
			this.lblAddressText = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblMedianFeeText = new System.Windows.Forms.Label();
			this.lblMedianFee = new System.Windows.Forms.Label();
			this.lblPublishedFeeText = new System.Windows.Forms.Label();
			this.lblPublishedFee = new System.Windows.Forms.Label();
			this.lblOrderFee2Text = new System.Windows.Forms.Label();
			this.lblOrderFee2 = new System.Windows.Forms.Label();
			this.lblCounty2Text = new System.Windows.Forms.Label();
			this.lblSubjCounty = new System.Windows.Forms.Label();
			this.lblProductText = new System.Windows.Forms.Label();
			this.lblProductDesc2 = new System.Windows.Forms.Label();
			this.lblStateText = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.lblClientTimeFrame = new System.Windows.Forms.Label();
			this.cboClientTimeFrame = new System.Windows.Forms.ComboBox();
			this.lblClientName2Text = new System.Windows.Forms.Label();
			this.lblClientName2 = new System.Windows.Forms.Label();
			this.lblClientTotalOrdersText = new System.Windows.Forms.Label();
			this.lblClientTotalOrders = new System.Windows.Forms.Label();
			this.lblClientTotalFeesText = new System.Windows.Forms.Label();
			this.lblClientTotalFees = new System.Windows.Forms.Label();
			this.lblClientNumberCondDeclinedText = new System.Windows.Forms.Label();
			this.lblClientNumberCondDeclined = new System.Windows.Forms.Label();
			this.lblClientNumberDeclinedText = new System.Windows.Forms.Label();
			this.lblClientNumberDeclined = new System.Windows.Forms.Label();
			this.lblClientNumberAcceptedText = new System.Windows.Forms.Label();
			this.lblClientNumberAccepted = new System.Windows.Forms.Label();
			this.lblClientNumberCanceledText = new System.Windows.Forms.Label();
			this.lblClientNumberCanceled = new System.Windows.Forms.Label();
			this.lblTransactionFeeText = new System.Windows.Forms.Label();
			this.lblTransactionFee = new System.Windows.Forms.Label();
			this.chkAgreeToFee = new eldefen.Common.Controls.alaCheckBox();
			this.lblNearbyCountText = new System.Windows.Forms.Label();
			this.lblNearbyCount = new System.Windows.Forms.Label();
			this.lblNearbyDistance = new System.Windows.Forms.Label();
			this.cboNearbyDistance = new System.Windows.Forms.ComboBox();
			this.lblNearbyTimeFrame = new System.Windows.Forms.Label();
			this.cboNearbyTimeFrame = new System.Windows.Forms.ComboBox();
			this.tpInspectionScheduledTime = new Mercury.Library.Controls.TimePicker();
			this.tpInspectionCompletedTime = new Mercury.Library.Controls.TimePicker();
			this.lblInspectionCompletedTime = new System.Windows.Forms.Label();
			this.lblComments = new System.Windows.Forms.Label();
			this.cvComments = new CommentsView();
			this.scComments = new eldefen.Common.Controls.SearchControl();
			this.lnkRequestCannedComment = new System.Windows.Forms.LinkLabel();
			this.chkCannedCommentOverride = new eldefen.Common.Controls.alaCheckBox();
			this.txtCannedCommentOverride = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.alaHtmlLabel1 = new eldefen.Common.Controls.alaHtmlLabel();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(560, 20);
			// 
			// pnlOrder
			// 
			this.pnlOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOrder.Name = "pnlOrder";
			this.AddCaptionRow(this.pnlOrder, this.lblClientNameText, "Client", this.lblClientName, 0);
			this.AddCaptionRow(this.pnlOrder, this.lblProductDescText, "Product", this.lblProductDesc, 1);
			this.AddCaptionRow(this.pnlOrder, this.lblLenderNameText, "Lender", this.lblLenderName, 2);
			this.AddCaptionRow(this.pnlOrder, this.lblAddressText, "Address", this.lblAddress, 3);
			this.AddCaptionRow(this.pnlOrder, this.lblCountyText, "County", this.lblCounty, 4);
			this.AddCaptionRow(this.pnlOrder, this.lblCounty2Text, "County 2", this.lblSubjCounty, 5);
			this.AddCaptionRow(this.pnlOrder, this.lblStateText, "State", this.lblState, 6);
			// 
			// pnlFees
			// 
			this.pnlFees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFees.Name = "pnlFees";
			this.AddCaptionRow(this.pnlFees, this.lblOrderFeeText, "Order Fee", this.lblOrderFee, 0);
			this.AddCaptionRow(this.pnlFees, this.lblBusinessDaysText, "Business Days Needed", this.lblBusinessDays, 1);
			this.AddCaptionRow(this.pnlFees, this.lblDueDatePreviewText, "Due Date", this.lblDueDatePreview, 2);
			this.AddCaptionRow(this.pnlFees, this.lblMedianFeeText, "Median Fee", this.lblMedianFee, 3);
			this.AddCaptionRow(this.pnlFees, this.lblPublishedFeeText, "Published Fee", this.lblPublishedFee, 4);
			this.AddCaptionRow(this.pnlFees, this.lblOrderFee2Text, "Order Fee", this.lblOrderFee2, 5);
			this.AddCaptionRow(this.pnlFees, this.lblProductText, "Order Product", this.lblProductDesc2, 6);
			// 
			// pnlClient
			// 
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlClient.Name = "pnlClient";
			this.AddCaptionRow(this.pnlClient, this.lblClientName2Text, "Client", this.lblClientName2, 0);
			this.AddCaptionRow(this.pnlClient, this.lblClientTimeFrame, "Time Frame", this.cboClientTimeFrame, 1);
			this.AddCaptionRow(this.pnlClient, this.lblClientTotalOrdersText, "Total Orders", this.lblClientTotalOrders, 2);
			this.AddCaptionRow(this.pnlClient, this.lblClientTotalFeesText, "Total Fees", this.lblClientTotalFees, 3);
			this.AddCaptionRow(this.pnlClient, this.lblClientNumberAcceptedText, "Accepted", this.lblClientNumberAccepted, 4);
			this.AddCaptionRow(this.pnlClient, this.lblClientNumberDeclinedText, "Declined", this.lblClientNumberDeclined, 5);
			this.AddCaptionRow(this.pnlClient, this.lblClientNumberCondDeclinedText, "Conditions Declined", this.lblClientNumberCondDeclined, 6);
			this.AddCaptionRow(this.pnlClient, this.lblClientNumberCanceledText, "Canceled", this.lblClientNumberCanceled, 7);
			this.cboClientTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboClientTimeFrame.SelectedIndexChanged += new System.EventHandler(this.cboClientTimeFrame_SelectedIndexChanged);
			// 
			// pnlProperty
			// 
			this.pnlProperty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProperty.Name = "pnlProperty";
			this.AddCaptionRow(this.pnlProperty, this.lblNearbyCountText, "Appraisers Nearby", this.lblNearbyCount, 0);
			this.AddCaptionRow(this.pnlProperty, this.lblNearbyDistance, "", this.cboNearbyDistance, 1);
			this.AddCaptionRow(this.pnlProperty, this.lblNearbyTimeFrame, "", this.cboNearbyTimeFrame, 2);
			this.cboNearbyDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNearbyDistance.SelectedIndexChanged += new System.EventHandler(this.cboNearbyDistance_SelectedIndexChanged);
			this.cboNearbyTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNearbyTimeFrame.SelectedIndexChanged += new System.EventHandler(this.cboNearbyTimeFrame_SelectedIndexChanged);
			// 
			// tabControlPanel1..4
			// 
			this.tabControlPanel1.Controls.Add(this.pnlOrder);
			this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.TabItem = this.OrderInfo;
			this.tabControlPanel2.Controls.Add(this.pnlFees);
			this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.TabItem = this.Fees;
			this.tabControlPanel3.Controls.Add(this.pnlClient);
			this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.TabItem = this.Client;
			this.tabControlPanel4.Controls.Add(this.pnlProperty);
			this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel4.Name = "tabControlPanel4";
			this.tabControlPanel4.TabItem = this.Property;
			// 
			// tab items
			// 
			this.OrderInfo.AttachedControl = this.tabControlPanel1;
			this.OrderInfo.Name = "OrderInfo";
			this.OrderInfo.Text = "Order";
			this.Fees.AttachedControl = this.tabControlPanel2;
			this.Fees.Name = "Fees";
			this.Fees.Text = "Fees";
			this.Client.AttachedControl = this.tabControlPanel3;
			this.Client.Name = "Client";
			this.Client.Text = "Client";
			this.Property.AttachedControl = this.tabControlPanel4;
			this.Property.Name = "Property";
			this.Property.Text = "Property";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabControlPanel1);
			this.tabControl.Controls.Add(this.tabControlPanel2);
			this.tabControl.Controls.Add(this.tabControlPanel3);
			this.tabControl.Controls.Add(this.tabControlPanel4);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(560, 200);
			this.tabControl.Tabs.Add(this.OrderInfo);
			this.tabControl.Tabs.Add(this.Fees);
			this.tabControl.Tabs.Add(this.Client);
			this.tabControl.Tabs.Add(this.Property);
			// 
			// pnlConditions
			// 
			this.pnlConditions.Name = "pnlConditions";
			this.pnlConditions.Visible = false;
			this.AddCaptionRow(this.pnlConditions, this.lblProduct, "Product", this.cboProduct, 0);
			this.AddCaptionRow(this.pnlConditions, this.lblDueDate, "Due Date", this.dtpDueDate, 1);
			this.AddCaptionRow(this.pnlConditions, this.lblFee, "Fee", this.txtFee, 2);
			this.cboProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDueDate.CustomFormat = "MMM dd";
			this.lblComments.Location = new System.Drawing.Point(8, 74);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(500, 16);
			this.scComments.Location = new System.Drawing.Point(8, 94);
			this.scComments.Name = "scComments";
			this.scComments.Size = new System.Drawing.Size(500, 22);
			this.scComments.OnSearchButtonClicked += this.scComments_OnSearchButtonClicked;
			this.cvComments.Location = new System.Drawing.Point(8, 120);
			this.cvComments.Name = "cvComments";
			this.cvComments.Size = new System.Drawing.Size(500, 80);
			this.txtComment.Location = new System.Drawing.Point(8, 204);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Size = new System.Drawing.Size(500, 40);
			this.txtComment.Visible = false;
			this.txtComment.Enter += new System.EventHandler(this.txtComment_Enter);
			this.txtComment.Leave += new System.EventHandler(this.txtComment_Leave);
			this.lnkRequestCannedComment.AutoSize = true;
			this.lnkRequestCannedComment.Location = new System.Drawing.Point(8, 248);
			this.lnkRequestCannedComment.Name = "lnkRequestCannedComment";
			this.lnkRequestCannedComment.Text = "Request a canned comment";
			this.lnkRequestCannedComment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRequestCannedComment_LinkClicked);
			this.chkCannedCommentOverride.Location = new System.Drawing.Point(8, 268);
			this.chkCannedCommentOverride.Name = "chkCannedCommentOverride";
			this.chkCannedCommentOverride.Text = "Override canned comment";
			this.chkCannedCommentOverride.CheckedChanged += new System.EventHandler(this.chkCannedCommentOverride_CheckedChanged);
			this.txtCannedCommentOverride.Enabled = false;
			this.txtCannedCommentOverride.Location = new System.Drawing.Point(200, 268);
			this.txtCannedCommentOverride.Name = "txtCannedCommentOverride";
			this.txtCannedCommentOverride.Size = new System.Drawing.Size(308, 20);
			this.pnlConditions.Controls.Add(this.lblComments);
			this.pnlConditions.Controls.Add(this.scComments);
			this.pnlConditions.Controls.Add(this.cvComments);
			this.pnlConditions.Controls.Add(this.txtComment);
			this.pnlConditions.Controls.Add(this.lnkRequestCannedComment);
			this.pnlConditions.Controls.Add(this.chkCannedCommentOverride);
			this.pnlConditions.Controls.Add(this.txtCannedCommentOverride);
			// 
			// pnlReview
			// 
			this.pnlReview.Name = "pnlReview";
			this.pnlReview.Visible = false;
			this.AddCaptionRow(this.pnlReview, this.lblReviewAppraiser, "Review Appraiser", this.cboReviewAppraiser, 0);
			this.cboReviewAppraiser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// pnlDelay
			// 
			this.pnlDelay.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDelay.Name = "pnlDelay";
			this.pnlDelay.Size = new System.Drawing.Size(560, 30);
			this.pnlDelay.Visible = false;
			this.AddCaptionRow(this.pnlDelay, this.lblResumeOrder, "Resume Order", this.dtpResumeOrder, 0);
			this.dtpResumeOrder.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpResumeOrder.CustomFormat = "MMM dd";
			// 
			// pnlInspectionScheduled
			// 
			this.pnlInspectionScheduled.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInspectionScheduled.Name = "pnlInspectionScheduled";
			this.pnlInspectionScheduled.Size = new System.Drawing.Size(560, 60);
			this.pnlInspectionScheduled.Visible = false;
			this.AddCaptionRow(this.pnlInspectionScheduled, this.lblInspectionScheduledDate, "Inspection Date", this.dtpInspectionScheduledDate, 0);
			this.AddCaptionRow(this.pnlInspectionScheduled, this.lblInspectionScheduledTime, "Inspection Time", this.tpInspectionScheduledTime, 1);
			this.dtpInspectionScheduledDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpInspectionScheduledDate.CustomFormat = "MMM dd";
			this.dtpInspectionScheduledDate.Enter += new System.EventHandler(this.dtpInspectionScheduledDate_Enter);
			this.dtpInspectionScheduledTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpInspectionScheduledTime.Name = "dtpInspectionScheduledTime";
			this.dtpInspectionScheduledTime.ShowUpDown = true;
			this.dtpInspectionScheduledTime.Visible = false;
			this.pnlInspectionScheduled.Controls.Add(this.dtpInspectionScheduledTime);
			// 
			// pnlInspectionComplete
			// 
			this.pnlInspectionComplete.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInspectionComplete.Name = "pnlInspectionComplete";
			this.pnlInspectionComplete.Size = new System.Drawing.Size(560, 60);
			this.pnlInspectionComplete.Visible = false;
			this.AddCaptionRow(this.pnlInspectionComplete, this.lblInspectionCompletedDate, "Completed Date", this.dtpInspectionCompletedDate, 0);
			this.AddCaptionRow(this.pnlInspectionComplete, this.lblInspectionCompletedTime, "Completed Time", this.tpInspectionCompletedTime, 1);
			this.dtpInspectionCompletedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpInspectionCompletedDate.CustomFormat = "MMM dd";
			this.dtpInspectionCompletedDate.Enter += new System.EventHandler(this.dtpInspectionCompletedDate_Enter);
			// 
			// pnlNotifications
			// 
			this.pnlNotifications.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNotifications.Name = "pnlNotifications";
			this.pnlNotifications.Size = new System.Drawing.Size(560, 26);
			this.lblNotifyClient.AutoSize = true;
			this.lblNotifyClient.Location = new System.Drawing.Point(8, 6);
			this.lblNotifyClient.Name = "lblNotifyClient";
			this.lblNotifyClient.Text = "Notify Client";
			this.chkNotifyClientEmail.Location = new System.Drawing.Point(160, 4);
			this.chkNotifyClientEmail.Name = "chkNotifyClientEmail";
			this.chkNotifyClientEmail.Text = "Email";
			this.chkNotifyClientEmail.CheckedChanged += new System.EventHandler(this.chkNotifyClientEmail_CheckedChanged);
			this.chkNotifyClientFax.Location = new System.Drawing.Point(240, 4);
			this.chkNotifyClientFax.Name = "chkNotifyClientFax";
			this.chkNotifyClientFax.Text = "Fax";
			this.chkNotifyClientFax.CheckedChanged += new System.EventHandler(this.chkNotifyClientFax_CheckedChanged);
			this.pnlNotifications.Controls.Add(this.lblNotifyClient);
			this.pnlNotifications.Controls.Add(this.chkNotifyClientEmail);
			this.pnlNotifications.Controls.Add(this.chkNotifyClientFax);
			// 
			// pnlTransactionFees
			// 
			this.pnlTransactionFees.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTransactionFees.Name = "pnlTransactionFees";
			this.pnlTransactionFees.Size = new System.Drawing.Size(560, 26);
			this.pnlTransactionFees.Visible = false;
			this.AddCaptionRow(this.pnlTransactionFees, this.lblTransactionFeeText, "Transaction Fee", this.lblTransactionFee, 0);
			this.chkAgreeToFee.Location = new System.Drawing.Point(300, 4);
			this.chkAgreeToFee.Name = "chkAgreeToFee";
			this.chkAgreeToFee.Text = "I agree to the fee";
			this.pnlTransactionFees.Controls.Add(this.chkAgreeToFee);
			// 
			// tabStrip
			// 
			this.tabStrip.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabStrip.Name = "tabStrip";
			this.tabStrip.Size = new System.Drawing.Size(560, 26);
			this.tabStrip.TabClickedEvent += this.tabStrip_TabClickedEvent;
			// 
			// pnlOrderDetails
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(8, 8);
			this.lblAction.Name = "lblAction";
			this.lblAction.Text = "Action";
			this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAction.Location = new System.Drawing.Point(160, 4);
			this.cboAction.Name = "cboAction";
			this.cboAction.Size = new System.Drawing.Size(200, 21);
			this.cboAction.SelectedIndexChanged += new System.EventHandler(this.cboAction_SelectedIndexChanged);
			this.pnlOrderDetails.Controls.Add(this.pnlConditions);
			this.pnlOrderDetails.Controls.Add(this.pnlReview);
			this.pnlOrderDetails.Controls.Add(this.pnlInspectionComplete);
			this.pnlOrderDetails.Controls.Add(this.pnlInspectionScheduled);
			this.pnlOrderDetails.Controls.Add(this.pnlDelay);
			this.pnlOrderDetails.Controls.Add(this.tabStrip);
			this.pnlOrderDetails.Controls.Add(this.pnlNotifications);
			this.pnlOrderDetails.Controls.Add(this.pnlTransactionFees);
			this.pnlOrderDetails.Controls.Add(this.cboAction);
			this.pnlOrderDetails.Controls.Add(this.lblAction);
			this.pnlOrderDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOrderDetails.Name = "pnlOrderDetails";
			this.pnlOrderDetails.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
			// 
			// pnlStatus
			// 
			this.pnlStatus.Controls.Add(this.pnlOrderDetails);
			this.pnlStatus.Controls.Add(this.tabControl);
			this.pnlStatus.Controls.Add(this.lblHeader);
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlStatus.Name = "pnlStatus";
			// 
			// alaHtmlLabel1
			// 
			this.alaHtmlLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alaHtmlLabel1.Name = "alaHtmlLabel1";
			this.alaHtmlLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.alaHtmlLabel1_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 26);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel1.Controls.Add(this.alaHtmlLabel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tableLayoutPanel1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 36);
			// 
			// OrderStatusDialog
			// 
			this.ClientSize = new System.Drawing.Size(560, 620);
			this.Controls.Add(this.pnlStatus);
			this.Controls.Add(this.panel1);
			this.Name = "OrderStatusDialog";
			this.Text = "Order Conditions";
			this.Shown += new System.EventHandler(this.OrderStatusDialog_Shown);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Places a caption and a value control on row nRow of a 24-pixel grid that starts at y 8.
		/// Captions sit at x 8, three pixels lower to line up with the text, and values sit at x
		/// 160, sized 200 by 21. Row 3 puts the caption at (8, 83) and the value at (160, 80).
		/// Value labels are switched to AutoSize, so the fixed size holds only for other controls.
		/// </summary>
		private void AddCaptionRow(Control oParent, Label oCaption, string strCaption, Control oValue, int nRow)
		{
			int nTop = 8 + (nRow * 24);

			oCaption.AutoSize = true;
			oCaption.Location = new System.Drawing.Point(8, nTop + 3);
			oCaption.Name = oCaption.Name;
			oCaption.Text = strCaption;

			oValue.Location = new System.Drawing.Point(160, nTop);
			oValue.Size = new System.Drawing.Size(200, 21);
			if (oValue is Label)
				((Label)oValue).AutoSize = true;

			oParent.Controls.Add(oCaption);
			oParent.Controls.Add(oValue);
		}
	}
}
