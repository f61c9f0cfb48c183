/*
 * Holds numeric order status IDs and WinForms helpers that copy an order's details into a form's
 * text boxes. PopulateControlsWithOrderDetails reads the property, AMC, client,
 * change-of-circumstance escalation points and appraisal-type mapping from the order, then hands
 * each value with a fixed control name to SetControlText. SetControlText writes only when a direct
 * child of the parent has that name, and SetControlTextSafely moves the write onto the control's
 * UI thread when called from another thread. After all values are written, ResetControlText walks
 * the children and appends a label to boxes named in the txt_word_word form.
 */
using System;
using System.Web;
using Mercury.Library;
using Mercury.Library.DB;
using System.Windows.Forms;

namespace Mercury.Orders
{
	public class MercCommon
	{
        #region StatusIDs
        
        /// <summary>
        /// The IDs fall into blocks by leading digit, from 1xxxxx to 9xxxxx, and rise within a
        /// block, e.g. 201000, 201010, 201020; being const, their values are copied into every
        /// assembly that uses them.
        /// </summary>
        public const int StatusID_OpenFile = 100000;
        public const int StatusID_AwaitingAcceptance = 101000;
        public const int StatusID_RequiresAssignment = 101010;
        public const int StatusID_VendorAcceptedAssignment = 101020;
        public const int StatusID_CreateOrderFromFax = 200999;
        public const int StatusID_InProgress = 201000;
        public const int StatusID_ConditionallyDeclined = 201010;
        public const int StatusID_Declined = 201020;
        public const int StatusID_ConditionsAcceptedByClient = 201030;
        public const int StatusID_InspectionScheduled = 201040;
        public const int StatusID_InspectionComplete = 201050;
        public const int StatusID_Delayed = 201060;
        public const int StatusID_Onhold = 201070;
        public const int StatusID_Reassigned = 201080;
        public const int StatusID_Resumed = 201090;
        public const int StatusID_DocumentUploaded = 202000;
        public const int StatusID_DocumentDeleted = 202001;
        public const int StatusID_CompletedAppraisalDeleted = 202002;
        public const int StatusID_OrderChanged = 203000;
        public const int StatusID_ModificationRequested = 203010;
        public const int StatusID_ModificationAccepted = 203020;
        public const int StatusID_ModificationDeclined = 203030;
        public const int StatusID_PaymentPending = 204010;
        public const int StatusID_PaymentProcessed = 204020;
        public const int StatusID_PaymentFailed = 204030;
        public const int StatusID_PaymentInformationUpdated = 204040;
        public const int StatusID_Cancelled = 300020;
        public const int StatusID_Completed = 301000;
        public const int StatusID_PendingQualityReview = 301002;
        public const int StatusID_PendingAppraiserReview = 301005;
        public const int StatusID_ReviewAccepted = 301006;
        public const int StatusID_RevisionNeeded = 301010;
        public const int StatusID_RevisionNeeded_PostCompletion = 301011;
        public const int StatusID_RevisionRequestCancelled = 301012;
        public const int StatusID_RevisionUploaded = 301015;
        public const int StatusID_OverrideRequested = 301020;
        public const int StatusID_OverrideRejected = 301021;
        public const int StatusID_OverrideAccepted = 301022;
        public const int StatusID_1stReminderSent = 400000;
        public const int StatusID_2ndReminderSent = 400001;
        public const int StatusID_OrderReassignedToSubaccount = 400010;
        public const int StatusID_OrderRequiresUpdateReminderSent = 400020;
        public const int StatusID_PastDueReminderSent = 400030;
        public const int StatusID_ReportViewed = 500001;
        public const int StatusID_DocumentViewed = 500002;
        public const int StatusID_InvoiceSent = 500003;
        public const int StatusID_CopyOfCompletedAppraisal_MailedToBorrower = 500004;
        public const int StatusID_AppraisalViewedByBorrower = 500005;
        public const int StatusID_RequiresDisclosureDate = 600000;
        public const int StatusID_UpdateDisclosureDate = 600001;
        public const int StatusID_AwaitingDisclosureExpirationDate = 600002;
        public const int StatusID_Message = 900000;
        public const int StatusID_NoteAdded = 900010;
        public const int StatusID_AppraisalFeeDecreased = 900020;

        #endregion

        #region Populate Control Methods

