/*
 * Downloads, previews, delivers and exports one VSS appraisal order, and checks its fee.
 * DisplayOrderInfo first checks that the VSS plug-in folder exists, then calls DownloadOrderInfo
 * to fetch the order's files, checks the zip-code licence for market form types, sets the fee,
 * parses and renders the order, and delivers it when the user confirms the notification dialog.
 * Export copies the pending XML and its PDF into the vendor's exchange folder and registers the
 * delivery. VendorAndOrderData must be set before DisplayOrderInfo, because both of these methods
 * index its Forms by appraisal id. DownloadOrderInfo stores the network time on m_oh, and the
 * licence check later reads it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using eldefen.Common.Library;
using Mercury.Library.Vendors.Delivery;
using Mercury.Library;
using Mercury.DeliveryPlugin.Common.WebServices;
using System.Threading;

namespace Mercury.DeliveryPlugin.Common.Model
{
	/// <summary>
	/// Stores information about a VSS order needed to deliver it
	/// </summary>
	public class VssOrderHelper: OrderHelperBase
	{
		private Configuration.AvailablePlugin m_plugin;
		private string m_strOrderFile = String.Empty;
		/// <summary>
		/// The order sent to VSS carries this id, and Export uses it as a folder name under the
		/// Delivered location.
		/// </summary>
		private string m_strAppraiserID = String.Empty;
		/// <summary>
		/// Its Forms are looked up by the integer appraisal id to get the form code, which names
		/// the downloaded rxml file, and the FormTypeMarket flag, which decides whether a zip
		/// licence is needed.
		/// </summary>
		private VSSVendorAndOrderData m_vvado;
		
		public VssOrderHelper(string pathToInputFile) : base(null) { }

		public string OrderFile
		{
			get { return m_strOrderFile; }
			set { m_strOrderFile = value; }
		}

		public string AppraiserId
		{
			get { return m_strAppraiserID; }
			set { m_strAppraiserID = value; }
		}

		public VSSVendorAndOrderData VendorAndOrderData
		{
			get { return m_vvado; }
			set { m_vvado = value; }
		}

		/// <summary>
		/// Download the order's XML and images to the assembly's folder
		/// </summary>
		/// <returns>true if successful, false if not</returns>
		private bool DownloadOrderInfo()
		{
			// Starts false and becomes true only when the download succeeds and the expected rxml
			// file is found.
			bool success = false;
			bool downloaded = false;

			using(SimpleStatusForm sf = new SimpleStatusForm())
			{
				sf.SetMessage("Connecting To VSS...");
				sf.Show();

				VssOrders orders = new VssOrders();
				VssOrder order = new VssOrder();

				// Int32.Parse runs outside the try, so a non-numeric order number, invoice number
				// or vendor login raises a FormatException to the caller instead of showing a
				// message.
				order.AppraisalId = Int32.Parse(m_strOrderNumber);
				order.AppraiserId = m_strAppraiserID;
				order.InvoiceNumber = Int32.Parse(m_strInvoiceNumber);
				// The vendor's login, parsed as an integer, serves as the organization id, and the
				// vendor's password becomes the order password.
				order.OrganizationId = Int32.Parse(DeliveryManager.GetVendorById(Util.VendorCodeToId(m_vc)).VendorLogin);
				order.OrderPassword = DeliveryManager.GetVendorById(Util.VendorCodeToId(m_vc)).VendorPassword;
				orders.Add(order);

				try
				{
					downloaded = orders.Download(false);
				}
				catch(Exception ex)
				{
					// The type is matched by its full name. The SOAP and general branches differ
					// only in the message text, and both leave downloaded false.
					if(ex.GetType().FullName == "System.Web.Services.Protocols.SoapException")
					{
						downloaded = false;
						Cursor.Current = Cursors.Default;
						CustomMessageBox.Show("A Soap Exception (Download) occurred: " + ex.ToString());
					}
					else
					{
						//Catch-all for any other exceptions
						downloaded = false;
						Cursor.Current = Cursors.Default;
						CustomMessageBox.Show("An exception (Download) occurred: " + ex.ToString());
					}
				}
				finally
				{
					// This runs whether the download succeeded or threw, so NetTime is always
					// recorded and the transport is always closed. DisplayOrderInfo later passes
					// NetTime to HasValidZip.
					m_oh.NetTime = GlobalDataHelper.Instance.CurrentTransport.GetNetworkTime();
					GlobalDataHelper.Instance.CurrentTransport.Close();
				}

				if(downloaded)
				{
					#region Move downloaded files to appropriate folders
					// For example, appraisal id 12345 with form code "URAR" gives
					// "12345.urar.rxml". It is appended to AbsoluteRootPath without a separator,
					// so the root path must end with one.
					string tempRxmlFile = order.AppraisalId + "."
						+ m_vvado.Forms[order.AppraisalId].Code.ToLower() + ".rxml";

					if(File.Exists(orders.AbsoluteRootPath + tempRxmlFile))
					{
						// The form is transferred as Delivered and then archived, and both steps
						// overwrite existing files.
						DeliveryManager.AppraisersForm.AppraisersFormInstance.TransferForms(this.m_arf.Form,
							Engine.OverWriteBehavior.OverWriteAll, DataExchange.TransferType.Delivered);

						DeliveryManager.AppraisersForm.AppraisersFormInstance.ArchiveForms(this.m_arf.Form,
							Engine.OverWriteBehavior.OverWriteAll, DataExchange.TransferType.Archived);

						#region Dump each associated image to AFC appraisal folder with an accompanying xml
						if(Directory.Exists(orders.AbsoluteRootPath + order.AppraisalId + "_images"))
						{
							// The name of each image is cut at the last place the appraisal id
							// occurs in its path: ".../12345_images/12345_1.jpg" gives
							// "12345_1.jpg". That name is copied from the originals location to
							// the archived location, overwriting any existing file. A file whose
							// path lacks the id gives LastIndexOf -1, and Substring then throws.
							string[] imagefiles = Directory.GetFiles(orders.AbsoluteRootPath + order.AppraisalId + "_images");
							for(int i = 0; i < imagefiles.Length; i ++)
							{
								//Copy unarchived rxml & image into its received folder
								File.Copy(System.IO.Path.Combine(GlobalDataHelper.Instance.OriginalsLocation,
									imagefiles[i].Substring(imagefiles[i].LastIndexOf(order.AppraisalId.ToString()))),
									System.IO.Path.Combine(GlobalDataHelper.Instance.ArchivedLocation,
									imagefiles[i].Substring(imagefiles[i].LastIndexOf(order.AppraisalId.ToString()))), true);
							}
						}
						#endregion Dump each associated image to AFC appraisal folder with an accompanying xml
						#endregion Move downloaded files to appropriate folders
						success = true;
					}
					else
					{
						success = false;
						// This is reached when the download reports success but the rxml file is
						// missing. No files are moved.
						CustomMessageBox.Show("An unknown error occurred while trying to download the order. Error Code: 0xBD0");
					}
				}
				
				if(sf != null)
				{
					sf.Close();
					Thread.Sleep(200);
				}
				return success;
			}
		}

		/// <summary>
		/// Converts the downloaded RXML file into the required XML format by VSS
		/// </summary>
		/// <returns>true if conversion was successful, false if not</returns>
		private bool ConvertRxml()
		{
			bool success = false;
			
			//New XSLT Converter
			XslCompiledTransform xslt = new XslCompiledTransform();
			XmlTextWriter writer;

			using(Util.Separator sep = new Util.Separator("pending_sent." + m_strOrderNumber + "." + m_vc.ToLower() + ".xml"))
			{
				// OrderFile receives the full pending path, and the transforms below write their
				// output to it.
				OrderFile = Path.Combine(GlobalDataHelper.Instance.PendingLocation, m_strOrderFile);

				//Turn off Comments
				xslt.Load(Path.Combine(Path.Combine(GlobalDataHelper.Instance.DeliveryPluginPath, "VSS"), "vss_rxml.xsl"));
				XsltSettings s = new XsltSettings(true, false);

				try
				{
					using(XmlReader xreader = XmlReader.Create(Path.Combine(
						Path.Combine(GlobalDataHelper.Instance.DeliverablesLocation, "VSS"),
							"orders." + m_strOrderNumber + ".vss.xml")))
					using(StreamWriter swriter = new StreamWriter(OrderFile))
					{
						// Any failure while reading or transforming is caught below, shows a
						// message and returns false before the second transform.
						xslt.Transform(xreader, null, swriter);
					}
				}
				catch(Exception)
				{
					//Should never happen, but just in case
					CustomMessageBox.Show("The downloaded order's file is invalid. (0xFDD)");
					return success;
				}

				xslt.Transform(Path.Combine(Path.Combine(
					GlobalDataHelper.Instance.DeliveryPluginPath, "VSS"),
						"vss.xml"), null, (writer = new XmlTextWriter(OrderFile,
							xslt.OutputSettings.Encoding)));

				//Clean up our XmlTextWriter
				writer.Close();
				success = true;
			}

			return success;
		}

		/// <summary>
		/// Download the order to a local directory and preview it
		/// </summary>
		/// <returns>true if the order was downloaded and delivered, false if not</returns>
		public override bool DisplayOrderInfo()
		{
			// Every later step depends on the VSS folder under the plug-in path. When it is
			// missing, only the setup message is shown and false is returned.
			bool success = Util.FolderExists(
				GlobalDataHelper.Instance.DeliveryPluginPath + @"\VSS\");

			using(SimpleStatusForm pb = new SimpleStatusForm())
			{
				if(success)
				{
					pb.Show();
					pb.SetMessage("Downloading Order...");

					NotificationWizard.NotificationWizard notification = null;

					//Download orders
					success = this.DownloadOrderInfo();

					if(success)
					{
						pb.SetMessage("Checking ZX License...");
						bool hasValidAccessCode = false;
						// The order number is URL-decoded and parsed as an integer to find the
						// form. Only market form types need a zip licence. All other orders pass
						// this check.
						if(m_vvado.Forms[Int32.Parse(
							Mercury.Library.Util.URLEncoding.Decode(
								this.OrderNumber))].FormTypeMarket)
						{
							// This uses the network time that DownloadOrderInfo recorded in its
							// finally block.
							hasValidAccessCode = m_oh.HasValidZip(this.m_oh.NetTime); 
						}
						else
						{
							//Always true for non-ZX orders
							hasValidAccessCode = true;
						}

						if(hasValidAccessCode)
						{
							pb.SetMessage("Parsing Response...");
							pb.Cursor = Cursors.WaitCursor;

							if(success)
							{
								VendorFee vf = new VendorFee();
								// The fee is reset to zero so that form types outside the three
								// listed below keep the fee taken from the vendor's XML.
								m_oh.FormFee = 0.00;

								//Only UAMC & Other have fees calculated through us, everyone else must have fee in XML from Vendor
								if(m_oh.X10.FormType == FormAudit.FormType.FannieMae_URAR_FormMatrix
									|| m_oh.X10.FormType == FormAudit.FormType.FannieMae_URAR_FormMatrixDataPoints
									|| m_oh.X10.FormType == FormAudit.FormType.Other)
								{
									// Only for these form types is the fee looked up from the
									// vendor fee table, by panel and current form type.
									vf = DeliveryManager.VenFee.GetVendorFee(m_panel, m_oh.X10.GetCurrentFormType());
									m_oh.FormFee = vf.Fee;
								}

								//Parse the response and display for review
								if(m_frm.ParseVssResponse(new DisplayData(m_oh)))
								{
									pb.SetMessage("Downloading Images...");

									//Show Appraisal Form
									success = m_frm.RenderAppraisalForm(true, m_strOrderNumber + "_images");

									//Show Notification form
									this.SetNotificationData(ref notification, m_frm);
									pb.Cursor = Cursors.Default;
									pb.Close();

									// Delivery happens only when the user confirms with OK.
									// Cancelling returns false even though the form was rendered.
									if(Util.ShowDialogWithADR(this.m_oh.X10.EffectiveDate,
										notification,
										this.m_panel + " " + notification.Text) == DialogResult.OK)
									{
										success = true;
										this.DeliverAppraisal(notification.AdhocVendorMessage);
									}
									else
									{
										success = false;
									}
								}
								else
								{
									pb.Cursor = Cursors.Default;
									pb.Close();

									success = false;
									CustomMessageBox.Show("Could not parse the downloaded order file. (0xBBD)");
								}
							}
							else
							{
								pb.Cursor = Cursors.Default;
								pb.Close();

								CustomMessageBox.Show("Could not read the XML of the downloaded order. (0xBCD)");
							}
						}
						else
						{
							//Does not have zip code access to this order
							if(m_oh.ErrorCode == "ZIP_LIMIT")
							{
								// ErrorCode on m_oh picks which licence message is shown. Every
								// branch ends with success false.
								pb.Close();
								CustomMessageBox.Show("Your license to accept orders in this zip code has expired. Please go into the Desktop Dashboard, renew your account, and then retry accepting this order.");
							}
							else if(m_oh.ErrorCode == "RESTRICTED")
							{
								pb.Close();
								CustomMessageBox.Show("This order is restricted by the client. You may not accept the order at this time in your Country, State, or local area.");
							}
							else
							{
								pb.Cursor = Cursors.Default;
								pb.Close();

								CustomMessageBox.Show("This order does not require a zip code license.");
							}

							success = false;
						}
					}
					else
					{
						pb.Cursor = Cursors.Default;
						pb.Close();
						CustomMessageBox.Show("Download failed. Please try to download the order again. (0xBBF)");
					}
				}
				else
				{
					pb.Cursor = Cursors.Default;
					pb.Close();
					CustomMessageBox.Show("Hmm, you're not setup correctly to receive VSS orders. (0xBBF)");
				}

				return success;
			}
		}

		/// <summary>
		/// Exports the order in a certain way
		/// </summary>
		/// <param name="vSoftware">The detected vendor software</param>
		/// <returns>true if successful, false if not</returns>
		public override bool Export(Mercury.Library.VendorManagement.VendorSoftware vSoftware)
		{
			// This stays false when no vendor software is detected, so nothing is exported.
			bool success = false;
			//VSS Receive
			if(vSoftware != null)
			{
				success = Util.FolderExists(vSoftware.Exchange.Connection);
				string strConnection = vSoftware.Exchange.Connection;
				string strFilenameFormat = vSoftware.Exchange.FileNameFormat;
				// The deliverable path is built from the Deliverables folder, a subfolder named by
				// the vendor code, and the vendor's file name format.
				string filename = Util.BuildPath(GlobalDataHelper.Instance.DeliverablesLocation 
					+ "\\" + this.m_vc + "\\", strFilenameFormat);

				DataExchange.Delivery deliveryType
					= ((DataExchange.Delivery)vSoftware.Exchange.DataExchangeType);

				//Show error message if the folder is invalid
				if(!Util.FolderExists(strConnection))
				{
					CustomMessageBox.Show("Order could not be exported as the folder "
						+ "was not defined or is invalid. (0xCFF)");
				}
				else
				{
					if(deliveryType == DataExchange.Delivery.XML)
					{
						//Copy these 2 files into the vendor's directory
						success = Util.CopyFileToDirectory(filename,
								Util.VendorCodeToId(this.m_vc), m_strOrderNumber);
						// The PDF path comes from replacing every "pending" with "orders" and
						// every "xml" with "pdf": "pending_sent.123.vss.xml" becomes
						// "orders_sent.123.vss.pdf". The second copy runs even if the first
						// failed, and "&& success" keeps that earlier failure.
						success = Util.CopyFileToDirectory(filename.Replace("pending", "orders")
								.Replace("xml", "pdf"), Util.VendorCodeToId(this.m_vc), m_strOrderNumber) && success;

						if(success)
						{
							//Move both to the Delivered folder
							DataExchange.Transfer dt = new DataExchange.Transfer(filename,
								Path.Combine(GlobalDataHelper.Instance.DeliveredLocation, m_strAppraiserID + @"\" +
									m_vc.Substring(3) + @"\"));

							DataExchange.Transfer dt2 = new DataExchange.Transfer(
								filename.Replace("pending", "orders").Replace("xml", "pdf"),
									Path.Combine(GlobalDataHelper.Instance.DeliveredLocation, m_strAppraiserID + @"\" +
										m_vc.Substring(3) + @"\"));

							// Both transfers start only after both copies have succeeded.
							dt.Start(); dt2.Start();
						}
					}

					// For delivery types other than XML, success is still the folder check from
					// above, so the file is registered without being copied.
					if(success)
					{
						success = DeliveryFileCollection.Add(filename, Util.VendorCodeToId(m_vc),
							this.m_strOrderNumber);
					}
				}
			}

			return success;
		}

		/// <summary>
		/// Validates form and returns the status along with an error message
		/// </summary>
		/// <returns>IS_VALID or IS_NOT_VALID depending on the form's execution of the condition</returns>
		public Mercury.Library.Tuple<bool, string> GetValidationErrorMessage()
		{
			bool validity = true;
			string strErrorMessage = FormValidations.IS_VALID;

			// A failed version check skips the fee check and reports AFCSOFTWARE.
			validity = base.IsAppraisalFormVersionValid();

			if(validity)
			{
				FormFee = base.ReCalculateFee();

				if(FormFee <= 0)
				{
					//Look for the correct fee 15 Minutes after the appraiser book finishes
					validity = (DateTime.UtcNow < base.FinishedNetTime.AddMinutes(15));
					string strFees = DataCollectons.HtmlDecode(GlobalDataHelper.FeeNotFoundMessage);

					// The error text is used when the window has passed or the decoded
					// fee-not-found message is empty. UAT mode shows that message, which may be
					// empty, and other modes show ERROR_FEE_SCHEDULE. Inside the window with an
					// empty message, validity stays true while the text reports the error.
					strErrorMessage = ((!validity) || (String.IsNullOrEmpty(strFees)))
						? ((MM.UATMode) ? strFees : FormValidations.ERROR_FEE_SCHEDULE) : FormValidations.IS_VALID;
				}
			}
			else
			{
				strErrorMessage = FormValidations.AFCSOFTWARE;
			}

			return new Mercury.Library.Tuple<bool, string>(validity, strErrorMessage);
		}

	}//end of class
}//end of namespace
