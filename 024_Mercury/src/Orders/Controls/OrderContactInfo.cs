/*
 * Shows one party's contact details for an order as caption and value label pairs, plus a
 * WebBrowser page of contact DIVs that can be copied from. _Update picks the captions from a
 * ContactInfoTypes value. It then fills the seven Contact* properties from the MercOrder, or
 * blanks them when the order is null. Every browser document load reattaches a body mouse-down
 * handler, which copies the clicked text, or every contact DIV, to the clipboard.
 * UpdateBrowserDocument and ClearSelection both replace the document and so trigger that
 * reattachment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using eldefen.Common;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using Mercury.Library;
using Mercury.Library.Controls;

namespace Mercury.Orders.Controls
{
	public class OrderContactInfo : UserControl
	{
		/// <summary>
		/// Value written to and returned from the Contact* properties in place of an empty string;
		/// _Update also assigns it to all seven fields when the order is null.
		/// </summary>
		private string NULL_INFO = "";
		private bool m_bOrderUpdated = false;
		/// <summary>
		/// Bare page loaded by ClearSelection; it has none of the contact DIV ids, so a click on it
		/// copies an empty string.
		/// </summary>
		private string docText = @"<html><head></head><body></body></html>";

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblContactEmailText2;
		private System.Windows.Forms.Label lblContactEmail;
		private System.Windows.Forms.Label lblContactFaxText;
		private System.Windows.Forms.Label lblContactFax;
		private System.Windows.Forms.Label lblContactPhoneText;
		private System.Windows.Forms.Label lblContactPhone;
		private System.Windows.Forms.Label lblContactCityStateZipText;
		private System.Windows.Forms.Label lblContactAddressText;
		private System.Windows.Forms.Label lblContactAddress;
		private System.Windows.Forms.Label lblCompanyNameText;
		private System.Windows.Forms.Label lblCompanyName;
		private eldefen.Common.Controls.ShadowLine shadowLine1;
		private System.Windows.Forms.Label lblContactInfo;
		private System.Windows.Forms.Label lblContactNameText;
		private System.Windows.Forms.Label lblContactName;
		private System.Windows.Forms.Label lblContactEmailText;
		private System.Windows.Forms.WebBrowser wbBrowserContact;
		private System.Windows.Forms.ContextMenuStrip ctxBrowserCopyContextMenu;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		
		public OrderContactInfo()
		{
			InitializeComponent();
		}

		private void OrderContactInfo_Load(object sender, EventArgs e)
		{
		

		}

		/// <summary>
		/// Chooses both the caption set applied by _Update and which party the MercOrder Update*
		/// methods read values for.
		/// </summary>
		public enum ContactInfoTypes
		{
			Appraiser,
			Supervisor,
			Client,
			Lender,
			BillTo,
			ShipTo
		}

		/// <summary>
		/// Loading a new document drops any text selection in the browser, and the load raises
		/// DocumentCompleted again, which hooks the new body.
		/// </summary>
		public void ClearSelection()
		{
			wbBrowserContact.DocumentText = (docText);
		}
		
		/// <summary>
		/// Runs after every document load, including those started by ClearSelection and
		/// UpdateBrowserDocument; each load creates a new body element, so the mouse-down handler
		/// has to be attached again here.
		/// </summary>
		private void wbBrowserContact_DocumentCompleted(Object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			wbBrowserContact.Document.Body.MouseDown +=
				new HtmlElementEventHandler(Body_MouseDown);
		}

		/// <summary>
		/// Copies the clicked text to the clipboard. A FONT element copies its own text. A DIV
		/// copies each child of its parent whose id is one of the contact ids, one per line. Any other tag
		/// leaves the builder empty, and an empty string is placed on the clipboard.
		/// </summary>
		private void Body_MouseDown(object sender, HtmlElementEventArgs e)
		{
			// Resolved before the try block; if nothing is under the pointer, the null surfaces as
			// an exception on the first TagName read inside the try, where the catch handles it.
			HtmlElement element = wbBrowserContact.Document.GetElementFromPoint(e.ClientMousePosition);

			try
			{
			    StringBuilder sbContactInfo = new StringBuilder("");

				if (element.TagName == "FONT")
					sbContactInfo.Append(element.InnerText);
				else if (element.TagName == "DIV")
				{
					// In the page written by UpdateBrowserDocument the DIVs sit directly in the
					// body, so this walks every contact DIV in document order, the clicked one
					// included.
					HtmlElementCollection m_ChildElements = element.Parent.Children;
					
					for (int x = 0; x < m_ChildElements.Count; x++)
					{
						if ((m_ChildElements[x].Id == "ContactName") ||
							(m_ChildElements[x].Id == "ContactCompany") ||
							(m_ChildElements[x].Id == "ContactAddress") ||
							(m_ChildElements[x].Id == "ContactCityStateZip") ||
							(m_ChildElements[x].Id == "ContactPhone") ||
							(m_ChildElements[x].Id == "ContactFax") ||
							(m_ChildElements[x].Id == "ContactEmail"))
						{
							// Each matched field ends with a newline, so seven filled fields give
							// seven lines with a trailing line break.
							sbContactInfo.Append(m_ChildElements[x].InnerText + Environment.NewLine);
						}
					}
				}

                Clipboard.SetDataObject(sbContactInfo.ToString());
			}
			catch
			{
				// Any failure here, such as a null element, a missing parent or a busy clipboard,
				// cancels the browser's default mouse-down handling instead of propagating.
				e.ReturnValue = false;
			}
		}

		/// <summary>
		/// Replaces the page with the styled layout whose DIV ids Body_MouseDown looks for; the
		/// DIVs are written empty, with one empty FONT in the name DIV. Setting DocumentText starts
		/// an asynchronous load, and the mouse handler is attached only once DocumentCompleted
		/// fires.
		/// </summary>
		public void UpdateBrowserDocument() 
		{
			this.wbBrowserContact.DocumentText = 
				"<html>"+
				"<head>"+
				"<style>"+
				"DIV, FONT, A:link, A:visited, TD, TABLE { font-family: Tahoma, Arial; font-size: 12px; background-color: #ffffff; }"+
				"</style> "+
				"</head>"+
				"<body bgcolor=white onmousedown='Body_MouseDown()' weight=100% height=100% leftmargin=1 topmargin=1 marginwidth=1 marginheight=1><div id=\"ContactName\"><font size=\"-2\"></font></div>" +
				"<div id=\"ContactCompany\"></div>" +
				"<div id=\"ContactAddress\"></div>" +
				"<div id=\"ContactCityStateZip\"></div>" +
				"<div id=\"ContactPhone\"></div>" +
				"<div id=\"ContactFax\">	</div>" +
				"<div id=\"ContactEmail\"></div>" +
				"</body>" +
				"</html>";
		}

		/// <summary>
		/// Sets captions first, then values. Appraiser and Supervisor share the company captions,
		/// Client and Lender blank the company caption and differ only in wording, and BillTo and
		/// ShipTo blank every caption this method touches. The name and email captions are never
		/// changed here. A null order skips MercOrder entirely and blanks all seven values.
		/// </summary>
		public void _Update(ContactInfoTypes contactInfoType, MercOrder oOrder)
		{
			switch(contactInfoType)
			{
				case ContactInfoTypes.Appraiser:
				case ContactInfoTypes.Supervisor:
				    this.lblCompanyNameText.Text = "Company Name";
					this.lblContactAddressText.Text = "Company Address";
					this.lblContactCityStateZipText.Text = "City, State Zip";
					this.lblContactPhoneText.Text = "Company Phone";
					this.lblContactFaxText.Text = "Company Fax";
					break;
				case ContactInfoTypes.Client:
					this.lblCompanyNameText.Text = String.Empty;
					this.lblContactAddressText.Text = "Contact Address";
					this.lblContactCityStateZipText.Text = "City, State Zip";
					this.lblContactPhoneText.Text = "Contact Phone";
					this.lblContactFaxText.Text = "Contact Fax";
					break;
				case ContactInfoTypes.Lender:
					this.lblCompanyNameText.Text = String.Empty;
					this.lblContactAddressText.Text = "Lender Address";
					this.lblContactCityStateZipText.Text = "City, State Zip";
					this.lblContactPhoneText.Text = "Lender Phone";
					this.lblContactFaxText.Text = "Lender Fax";
					break;
				case ContactInfoTypes.BillTo:
				case ContactInfoTypes.ShipTo:
					this.lblCompanyNameText.Text = String.Empty;
					this.lblContactAddressText.Text = String.Empty;
					this.lblContactCityStateZipText.Text = String.Empty;
					this.lblContactPhoneText.Text = String.Empty;
					this.lblContactFaxText.Text = String.Empty;
					break;
			}

			if (oOrder != null)
			{
				// Every call receives the same contactInfoType, so all seven values describe the
				// same party.
				this.ContactName = oOrder.UpdateContactName(contactInfoType);
				this.ContactCompany = oOrder.UpdateContactCompany(contactInfoType);
				this.ContactAddress = oOrder.UpdateContactAddress(contactInfoType);
				this.ContactCityStateZip = oOrder.UpdateContactCityStateZip(contactInfoType);
				this.ContactPhone = oOrder.UpdateContactPhone(contactInfoType);
				this.ContactFax = oOrder.UpdateContactFax(contactInfoType);
				this.ContactEmail = oOrder.UpdateContactEmail(contactInfoType);
			}
			else
			{
				this.ContactName = this.NULL_INFO;
				this.ContactCompany = this.NULL_INFO;
				this.ContactAddress = this.NULL_INFO;
				this.ContactCityStateZip = this.NULL_INFO;
				this.ContactPhone = this.NULL_INFO;
				this.ContactFax = this.NULL_INFO;
				this.ContactEmail = this.NULL_INFO;
			}

			m_bOrderUpdated = true;
		}

		/// <summary>
		/// Empty text maps to NULL_INFO in both directions, and any other string is stored and
		/// returned unchanged; the other Contact* properties follow the same pattern, one label
		/// each.
		/// </summary>
		public string ContactName
		{
			// Get contact name.
			get
			{
				if (lblContactName.Text == String.Empty)
					return NULL_INFO;

				return lblContactName.Text;
			}

			// Set contact name.
			set
			{
				if (value == String.Empty)
					lblContactName.Text = NULL_INFO;
				else
					lblContactName.Text = value;
			}
		}

		public string ContactCompany
		{
			// Get contact company.
			get
			{
				if (lblCompanyName.Text == String.Empty)
					return NULL_INFO;

				return lblCompanyName.Text;
			}
			
			// Set contact company.
			set
			{
				if (value == String.Empty)
					lblCompanyName.Text = NULL_INFO;				
				else
					lblCompanyName.Text = value;
			}
		}
		
		public string ContactAddress
		{
			// Get contact address.
			get
			{
				if (lblContactAddress.Text == String.Empty)
					return NULL_INFO;

				return lblContactAddress.Text;
			}

			// Set contact address.
			set
			{
				if (value == String.Empty)
					lblContactAddress.Text = NULL_INFO;
				else
					lblContactAddress.Text = value;
			}
		}

		public string ContactCityStateZip
		{
			// Get contact city, state and zip.
			get
			{
				if (lblContactCityStateZipText.Text == String.Empty)
					return NULL_INFO;

				return lblContactCityStateZipText.Text;
			}

			// Set contact city, state and zip.
			set
			{
				if (value == String.Empty)
					lblContactCityStateZipText.Text = NULL_INFO;
				else
					lblContactCityStateZipText.Text = value;
			}
		}

		public string ContactPhone
		{
			// Get contact phone.
			get
			{
				if (lblContactPhone.Text == String.Empty)
					return NULL_INFO;

				return lblContactPhone.Text;
			}
	
			// Set contact phone.
			set
			{
				if (value == String.Empty)
					lblContactPhone.Text = NULL_INFO;				
				else
					lblContactPhone.Text = value;
			}
		}

		public string ContactFax
		{
			// Get contact fax.
			get
			{
				if (lblContactFax.Text == String.Empty)
					return NULL_INFO;

				return lblContactFax.Text;
			}
	
			// Set contact fax.
			set
			{
				if (value == String.Empty)
					lblContactFax.Text = NULL_INFO;				
				else
					lblContactFax.Text = value;
			}
		}

		public string ContactEmail
		{
			// Get contact email.
			get
			{
				if (lblContactEmail.Text == String.Empty)
					return NULL_INFO;

				return lblContactEmail.Text;
			}
	
			// Set contact email.
			set
			{
				if (value == String.Empty)
					lblContactEmail.Text = NULL_INFO;				
				else
					lblContactEmail.Text = value;
			}
		}

		private void OrderContactInfo_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Stores the clicked label's text as the application-wide outlookEmailAddress value; the
		/// cast needs the sender to be a Label, which a LinkLabel is.
		/// </summary>
		private void lblContactEmailText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AppInfo.Instance["outlookEmailAddress"] = ((Label)(sender)).Text;
		}

        /// <summary>
        /// The browser's built-in context menu is disabled in InitializeComponent, and this strip
        /// is set as the control's own ContextMenuStrip.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // copy currently selected text to clipboard
            wbBrowserContact.Document.ExecCommand("Copy", false, "");
        }

		/// <summary>
		/// Disposing the components container also disposes the context menu strip created with it;
		/// the base class then disposes the child controls.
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
		/// Lays out the labels in two columns on 20-pixel rows from y 30, with captions at x 4 and
		/// values at x 120; the city, state and zip label sits in the value column with no separate
		/// value label. The 300 by 40 browser sits below at y 190 with scroll bars and its own
		/// context menu turned off, and DocumentCompleted is wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblContactEmailText2 = new System.Windows.Forms.Label();
			this.lblContactEmail = new System.Windows.Forms.Label();
			this.lblContactFaxText = new System.Windows.Forms.Label();
			this.lblContactFax = new System.Windows.Forms.Label();
			this.lblContactPhoneText = new System.Windows.Forms.Label();
			this.lblContactPhone = new System.Windows.Forms.Label();
			this.lblContactCityStateZipText = new System.Windows.Forms.Label();
			this.lblContactAddressText = new System.Windows.Forms.Label();
			this.lblContactAddress = new System.Windows.Forms.Label();
			this.lblCompanyNameText = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.shadowLine1 = new eldefen.Common.Controls.ShadowLine();
			this.lblContactInfo = new System.Windows.Forms.Label();
			this.lblContactNameText = new System.Windows.Forms.Label();
			this.lblContactName = new System.Windows.Forms.Label();
			this.lblContactEmailText = new System.Windows.Forms.Label();
			this.wbBrowserContact = new System.Windows.Forms.WebBrowser();
			this.ctxBrowserCopyContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxBrowserCopyContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblContactInfo
			// 
			this.lblContactInfo.AutoSize = true;
			this.lblContactInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblContactInfo.Location = new System.Drawing.Point(4, 4);
			this.lblContactInfo.Name = "lblContactInfo";
			this.lblContactInfo.Text = "Contact Information";
			// 
			// shadowLine1
			// 
			this.shadowLine1.Location = new System.Drawing.Point(4, 22);
			this.shadowLine1.Name = "shadowLine1";
			this.shadowLine1.Size = new System.Drawing.Size(300, 2);
			// 
			// lblContactNameText
			// 
			this.lblContactNameText.AutoSize = true;
			this.lblContactNameText.Location = new System.Drawing.Point(4, 30);
			this.lblContactNameText.Name = "lblContactNameText";
			this.lblContactNameText.Text = "Contact Name";
			// 
			// lblContactName
			// 
			this.lblContactName.AutoSize = true;
			this.lblContactName.Location = new System.Drawing.Point(120, 30);
			this.lblContactName.Name = "lblContactName";
			// 
			// lblCompanyNameText
			// 
			this.lblCompanyNameText.AutoSize = true;
			this.lblCompanyNameText.Location = new System.Drawing.Point(4, 50);
			this.lblCompanyNameText.Name = "lblCompanyNameText";
			this.lblCompanyNameText.Text = "Company Name";
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.AutoSize = true;
			this.lblCompanyName.Location = new System.Drawing.Point(120, 50);
			this.lblCompanyName.Name = "lblCompanyName";
			// 
			// lblContactAddressText
			// 
			this.lblContactAddressText.AutoSize = true;
			this.lblContactAddressText.Location = new System.Drawing.Point(4, 70);
			this.lblContactAddressText.Name = "lblContactAddressText";
			this.lblContactAddressText.Text = "Contact Address";
			// 
			// lblContactAddress
			// 
			this.lblContactAddress.AutoSize = true;
			this.lblContactAddress.Location = new System.Drawing.Point(120, 70);
			this.lblContactAddress.Name = "lblContactAddress";
			// 
			// lblContactCityStateZipText
			// 
			this.lblContactCityStateZipText.AutoSize = true;
			this.lblContactCityStateZipText.Location = new System.Drawing.Point(120, 90);
			this.lblContactCityStateZipText.Name = "lblContactCityStateZipText";
			this.lblContactCityStateZipText.Text = "City, State Zip";
			// 
			// lblContactPhoneText
			// 
			this.lblContactPhoneText.AutoSize = true;
			this.lblContactPhoneText.Location = new System.Drawing.Point(4, 110);
			this.lblContactPhoneText.Name = "lblContactPhoneText";
			this.lblContactPhoneText.Text = "Contact Phone";
			// 
			// lblContactPhone
			// 
			this.lblContactPhone.AutoSize = true;
			this.lblContactPhone.Location = new System.Drawing.Point(120, 110);
			this.lblContactPhone.Name = "lblContactPhone";
			// 
			// lblContactFaxText
			// 
			this.lblContactFaxText.AutoSize = true;
			this.lblContactFaxText.Location = new System.Drawing.Point(4, 130);
			this.lblContactFaxText.Name = "lblContactFaxText";
			this.lblContactFaxText.Text = "Contact Fax";
			// 
			// lblContactFax
			// 
			this.lblContactFax.AutoSize = true;
			this.lblContactFax.Location = new System.Drawing.Point(120, 130);
			this.lblContactFax.Name = "lblContactFax";
			// 
			// lblContactEmailText
			// 
			this.lblContactEmailText.AutoSize = true;
			this.lblContactEmailText.Location = new System.Drawing.Point(4, 150);
			this.lblContactEmailText.Name = "lblContactEmailText";
			this.lblContactEmailText.Text = "Contact Email";
			// 
			// lblContactEmail
			// 
			this.lblContactEmail.AutoSize = true;
			this.lblContactEmail.Location = new System.Drawing.Point(120, 150);
			this.lblContactEmail.Name = "lblContactEmail";
			// 
			// lblContactEmailText2
			// 
			this.lblContactEmailText2.AutoSize = true;
			this.lblContactEmailText2.Location = new System.Drawing.Point(4, 170);
			this.lblContactEmailText2.Name = "lblContactEmailText2";
			// 
			// ctxBrowserCopyContextMenu
			// 
			this.ctxBrowserCopyContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.copyToolStripMenuItem});
			this.ctxBrowserCopyContextMenu.Name = "ctxBrowserCopyContextMenu";
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// wbBrowserContact
			// 
			this.wbBrowserContact.IsWebBrowserContextMenuEnabled = false;
			this.wbBrowserContact.Location = new System.Drawing.Point(4, 190);
			this.wbBrowserContact.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbBrowserContact.Name = "wbBrowserContact";
			this.wbBrowserContact.ScrollBarsEnabled = false;
			this.wbBrowserContact.Size = new System.Drawing.Size(300, 40);
			this.wbBrowserContact.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbBrowserContact_DocumentCompleted);
			// 
			// OrderContactInfo
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ContextMenuStrip = this.ctxBrowserCopyContextMenu;
			this.Controls.Add(this.wbBrowserContact);
			this.Controls.Add(this.lblContactEmailText2);
			this.Controls.Add(this.lblContactEmail);
			this.Controls.Add(this.lblContactEmailText);
			this.Controls.Add(this.lblContactFax);
			this.Controls.Add(this.lblContactFaxText);
			this.Controls.Add(this.lblContactPhone);
			this.Controls.Add(this.lblContactPhoneText);
			this.Controls.Add(this.lblContactCityStateZipText);
			this.Controls.Add(this.lblContactAddress);
			this.Controls.Add(this.lblContactAddressText);
			this.Controls.Add(this.lblCompanyName);
			this.Controls.Add(this.lblCompanyNameText);
			this.Controls.Add(this.lblContactName);
			this.Controls.Add(this.lblContactNameText);
			this.Controls.Add(this.shadowLine1);
			this.Controls.Add(this.lblContactInfo);
			this.Name = "OrderContactInfo";
			this.Size = new System.Drawing.Size(310, 236);
			this.Load += new System.EventHandler(this.OrderContactInfo_Load);
			this.Enter += new System.EventHandler(this.OrderContactInfo_Enter);
			this.ctxBrowserCopyContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// Adds no members of its own to DataGridViewTextAndImageColumn.
	/// </summary>
	internal class OrderHistoryMessageColumn : DataGridViewTextAndImageColumn
	{
		public OrderHistoryMessageColumn()
			: base()
		{

		}
	}

	internal class OrderHistoryMessageCell : DataGridViewTextAndImageCell
	{
		public OrderHistoryMessageCell(Object value) : base(value)
		{
		}

		/// <summary>
		/// Returns the input style unchanged, so the grid's computed border is used as-is and the
		/// placeholder and single-border flags have no effect.
		/// </summary>
		public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, Boolean singleVerticalBorderAdded, Boolean singleHorizontalBorderAdded, Boolean firstVisibleColumn, Boolean firstVisibleRow)
		{


			return dataGridViewAdvancedBorderStyleInput;
		}
	}
}