        // Sets textboxes of info.  The textbox name is built with the property listed
        // in the appropriate setter method (Hungarian will also be added to these fields if applicable).
        public static void PopulateControlsWithOrderDetails(Control parentControl, MercOrder mercOrder)
		{
            #region locals
            
            MercProperty mercProperty = mercOrder.Property;
            MercAMC amc = mercOrder.AMC;
            MercClient client = mercOrder.Client;
            // These lookups run before any control is written, so an exception from them leaves
            // every box untouched.
            MercClientEscalation codClientEscalationPoint = mercOrder.Client.EscalationPoints[ClientEscalationTypes.CHANGE_OF_CIRCUMSTANCE];
            MercAMCEscalation codAmcEscalationPoint = mercOrder.AMC.EscalationPoints[AMCEscalationTypes.CHANGE_OF_CIRCUMSTANCE];
            MercAppraisalTypeMapping mercAppraisalTypeMapping = mercOrder.Client.AppraisalTypeMappings[mercOrder.AMCAppraisalType];
            
            // Dates on or before the start of year 1000 count as unset: each guarded timestamp
            // below is written only when strictly later, so a default DateTime (year 1) is skipped
            // and that box keeps its previous text.
            DateTime MysqlMinDate = new DateTime(1000, 1, 1);

            #endregion

            #region Property Address

            // Each call writes only if parentControl has a direct child with that name; a form
            // lacking the box simply skips the value.
            SetControlText(parentControl, "txtPropertyAddress1", mercProperty.Address1);
            SetControlText(parentControl, "txtPropertyAddress2", mercProperty.Address2);
            SetControlText(parentControl, "txtPropertyCity", mercProperty.City);
            SetControlText(parentControl, "txtPropertyCounty", mercProperty.County);
            SetControlText(parentControl, "txtPropertyState", mercProperty.State);
            SetControlText(parentControl, "txtPropertyZipcode", mercProperty.Zipcode);

            #endregion
            #region AMC Info
                        
            SetControlText(parentControl, "txtAMCName", amc.Name);
            SetControlText(parentControl, "txtAMC_AEName", amc.AE.Name);
            SetControlText(parentControl, "txtAMC_AppraisalTypeCode", amc.AppraisalTypeCode);
            SetControlText(parentControl, "txtAMC_AppraisalTypeName", amc.CurrentAppraisalType.Name);
            SetControlText(parentControl, "txtAMC_NotesFromAMC", amc.NotesFromAMC);
            
            #endregion
            #region Client Info
            
            SetControlText(parentControl, "txtClientAddress1", client.Address1);
            SetControlText(parentControl, "txtClientAddress2", client.Address2);
            SetControlText(parentControl, "txtClientCity", client.City);
            SetControlText(parentControl, "txtClientState", client.State);
            SetControlText(parentControl, "txtClientZipCode", client.Zipcode);
            SetControlText(parentControl, "txtClientCompanyName", client.Name);
            SetControlText(parentControl, "txtClientCustomerCode", client.CustomerCode);

            SetControlText(parentControl, "txtClientAdline1", client.ADLine1);
            SetControlText(parentControl, "txtClientAdline2", client.ADLine2);
            SetControlText(parentControl, "txtClientAdline3", client.ADLine3);
            
            #endregion
            #region Client Escalation Info
            
            SetControlText(parentControl, "txtClientEscalationName", codClientEscalationPoint.Name);
            SetControlText(parentControl, "txtClientEscalationPhone", codClientEscalationPoint.Phone);
            SetControlText(parentControl, "txtClientEscalationEmail", codClientEscalationPoint.Email);

            #endregion
            #region AMC Escalation Info

            SetControlText(parentControl, "txtAMCEscalationName", codAmcEscalationPoint.Name);
            SetControlText(parentControl, "txtAMCEscalationPhone", codAmcEscalationPoint.Phone);
            SetControlText(parentControl, "txtAMCEscalationEmail", codAmcEscalationPoint.Email);
            
            #endregion
            #region AMC Appraisal Type Mapping Info
            
            // The mapping value and the order's AMC appraisal type, also used as the mapping key
            // above, are both shown upper-cased.
            SetControlText(parentControl, "txtMercAppraisalType", mercAppraisalTypeMapping.Value.ToString().ToUpper());
            SetControlText(parentControl, "txtAMCAppraisalType", mercOrder.AMCAppraisalType.ToUpper());

            #endregion
            #region Flags

            SetControlText(parentControl, "txtFlag_CIC", mercOrder.ChangeOfCircumstancesFlag.ToString());
            SetControlText(parentControl, "txtFlag_Renewal", mercOrder.RenewalFlag.ToString());

            #endregion
            #region Amounts

            // Fees use plain ToString with no format, unlike the "0.00" invoice amounts below, so
            // the decimals shown follow the value and the current culture.
            SetControlText(parentControl, "txtAmount_AppraisalFee", mercOrder.ClientAppraisalFee.ToString());
            SetControlText(parentControl, "txtAmount_SupplementFee", mercOrder.ClientSupplementalFee.ToString());
            SetControlText(parentControl, "txtAmount_PriorFeeAmount", mercOrder.PriorFee.ToString());
            SetControlText(parentControl, "txtAmount_CIC", mercOrder.ChangeOfCircumstancesFee.ToString());
            SetControlText(parentControl, "txtAmount_AMCFee", mercOrder.AMCFee.ToString());
            SetControlText(parentControl, "txtAmount_VendorFee", mercOrder.VendorFee.ToString());

            #endregion
            #region OrderInfo

            SetControlText(parentControl, "txtFHANumber", mercOrder.FhaNumber);
            SetControlText(parentControl, "txtLCLoanNumber", mercOrder.ClientLoanNumber);
            // DateDue has no year-1000 check and uses the culture's short date form, so it is
            // written whatever its value.
            SetControlText(parentControl, "txtDateDue", mercOrder.DateDue.ToShortDateString());

            #endregion
            #region Schedule Info

            // This format spells out the month and uses a 12-hour clock with an AM/PM designator,
            // both taken from the current culture.
            if (mercOrder.InspectionExpectedDate > MysqlMinDate)
                SetControlText(parentControl, "txtScheduled_ExpectedDate", mercOrder.InspectionExpectedDate.ToString("MMMM dd, yyyy hh:mm tt"));
            if (mercOrder.ScheduledDate > MysqlMinDate)
                SetControlText(parentControl, "txtScheduled_ScheduledDate", mercOrder.ScheduledDate.ToString("MMMM dd, yyyy hh:mm tt"));

            SetControlText(parentControl, "txtScheduleContactName", mercOrder.ScheduledContactName);
            SetControlText(parentControl, "txtScheduleContactPhone1", mercOrder.ScheduledContactPhone1);
            SetControlText(parentControl, "txtScheduleContactPhone2", mercOrder.ScheduledContactPhone2);
            SetControlText(parentControl, "txtScheduleContactEmail", mercOrder.ScheduledContactEmail);

            #endregion
            #region Customer Code

            // The email box is cleared, and both the new-value and old-value boxes are filled from
            // the client's CustomerCode, so they start out equal.
            SetControlText(parentControl, "txtCustomer_EmailAddress", string.Empty);
            SetControlText(parentControl, "txtCustomerCode_NewValue", client.CustomerCode);
            // The profile name is lower-cased first, so "MERC_PROD" also yields "DELETE"; any
            // other profile yields "TEST".
            SetControlText(parentControl, "txtCustomerCode_Clear", DBManager.Instance.ConnectionProfileName.ToLower() == "merc_prod" ? "DELETE" : "TEST");
            SetControlText(parentControl, "txtCustomerCode_OldValue", mercOrder.Client.CustomerCode);

            #endregion
            #region Order Information

            SetControlText(parentControl, "txtOrder_ClientOrderNum", mercOrder.ClientOrderNumber);

            #endregion
            #region TimeStamps
            
            if (mercOrder.DateDelayed > MysqlMinDate)
                SetControlText(parentControl, "txtTimestamp_Delayed", mercOrder.DateDelayed.ToString("MMMM dd, yyyy hh:mm tt"));
            if (mercOrder.DateOnHold > MysqlMinDate)
                SetControlText(parentControl, "txtTimestamp_Onhold", mercOrder.DateOnHold.ToString("MMMM dd, yyyy hh:mm tt"));
            // Both conditions must hold: if RushStatus is not Rush the box is left untouched even
            // when DateRushed is set.
            if (mercOrder.RushStatus == MercOrder.RushStatusTypes.Rush && mercOrder.DateRushed > MysqlMinDate)
                SetControlText(parentControl, "txtTimestamp_Rushed", mercOrder.DateRushed.ToString("MMMM dd, yyyy hh:mm tt"));
            if (mercOrder.DateCompleted > MysqlMinDate)
                SetControlText(parentControl, "txtTimestamp_Completed", mercOrder.DateCompleted.ToString("MMMM dd, yyyy hh:mm tt"));
            // The order date is shown without a time, unlike the other timestamps.
            if (mercOrder.ClientOrderDate > MysqlMinDate)
                SetControlText(parentControl, "txtTimestamp_OrderDate", mercOrder.ClientOrderDate.ToString("MMMM dd, yyyy"));                        
            
            #endregion
            #region Invoice Info

           // "0.00" fixes two decimal places, e.g. 450.5 becomes 450.50; DateInvoiceSent on the
           // next line has no year-1000 check.
           SetControlText(parentControl, "txtAppraisedValue", mercOrder.AppraisedValue.ToString("0.00"));
           SetControlText(parentControl, "txtInvoiceSentByMercDate", mercOrder.DateInvoiceSent.ToString("MMMM dd, yyyy hh:mm tt"));
           // TotalAmount lands in at most one paid-by box: the client box when PaymentStatus is
           // Billed, the borrower box when it is Cash; any other status puts the literal 0.00 in
           // both.
           SetControlText(parentControl, "txtTotalCostPaidByClient", mercOrder.PaymentStatus == MercOrder.PaymentStatusTypes.Billed ? mercOrder.TotalAmount.ToString("0.00") : "0.00");
           SetControlText(parentControl, "txtTotalCostPaidByBorrower", mercOrder.PaymentStatus == MercOrder.PaymentStatusTypes.Cash ? mercOrder.TotalAmount.ToString("0.00") : "0.00");

            #endregion
            #region Loop Recursive Control Loop
            
            // Call Recursive method that loops through all child controls
            foreach (Control control in parentControl.Controls)
				ResetControlText(control);

			#endregion
        }
        
