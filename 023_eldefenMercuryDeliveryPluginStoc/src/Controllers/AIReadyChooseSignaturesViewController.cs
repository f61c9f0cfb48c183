/*
 * Handles signature images for the signature view: picking a TIFF file, validating and showing the
 * chosen file, and reporting filenames and remember settings to a data service. SetSignature sets
 * errors in the view's ErrorProvider against four named controls, or clears all four on success.
 * UpdateSignatures and UpdateSignatureSettings each fill a query URL with xFormat, parse the
 * response into a key-value dictionary, and create an AppraisalErrorLog when the response has an
 * Error key. UpdateSignatureSettings also saves local SignatureSettings and writes the remember
 * flags into XmlData.Upload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.Mercury.Library;
using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    internal class AIReadyChooseSignaturesViewController : ViewControllerBase<StockPages.AIReadyChooseSignaturesPage>
    {
        /// <summary>
        /// Returns the picked file on OK; on cancel the caller's current filename comes back
        /// unchanged, so callers can assign the result directly.
        /// </summary>
        public string ChooseSignature(string currentfilename)
        {
				using ( OpenFileDialog dialog = new OpenFileDialog() )
				{
					dialog.CheckFileExists = true;
					dialog.AddExtension = true;
					dialog.DefaultExt = ".tif";
					dialog.Filter = "Tiff (*.tif)|*.tif";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
					    return dialog.FileName;
					}
                    else
                    {
                        return currentfilename; 
                    }
                }
        }
        public void SetSignature(TotalXmlData.SignatureTypes signatureType, 
            TextBox textBox, PictureBox pictureBox, string filename, bool validate)
        {

            // Checks run in order: first a required appraiser or supervisor signature with an
            // empty filename, then, only when validate is true, a file that does not exist. Only
            // when neither fails are the text box, picture and errors updated. A null filename
            // passes the empty-string checks, so with validate false it reaches the last branch,
            // which shows an empty path and the reject image.
            if ( signatureType == TotalXmlData.SignatureTypes.Appraiser && TotalXmlData.AppraiserSignatureRequired && filename == "")
            {
                //validation always fails for appraiser
                this.View.ErrorProvider.SetError(this.View.Controls["appraiserSig"], "Appraiser signature required!");
                this.View.ErrorProvider.SetError(this.View.Controls["changeAppraiserSig"], "Appraiser signature required!");
			}
            else if ( signatureType == TotalXmlData.SignatureTypes.Supervisor && TotalXmlData.SupervisorSignatureRequired && filename == "")
            {
                //validation always fails for supervisor
                this.View.ErrorProvider.SetError(this.View.Controls["supervisorSig"], "Supervisor signature required!");
                this.View.ErrorProvider.SetError(this.View.Controls["changeSupervisorSig"], "Supervisor signature required!");
            }
            else if ( validate == true && File.Exists(filename) == false )
            {
                //do not allow a non-existant file
                if ( signatureType == TotalXmlData.SignatureTypes.Supervisor )
                {
                    this.View.ErrorProvider.SetError(this.View.Controls["supervisorSig"], "Supervisor signature required!");
                    this.View.ErrorProvider.SetError(this.View.Controls["changeSupervisorSig"], "Supervisor signature required!");
                }
                else
                {
                    this.View.ErrorProvider.SetError(this.View.Controls["appraiserSig"], "Appraiser signature required!");
                    this.View.ErrorProvider.SetError(this.View.Controls["changeAppraiserSig"], "Appraiser signature required!");
                }
			}
            else
            {
				textBox.Text = filename == null ? "" : filename;

                // The embedded reject bitmap is shown when the name is empty or the file is
                // missing; Image.FromFile keeps the file open for as long as the image lives.
                pictureBox.Image = filename.IsNullOrEmpty() || !filename.ToFileInfo().Exists ?
                                       @"eldefen.Appraisal.AIReady.DeliveryPlugin.Resources.Reject.bmp".GetNamedResourceAsImage() :
                                       Image.FromFile(filename);

                // All four controls are cleared, including those of the other signature type.
                this.View.ErrorProvider.SetError(this.View.Controls["appraiserSig"], "");
                this.View.ErrorProvider.SetError(this.View.Controls["changeAppraiserSig"], "");
                this.View.ErrorProvider.SetError(this.View.Controls["supervisorSig"], "");
                this.View.ErrorProvider.SetError(this.View.Controls["changeSupervisorSig"], "");
			}

        }
        /// <summary>
        /// Sends the XRV number and both signature filenames from TotalXmlData to the service; the
        /// response text is split into pairs on the separator, and only an Error entry is acted on.
        /// </summary>
        public void UpdateSignatures()
        {
            //update the data servlet
            string uploadresults = @"http://dataservice.example/invokes/AIReady_DeliverySignatures.aspx?xrv_id={0}&appraiser_signature_filename={1}&supervisor_signature_filename={2}".xFormat(XRVNumber, TotalXmlData.AppraiserSignatureFile, TotalXmlData.SupervisorSignatureFile);
           
            //parse the response
            Dictionary<string, string> results = ((uploadresults.LoadValidXmlDataFromUrl().ToString()) ?? "").ConvertKeyValuePairStringToDictionary("¿");

                
            // Constructing the AppraisalErrorLog is the whole logging step; the object is not used
            // afterwards.
            if (results.ContainsKey("Error"))
            {
                AppraisalErrorLog errocolog = new AppraisalErrorLog(UrlList.SignatureLogURL, results["Error"], "http://errorlog.example/invokes/WriteSerializedErrorObject.aspx?errorsource= SigPlugin&", 3);
            }
        }
        /// <summary>
        /// Updates local settings only for Appraiser or Supervisor, but always calls the remote
        /// service afterwards, whatever the signature type.
        /// </summary>
        public void UpdateSignatureSettings(TotalXmlData.SignatureTypes signatureType, string filename, bool remember)
        {
            //update local settings
            SignatureSettings cfg = (new SignatureManager(UrlList.SignatureLogURL)).Settings;
            if (signatureType == TotalXmlData.SignatureTypes.Appraiser)
            {
                // With remember true the filename is queued for upload; with remember false an
                // empty filename and the flag "False" are queued. The local setting keeps the
                // filename in both cases.
                if (remember)
                {
                    cfg.RememberAppraiserSignature = true;
                    XmlData.Upload["RememberAMCAppraiserSignature"] = "True";
                    XmlData.Upload["AMCAppraiserSignatureFilename"] = filename;
                }
                if (remember == false)
                {
                    cfg.RememberAppraiserSignature = false;
                    XmlData.Upload["RememberAMCAppraiserSignature"] = "False";
                    XmlData.Upload["AMCAppraiserSignatureFilename"] = "";
                }
                cfg.AppraiserSignatureFilename = filename;
                cfg.Save();
            }
            else if (signatureType == TotalXmlData.SignatureTypes.Supervisor)
            {
                // Mirrors the appraiser branch, using the supervisor settings and upload keys.
                if (remember)
                {
                    cfg.RememberSupervisorSignature = true;
                    XmlData.Upload["RememberAMCSupervisorSignature"] = "True";
                    XmlData.Upload["AMCSupervisorSignatureFilename"] = filename;
                }
                if (remember == false)
                {
                    cfg.RememberSupervisorSignature = false;
                    XmlData.Upload["RememberAMCSupervisorSignature"] = "False";
                    XmlData.Upload["AMCSupervisorSignatureFilename"] = "";

                }
                cfg.SupervisorSignatureFilename = filename;
                cfg.Save();
            }
            //call .asp to update data server for remember settings
            string uploadresults = @"http://dataservice.example/services/UpdateRememberSignatureSettings.aspx?xrv_id={0}&type={1}&value={2}".xFormat(XRVNumber, Convert.ToString(signatureType), Convert.ToString(remember));
            //parse response

            Dictionary<string, string> results = ((uploadresults.LoadValidXmlDataFromUrl().ToString()) ?? "").ConvertKeyValuePairStringToDictionary("¿");

            // A response without an Error key counts as success and is logged in the view.
            if (results.ContainsKey("Error"))
            {
                AppraisalErrorLog errocolog = new AppraisalErrorLog(UrlList.SignatureLogURL, results["Error"], "http://errorlog.example/invokes/WriteSerializedErrorObject.aspx?errorsource= SigPlugin&", 3);
            }
            else
            {
                this.View.ucLog.Log("Item Uploaded to AMC");
            }
        }
    }
}
