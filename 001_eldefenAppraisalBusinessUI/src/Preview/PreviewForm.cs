using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace eldefen.Appraisal.BusinessUI.Preview
{
	/// <summary>
	/// One form of a report in the preview, owned by its PreviewReport. It holds the form's
	/// identity, kind flags, slot counts and its pages, and Visible switches all of its pages
	/// together.
	/// </summary>
	public class PreviewForm : IDisposable
	{
		#region Public Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentReport">XxxPreviewReport object that contain this form</param>
		public PreviewForm(PreviewReport parentReport)
		{
			// Only the parent report is set here; the page list stays null and every other
			// property keeps its default.
			this.ParentReport = parentReport;
		}

		/// <summary>
		/// Constructor - for URAR in XML
		/// </summary>
		/// <param name="parentReport">XxxPreviewReport object that contain this form</param>
		/// <param name="xNodeForm">The XmlNode object that contains information of this form</param>
		public PreviewForm(PreviewReport parentReport, XmlNode xNodeForm)
		{
			this.ParentReport = parentReport;
			this.Visible = false;
			// Forms built from XML start with an empty page list, so Visible reads false until
			// pages are added.
			m_Pages = new List<PreviewPage>();

			this.FormCode = xm.GetXmlProperty(xNodeForm, "Code");
			this.SecCode = xm.GetXmlProperty(xNodeForm, "SecCode");
			this.FormName = xm.GetXmlProperty(xNodeForm, "Name");
			this.Title = xm.GetXmlProperty(xNodeForm, "Title");

			// Each kind flag is read from the child tag of the same name in the form node.
			this.Major = Report.GetXmlBooleanByTagName("Major", xNodeForm);
			this.Order = Report.GetXmlBooleanByTagName("Order", xNodeForm);
			this.Invoice = Report.GetXmlBooleanByTagName("Invoice", xNodeForm);
			this.TextPage = Report.GetXmlBooleanByTagName("TextPage", xNodeForm);
			this.TextAddendum = Report.GetXmlBooleanByTagName("TextAddendum", xNodeForm);

			// Slot and photo counts default to 0 when the tag is absent.
			this.Photos = Report.GetXmlIntegerByTagName("Photos", xNodeForm, 0);
			this.CompSlots = Report.GetXmlIntegerByTagName("CompSlots", xNodeForm, 0);
			this.RentalSlots = Report.GetXmlIntegerByTagName("RentalSlots", xNodeForm, 0);
			this.ListingSlots = Report.GetXmlIntegerByTagName("ListingSlots", xNodeForm, 0);

			// The first comparable, rental and listing numbers default to 1 when the tag is
			// absent, so numbering starts at 1 unless the XML says otherwise.
			this.FirstComp = Report.GetXmlIntegerByTagName("FirstComp", xNodeForm, 1);
			this.FirstRental = Report.GetXmlIntegerByTagName("FirstRental", xNodeForm, 1);
			this.FirstListing = Report.GetXmlIntegerByTagName("FirstListing", xNodeForm, 1);
		}

		#endregion

		#region Protected and Private Methods and Variables

		private List<PreviewPage> m_Pages;					// List of PreviewPage objects that belong to this form
		private bool m_bDisposed;							// Flag of whether this form has been disposed or not

		private string m_FormCode;
		private string m_FormName;
		private string m_Title;
		private string m_SecCode;

		private bool m_Major;
		private bool m_Order;
		private bool m_Invoice;
		private bool m_TextPage;
		private bool m_TextAddendum;

		private int m_Photos;
		private int m_CompSlots;
		private int m_RentalSlots;
		private int m_ListingSlots;
		private int m_FirstComp;
		private int m_FirstRental;
		private int m_FirstListing;

		/// <summary>
		/// Gets or sets a value indicating whether this instance has been disposed or not.
		/// </summary>
		protected bool IsDisposed
		{
			set { m_bDisposed = value; }
			get { return m_bDisposed; }
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Cleans up unmanaged and managed resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleans up unmanaged and managed resources.
		/// </summary>
		/// <param name="disposing">True for disposing</param>
		protected virtual void Dispose(bool disposing)
		{
			// Calling Dispose more than once is harmless; only the first call sets the flag, and
			// no pages or other resources are released here.
			if ((IsDisposed == false))
			{
				// Set flag
				IsDisposed = true;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The FormCode property of the PreviewPage object
		/// </summary>
		public string FormCode
		{
			set { m_FormCode = value; }
			get { return m_FormCode; }
		}

		/// <summary>
		/// The SecCode property of the PreviewPage object
		/// </summary>
		public string SecCode
		{
			set { m_SecCode = value; }
			get { return m_SecCode; }
		}

		/// <summary>
		/// The FormName property of the PreviewPage object
		/// </summary>
		public string FormName
		{
			set { m_FormName = value; }
			get { return m_FormName; }
		}

		/// <summary>
		/// The Title property of the PreviewPage object
		/// </summary>
		public string Title
		{
			set { m_Title = value; }
			get { return m_Title; }
		}

		/// <summary>
		/// The Major Property of the PreviewPage object
		/// </summary>
		public bool Major
		{
			set { m_Major = value; }
			get { return m_Major; }
		}

		/// <summary>
		/// The Order Property of the PreviewPage object
		/// </summary>
		public bool Order
		{
			set { m_Order = value; }
			get { return m_Order; }
		}

		/// <summary>
		/// The Invoice property of the PreviewPage object
		/// </summary>
		public bool Invoice
		{
			set { m_Invoice = value; }
			get { return m_Invoice; }
		}

		/// <summary>
		/// The TextPage property of the PreviewPage object
		/// </summary>
		public bool TextPage
		{
			set { m_TextPage = value; }
			get { return m_TextPage; }
		}

		/// <summary>
		/// The TextAddendum property of the PreviewPage object
		/// </summary>
		public bool TextAddendum
		{
			set { m_TextAddendum = value; }
			get { return m_TextAddendum; }
		}

		/// <summary>
		/// The Photos property of the PreviewPage object
		/// </summary>
		public int Photos
		{
			set { m_Photos = value; }
			get { return m_Photos; }
		}

		/// <summary>
		/// The CompSlots property of the PreviewPage object
		/// </summary>
		public int CompSlots
		{
			set { m_CompSlots = value; }
			get { return m_CompSlots; }
		}

		/// <summary>
		/// The RentalSlots property of the PreviewPage object
		/// </summary>
		public int RentalSlots
		{
			set { m_RentalSlots = value; }
			get { return m_RentalSlots; }
		}

		/// <summary>
		/// The ListingSlots property of the PreviewPage object
		/// </summary>
		public int ListingSlots
		{
			set { m_ListingSlots = value; }
			get { return m_ListingSlots; }
		}

		/// <summary>
		/// The FirstComp property of the PreviewPage object
		/// </summary>
		public int FirstComp
		{
			set { m_FirstComp = value; }
			get { return m_FirstComp; }
		}

		/// <summary>
		/// The FirstRental property of the PreviewPage object
		/// </summary>
		public int FirstRental
		{
			set { m_FirstRental = value; }
			get { return m_FirstRental; }
		}

		/// <summary>
		/// The FirstListing property of the PreviewPage object
		/// </summary>
		public int FirstListing
		{
			set { m_FirstListing = value; }
			get { return m_FirstListing; }
		}

		/// <summary>
		/// The XxxPreviewReport object that contain this form
		/// </summary>
		public PreviewReport ParentReport
		{
			get { return m_ParentReport; }
			private set { m_ParentReport = value; }
		}
		private PreviewReport m_ParentReport;

		/// <summary>
		/// The layout (vertical or horizontal) the form's pages are shown in; PreviewReport sets
		/// it on every form.
		/// </summary>
		public LayoutModes LayoutMode { get; set; }

		/// <summary>
		/// List of PreviewPage objects that belong to this form
		/// </summary>
		public List<PreviewPage> Pages
		{
			get { return m_Pages; }
		}

		/// <summary>
		/// On/off value to show the entire form
		/// </summary>
		public bool Visible
		{
			// The form counts as shown only when it has at least one page and its first page is
			// visible; a null or empty page list reads as hidden, and pages after the first are
			// not checked.
			get { return m_Pages != null && m_Pages.Count > 0 && m_Pages[0].Visible; }
			set
			{
				// The simple constructor leaves the page list null, so setting visibility on such
				// a form does nothing and Pages returns null.
				if (m_Pages == null) return;
				foreach (PreviewPage item in m_Pages)
				{
					item.Visible = value;
				}
			}
		}

		#endregion
	}
}