        /// <summary>
        /// Sets text box
        /// </summary>
        private static void SetControlText(Control parentControl, string controlName, string controlText)
        {
            // ContainsKey looks only at the immediate Controls collection, so a box nested in a
            // panel is never written even though Find below searches all descendants; the first
            // match Find returns is used.
            if (parentControl.Controls.ContainsKey(controlName))
                SetControlTextSafely(parentControl.Controls.Find(controlName, true)[0], controlText);
        }

        /// <summary>
        /// Helper function during Populate Control Methods.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="strControlText"></param>
        private static void SetControlTextSafely(Control ctl, string strControlText)
        {
            // InvokeRequired is true when the caller is not on the thread that owns the control's
            // handle, where setting Text directly is not allowed.
            if (ctl.InvokeRequired)
            {
                try
                {
                    // Invoke runs the delegate on the parent's UI thread and blocks until it
                    // finishes; any exception, including one from a null Parent, is caught and
                    // dropped, leaving the text unchanged.
                    ctl.Parent.Invoke((MethodInvoker) delegate { ctl.Text = strControlText; });
                }
                catch (Exception)
                { }
            }
            else
                ctl.Text = strControlText;
        }
        
        /// <summary>
		/// Sets specific controls... setting their text to the textbox's name without the prefix.  WOW!
		/// </summary>
		public static void ResetControlText(Control parentControl)
		{
			// Set this controls text if it's one we require.
			if (parentControl.Name.StartsWith("txt"))
			{
                // Only names whose first underscore segment is txt, ignoring case, are labelled:
                // txt_order_number splits into txt, order and number and appends OrderNumber,
                // while txtAMC_AEName starts with txtAMC and is left alone. A txt-named control is
                // never searched for children; every other control is recursed into.
                string[] splits = parentControl.Name.Split('_');
                if(splits[0].ToLower() == "txt")
                {
                    foreach (string split in splits)
                    {
                        // Empty segments from doubled or trailing underscores are skipped, so
                        // split[0] never indexes an empty string.
                        if (split == "txt" || split.Length == 0)
                            continue;

                        // The label is appended to the box's existing text rather than replacing
                        // it, so each further call adds it again.
                        parentControl.Text += split[0].ToString().ToUpper() + split.Substring(1);
                    }
                }
			}
			else
			{
				// Call Recursive method
				foreach (Control control in parentControl.Controls)
					ResetControlText(control);
			}
		}

        #endregion
    }
}
