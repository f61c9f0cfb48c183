using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml.XPath;
using eldefen.Common.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Mercury.Library;
using eldefen.Mercury.Orders;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// <para>Class that starts and runs every delivery method used by Mercury.</para>
    /// </summary>
    public abstract partial class DeliveryBase
    {
        /// <summary>
        /// Name of the service called to record a successful upload. Changing it points the record
        /// call at a different service.
        /// </summary>
        private const string RecordUploadSuccessService = "UnivRecordUploadV2";
        /// <summary>
        /// Relative path with Windows separators, joined to a base folder to locate the transaction
        /// info file that DeliveryComplete removes.
        /// </summary>
        private const string TransactionInfoXmlSubPath = @"Utils\AppData\TransactionInfo.xml";
        private bool m_bUseLoanIdForCounter;

        /// <summary>
        /// Raw timeout count; TimeoutInMilliseconds turns it into milliseconds.
        /// </summary>
        private int m_nTimeout;
        private string m_strFileNameForLoanId;
        private MercOrder m_currentOrder;
        private string m_strXapPath;
        private MercUser m_userData;
        private INet m_iNet;
        private AvailablePlugin m_pluginSettings;
        private DeliveryInitiateReturn m_initReturn;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeliveryBase"/> class.
        /// </summary>
        /// <param name="destinationPlugin">Destination plugin specified in the XML configuration file.</param>
        /// <param name="strXapPath">Absolute path of the XAP in the client's machine.</param>
        /// <param name="diReturn">JSON Message from the processor.</param>
        public DeliveryBase(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
        {
            DestinationPlugin = destinationPlugin;
            XapPath = strXapPath;
            InitiateReturn = diReturn;
        }

        /// <summary>
        /// <para>Starts delivery.</para>
        /// </summary>
        public abstract void Deliver();

        /// <summary>
        /// Gets or sets the timeout for creating requests and the timeout (100ms increments) for waiting for a response.
        /// </summary>
        public int Timeout
        {
            // The setter does not check for zero or negative values, so callers must keep the
            // value positive.
            get { return m_nTimeout; }
            set { m_nTimeout = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Use Loan ID rather than Order ID when naming output files (XML, ORD & ENV).
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use loan identifier for counter]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool UseLoanIdForCounter
        {
            // Chooses whether output file names (XML, ORD, ENV) use the loan ID or the order ID.
            // When true, FileNameForLoanId must also be set.
            get { return m_bUseLoanIdForCounter; }
            set { m_bUseLoanIdForCounter = value; }
        }

        /// <summary>
        /// Gets or sets the name of the loan identifier file when <see cref="UseLoanIdForCounter"/> is true.
        /// </summary>
        /// <value>
        /// The name of the file for loan identifier.
        /// </value>
        public virtual string FileNameForLoanId
        {
            get { return m_strFileNameForLoanId; }
            set { m_strFileNameForLoanId = value; }
        }

        /// <summary>
        /// Gets the order currently being processed.
        /// </summary>
        /// <value>
        /// The current order being processed.
        /// </value>
        public MercOrder Order
        {
            get { return m_currentOrder; }
            set { m_currentOrder = value; }
        }

        /// <summary>
        /// Gets the timeout wait in milliseconds.
        /// </summary>
        /// <value>
        /// The timeout in milliseconds.
        /// </value>
        protected int TimeoutInMilliseconds
        {
            // Each unit is 100 ms, so a Timeout of 50 gives 5000 ms. The product is an int: values
            // above about 21,474,836 overflow.
            get { return Timeout * 100; }
        }

        /// <summary>
        /// Gets the XAP path.
        /// </summary>
        /// <value>
        /// The XAP path.
        /// </value>
        protected string XapPath
        {
            get { return m_strXapPath; }
            // The private setters on this and the following properties mean subclasses can read
            // these values but cannot replace them.
            private set { m_strXapPath = value; }
        }

        protected MercUser MercUser
        {
            get { return m_userData; }
            private set { m_userData = value; }
        }

        protected INet INet
        {
            get { return m_iNet; }
            private set { m_iNet = value; }
        }

        protected AvailablePlugin DestinationPlugin
        {
            get { return m_pluginSettings; }
            private set { m_pluginSettings = value; }
        }

        protected DeliveryInitiateReturn InitiateReturn
        {
            get { return m_initReturn; }
            private set { m_initReturn = value; }
        }

        /// <summary>
        /// Check if ANY of the fields has value.
        /// </summary>
        /// <param name="xmlData">XML data reference</param>
        /// <param name="wtFieldNames">Name of the fields in WordTable to be checked.</param>
        /// <returns></returns>
        private bool AnyFieldHasValue(TotalXmlData xmlData, params string[] wtFieldNames)
        {
            // Returns true when at least one of the named fields has a value. With no field names
            // it returns false.
            return false;
        }

        private void SetSubOccupValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue)
        {
        }

        private void SetRecApprCertLicValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue)
        {
        }

        private void SetFhaCaseNumberValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue)
        {
        }

        private void SetPurValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue)
        {
        }

        /// <summary>
        /// Like AnyFieldHasValue, this takes a params list, so a call with no field names passes an
        /// empty array rather than null.
        /// </summary>
        private void SetAnyFieldPresentBooleanValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue, params string[] wtFieldNames)
        {
        }

        /// <summary>
        /// Delegate for setting WhatTrans fields.
        /// </summary>
        /// <param name="xmlData">TotalXmlData object that contains the transaction fields.</param>
        /// <param name="postTransactionValue">Object wither "Value" and "Comment" fields that is used as Value</param>
        private void SetWTFieldValue(TotalXmlData xmlData, PostTransactionValue postTransactionValue)
        {
        }

        /// <summary>
        /// Gets the Base64 encoded string of original report PDF form.
        /// </summary>
        /// <returns></returns>
        private string AppendOriginalReport(System.IO.Stream postTransactionStream, TotalXmlData xmlData)
        {
            return null;
        }

        /// <summary>
        /// Maps the TotalXmlData Major form value to that of the postTransaction DataCollection.
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetMajorForm(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Gets latitude and longitude values of the subject from the TotalXmlData and inserts it into postTransaction.PropertyDetails
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetSubjectLatitudeAndLongitude(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Counts TotalXmlData comp, listing, and rental values that have been viewed and inserts that information into postTransaction.ViewDetails
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetCompsListingsRentalsCounts(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Gets map values from TotalXmlData and inserts that information into postTransaction.
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetMapValues(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Gets time tracking info from TotalXmlData and inserts that information into postTransaction.
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetTrackingValues(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Gets total fees from TotalXmlData and inserts that information into postTransaction.
        /// </summary>
        /// <param name="postTransaction"></param>
        /// <param name="xmlData"></param>
        private void SetBaseFee(PostTransaction postTransaction, TotalXmlData xmlData)
        {
        }

        /// <summary>
        /// Creates the post transaction XML.
        /// </summary>
        /// <returns></returns>
        private string CreatePostTransactionXml()
        {
            return null;
        }

        /// <summary>
        /// Second version of the post transaction XML, built alongside CreatePostTransactionXml;
        /// keep both in step when fields change.
        /// </summary>
        private string CreatePostTransactionXmlV2()
        {
            return null;
        }

        /// <summary>
        /// Checks the HTTP response from the record-upload service before the upload is counted as
        /// recorded.
        /// </summary>
        private void VerifyRecordUploadSuccessResponse(HttpWebResponse response)
        {
        }

        /// <summary>
        /// Chooses the record path by the naming scheme: this one follows UseLoanIdForCounter, the
        /// next one follows the TotalXml data.
        /// </summary>
        private void AddUploadRecordViaLoanId()
        {
        }

        private void AddUploadRecordViaTotalXml()
        {
        }

        /// <summary>
        /// Call this only after the upload has succeeded, and before DeliveryComplete removes the
        /// order and transaction files.
        /// </summary>
        protected void RecordUploadSuccess()
        {
        }

        /// <summary>
        /// Removes the order (ORD) file and the TransactionInfo XML file.
        /// </summary>
        protected void DeliveryComplete()
        {
        }
    }
}
