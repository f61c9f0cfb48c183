/*
 * Wraps one signature XML element. The constructor caches the element and its owning document,
 * makes sure an EventHistory child exists, and ParseNode copies child elements and attributes into
 * fields. Callers read or change those fields through properties, and Save removes the managed
 * elements and appends fresh ones built from the fields, so property edits reach the XML only when
 * Save runs. Signature events are written straight into EventHistory and mirrored in a ListView.
 * PopulateSignatureHistoryList(list) must run first, because it is the only place that stores the
 * list used by AddSignatureEvent and the parameterless overload.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Security;

namespace eldefen.Appraisal.Report
{
	public class Signatures
	{
		#region Constants
        /// <summary>
        /// Distinct bit values, so they can be OR-ed into one flags value: 3 means both roles are
        /// set, 0 means neither.
        /// </summary>
        private const int SIGNED_AS_APPRAISER		= 0x0001;
        private const int SIGNED_AS_SUPERVISOR		= 0x0002;
		#endregion
		#region Instance Variables

		private XmlDocument m_oXml;
		private XmlNode m_oNode;
		/// <summary>
		/// EventHistory child of m_oNode; events are appended here directly rather than through
		/// Save.
		/// </summary>
		private XmlNode m_oNodeEvents;
        /// <summary>
        /// Stays null until PopulateSignatureHistoryList(ListView) assigns it.
        /// </summary>
        private System.Windows.Forms.ListView m_listHistory;
        private int m_nSignFlags = 0;
        /// <summary>
        /// Starts at -1 and is only changed through SignEncyptVersion; neither ParseNode nor Save
        /// touches it.
        /// </summary>
        private int m_nSignEncyptVersion = -1;
        private string m_strSureDocsReportId;
        private string m_strSureDocsSnapshotId;
        private string m_strSureDocsSignerId;
        private string m_strSureDocsReportHash;
        private string m_strAppraiserGUID;
        private string m_strSupervisorGUID;
        private string m_strAppraiser;
        private string m_strSupervisor;		
        private string m_strAppraiserSerial;
        private string m_strSupervisorSerial;
        private string m_strAppraiserCurUserContactGUID;
        private string m_strSupervisorCurUserContactGUID;
        private string m_strAppriaserCurUser;
        private string m_strSupervisorCurUser;
        private string m_strAddress;
        private string m_strCity;
        private string m_strState;
        private string m_strZip;
        private string m_strLastSignedWorkfileId;
        private string m_strLastSecureSignedReportHash;
        private string m_strReportHashVersion;
        /// <summary>
        /// Mirrors the LastSigned element: true for the text "Document", false for anything else or
        /// when the element is absent.
        /// </summary>
        private bool   m_bLastSignedSecure;
		private DateTime m_dAppraiserSignDate;
		private DateTime m_dSupervisorSignDate;
		#endregion

        #region Constructor
        /// <summary>
        /// oNode must not be null, since its OwnerDocument is read at once. The document can change
        /// here even if Save is never called, because a missing EventHistory element is created.
        /// </summary>
        public Signatures(XmlNode oNode)
		{
			// Cache our node
			this.m_oNode = oNode;

			// Get the document
			this.m_oXml = m_oNode.OwnerDocument;

			// Cache off the node event history.  NOTE: We create the node if it doesn't exist. 
			this.m_oNodeEvents = oNode.SelectSingleNode("EventHistory");
			// AppendChild returns the new element, so the cache points at the element that is now
			// in the tree.
			if(this.m_oNodeEvents == null) this.m_oNodeEvents = this.m_oNode.AppendChild(this.m_oXml.CreateElement("EventHistory"));

			// Parse our node details
			this.ParseNode(oNode);
		}

        #endregion

        /// <summary>
        /// Redraws the list stored by the last call to the overload that takes a ListView; it
        /// throws if that overload has never run.
        /// </summary>
        public void PopulateSignatureHistoryList()
        {
            this.PopulateSignatureHistoryList(this.m_listHistory);
        }

		/// <summary>
		/// Rebuilds the list from the XML: one row per event element, with action, user_guid,
		/// user_name and time columns, each row tagged with its element.
		/// </summary>
		public void PopulateSignatureHistoryList(ListView list)
		{
			ListViewItem item;
			XmlNode node;

			// Cache our node
			this.m_listHistory = list;

			// Clear the existing list
			this.m_listHistory.Items.Clear();

			// Add all of our nodes
			for(node = m_oNodeEvents.FirstChild; (node != null); node = node.NextSibling)
			{
				// Comment nodes carry no attributes, so they are skipped before the attribute
				// lookups.
				if(node.NodeType == XmlNodeType.Comment) continue;
				// Each non-comment child must have all four attributes; a missing one makes
				// GetNamedItem return null and the Value read throws.
				item = this.m_listHistory.Items.Add(node.Attributes.GetNamedItem("action").Value);
                item.SubItems.Add(node.Attributes.GetNamedItem("user_guid").Value);
                item.SubItems.Add(node.Attributes.GetNamedItem("user_name").Value);
				item.SubItems.Add(node.Attributes.GetNamedItem("time").Value);
				// The XML element is kept on the row so a selected row can be traced back to its
				// event.
				item.Tag = node;
			}
		}

        /// <summary>
        /// SetNamedItem replaces any attribute of the same name, so calling this again for one name
        /// overwrites the value instead of adding a second attribute.
        /// </summary>
        private void AddAttribute(XmlNode oNode, string strAttributeName, string strAttributeValue)
        {
            XmlAttribute oAttribute;

            oAttribute = this.m_oXml.CreateAttribute(strAttributeName);
            oAttribute.Value = strAttributeValue;
            oNode.Attributes.SetNamedItem(oAttribute);
        }

		/// <summary>
		/// Takes alternating names and values. For example
		/// ("action","Signed","user_guid","g1","user_name","Ann") gives an Event with a time
		/// attribute plus those three attributes, and a row showing Signed, g1, Ann and the time.
		/// </summary>
		public void AddSignatureEvent(params string[] strNameValue)
		{
			XmlNode oNode;
			XmlAttribute oAttribute;
			ListViewItem item;

			// The check runs before anything is appended, so an odd count leaves the XML and the
			// list unchanged.
			if(strNameValue.Length % 2 != 0) 
				throw new Exception("Signatures.cs::AddSignatureEvent - name/value mismatch");

			oNode = m_oNodeEvents.AppendChild(this.m_oXml.CreateElement("Event"));

			// time is set first; a later pair named "time" replaces it, because SetNamedItem
			// overwrites same-named attributes.
			oAttribute = this.m_oXml.CreateAttribute("time");
			// Written with the current culture's default date format.
			oAttribute.Value = DateTime.Now.ToString();
			oNode.Attributes.SetNamedItem(oAttribute);

			// i moves by two, so i is a name and i+1 its value; an empty array adds only the time
			// attribute before the row code is reached.
			for(int i=0; i<strNameValue.Length; i+=2)
			{
				oAttribute = this.m_oXml.CreateAttribute((string)strNameValue.GetValue(i));
				oAttribute.Value = (string)strNameValue.GetValue(i+1);
				oNode.Attributes.SetNamedItem(oAttribute);
			}

			// The row takes elements 1, 3 and 5, so at least three pairs are needed. Fewer throw
			// IndexOutOfRangeException once the XML has already been changed.
			item = this.m_listHistory.Items.Add((string)strNameValue.GetValue(1));
            // The row holds the values of the first three pairs, in the columns where
            // PopulateSignatureHistoryList puts action, user_guid and user_name.
            item.SubItems.Add((string)strNameValue.GetValue(3));
            item.SubItems.Add((string)strNameValue.GetValue(5));
			// A second DateTime.Now call, so the shown time can differ slightly from the stored
			// attribute.
			item.SubItems.Add(DateTime.Now.ToString());
			item.Tag = oNode;
		}

		/// <summary>
		/// Fills fields only from elements and attributes that are present; any field without a
		/// source keeps its current value, which is null or DateTime.MinValue for a new object.
		/// </summary>
		private void ParseNode(XmlNode oNode)
		{
			XmlNode oSubNode;

            // Appraiser carries both the name, as its text, and extra attributes, which are read
            // here.
            if((oSubNode = oNode.SelectSingleNode("Appraiser")) != null)
            {
                if(oSubNode.Attributes.GetNamedItem("curuser")!=null)
		            this.m_strAppriaserCurUser = oSubNode.Attributes.GetNamedItem("curuser").Value;
		        if(oSubNode.Attributes.GetNamedItem("serial_number")!=null)
		            this.m_strAppraiserSerial = oSubNode.Attributes.GetNamedItem("serial_number").Value;
		        if(oSubNode.Attributes.GetNamedItem("curusercontactguid")!=null)
		            this.m_strAppraiserCurUserContactGUID = oSubNode.Attributes.GetNamedItem("curusercontactguid").Value;
            }

            if((oSubNode = oNode.SelectSingleNode("Supervisor")) != null)
            {
                if(oSubNode.Attributes.GetNamedItem("curuser")!=null)
		            this.m_strSupervisorCurUser = oSubNode.Attributes.GetNamedItem("curuser").Value;
		        if(oSubNode.Attributes.GetNamedItem("serial_number")!=null)
		            this.m_strSupervisorSerial = oSubNode.Attributes.GetNamedItem("serial_number").Value;		
		        if(oSubNode.Attributes.GetNamedItem("curusercontactguid")!=null)
		            this.m_strSupervisorCurUserContactGUID = oSubNode.Attributes.GetNamedItem("curusercontactguid").Value;
            }

            // Prev-Signed Workfile Id
            oSubNode = oNode.SelectSingleNode("LastSignedSnapshotId");
            if(oSubNode != null)
                this.m_strLastSignedWorkfileId = oSubNode.InnerText;

            // Prev-Signed Report Hash
            oSubNode = oNode.SelectSingleNode("LastSignedReportHash");
            if(oSubNode != null)
                this.m_strLastSecureSignedReportHash = oSubNode.InnerText;

            //Report Hash Version   
            oSubNode = oNode.SelectSingleNode("ReportHashVersion");
            if(oSubNode != null)
                this.m_strReportHashVersion = oSubNode.InnerText;

            // Prev-Signed Type
            oSubNode = oNode.SelectSingleNode("LastSigned");
            // Only the exact text "Document" counts as secure, so "document" or "Workfile" both
            // give false.
            if(oSubNode != null)
                this.m_bLastSignedSecure = (oSubNode.InnerText == "Document");
            else
                this.m_bLastSignedSecure = false;

            // SureDocs Data
            oSubNode = oNode.SelectSingleNode("SureDocsReportId");
            if(oSubNode != null)
                this.m_strSureDocsReportId = oSubNode.InnerText;
            oSubNode = oNode.SelectSingleNode("SureDocsSnapshotId");
            if(oSubNode != null)
                this.m_strSureDocsSnapshotId = oSubNode.InnerText;
            oSubNode = oNode.SelectSingleNode("SureDocsSignerId");
            if(oSubNode != null)
                this.m_strSureDocsSignerId = oSubNode.InnerText;
            oSubNode = oNode.SelectSingleNode("SureDocsReportHash");
            if(oSubNode != null)
                this.m_strSureDocsReportHash = oSubNode.InnerText;

            // Appraiser and supervisor signing data
			if(oNode.SelectSingleNode("AppraiserGUID") != null)
				this.m_strAppraiserGUID = oNode.SelectSingleNode("AppraiserGUID").InnerText;
			if(oNode.SelectSingleNode("SupervisorGUID") != null)
				this.m_strSupervisorGUID = oNode.SelectSingleNode("SupervisorGUID").InnerText;
			// InnerText holds only the element's text, so the attributes on Appraiser do not leak
			// into the name.
			if(oNode.SelectSingleNode("Appraiser") != null)
				this.m_strAppraiser = oNode.SelectSingleNode("Appraiser").InnerText;
			if(oNode.SelectSingleNode("Supervisor") != null) 
				this.m_strSupervisor = oNode.SelectSingleNode("Supervisor").InnerText;
			// The guid attribute is read after the AppraiserGUID element, so when both exist the
			// attribute wins.
			oSubNode = oNode.SelectSingleNode("Appraiser");
			if(oSubNode != null && oSubNode.Attributes.GetNamedItem("guid") != null)
				this.m_strAppraiserGUID = oSubNode.Attributes.GetNamedItem("guid").Value;
			oSubNode = oNode.SelectSingleNode("Supervisor");
			if(oSubNode != null && oSubNode.Attributes.GetNamedItem("guid") != null)
				this.m_strSupervisorGUID = oSubNode.Attributes.GetNamedItem("guid").Value;

			// The sign dates below are read whether or not an AppraiserSigning element exists.
			oSubNode = oNode.SelectSingleNode("AppraiserSigning");
            
            // Address, City, State and Zip come only from AppraiserSigning attributes; a missing
            // attribute leaves its field as it was.
            if(oSubNode!=null)
            {

			if(oSubNode.Attributes.GetNamedItem("Address")!=null)
				this.m_strAddress = oSubNode.Attributes.GetNamedItem("Address").Value;
			if(oSubNode.Attributes.GetNamedItem("City")!=null)
				this.m_strCity = oSubNode.Attributes.GetNamedItem("City").Value;
			if(oSubNode.Attributes.GetNamedItem("State")!=null)
				this.m_strState = oSubNode.Attributes.GetNamedItem("State").Value;
			if(oSubNode.Attributes.GetNamedItem("Zip")!=null)
				this.m_strZip = oSubNode.Attributes.GetNamedItem("Zip").Value;
            }
			
			// DateTime.Parse uses the current culture and throws on text it cannot read, which
			// makes the constructor fail; Save writes these dates with ToString in the same
			// culture.
			oSubNode = oNode.SelectSingleNode("AppraiserSignDate");
			if(oSubNode!=null)
				this.m_dAppraiserSignDate = DateTime.Parse(oSubNode.InnerText);
			oSubNode = oNode.SelectSingleNode("SupervisorSignDate");
			if(oSubNode!=null)
				this.m_dSupervisorSignDate = DateTime.Parse(oSubNode.InnerText);

		}

		/// <summary>
		/// Rewrites the managed children from the fields and returns the same node. Children not
		/// listed here, such as EventHistory, stay in place, and the rewritten elements are
		/// appended after them.
		/// </summary>
		public XmlNode Save()
		{
			if(this.m_oNode==null) return null;
			
            //Remove Old Elements
			if(this.m_oNode.SelectSingleNode("Appraiser") != null)
				this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("Appraiser"));
			if(this.m_oNode.SelectSingleNode("Supervisor") != null) 
				this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("Supervisor"));
			if(this.m_oNode.SelectSingleNode("LastSignedSnapshotId") != null) 
				this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("LastSignedSnapshotId"));
            if(this.m_oNode.SelectSingleNode("LastSignedReportHash") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("LastSignedReportHash"));
            if(this.m_oNode.SelectSingleNode("ReportHashVersion") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("ReportHashVersion"));
            if(this.m_oNode.SelectSingleNode("LastSigned") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("LastSigned"));
            if(this.m_oNode.SelectSingleNode("SureDocsReportId") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("SureDocsReportId"));
            if(this.m_oNode.SelectSingleNode("SureDocsSnapshotId") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("SureDocsSnapshotId"));
            if(this.m_oNode.SelectSingleNode("SureDocsSignerId") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("SureDocsSignerId"));
            if(this.m_oNode.SelectSingleNode("SureDocsReportHash") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("SureDocsReportHash"));
            if(this.m_oNode.SelectSingleNode("AppraiserSigning") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("AppraiserSigning"));
            if(this.m_oNode.SelectSingleNode("AppraiserSignDate") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("AppraiserSignDate"));
            if(this.m_oNode.SelectSingleNode("SupervisorSignDate") != null) 
                this.m_oNode.RemoveChild(this.m_oNode.SelectSingleNode("SupervisorSignDate"));

            // GUIDs are written as a guid attribute on Appraiser and Supervisor, where ParseNode
            // reads them; older AppraiserGUID and SupervisorGUID elements are neither removed
            // nor written.
            if(this.m_strAppraiser != null)
			{
				XmlNode oNode = this.m_oNode.AppendChild(this.m_oXml.CreateElement("Appraiser"));
				oNode.InnerText = this.m_strAppraiser;
				if(this.m_strAppraiserGUID != null)
                    AddAttribute(oNode, "guid", this.m_strAppraiserGUID);
                if(this.m_strAppraiserSerial != null)
                    AddAttribute(oNode, "serial_number", this.m_strAppraiserSerial);
                if(this.m_strAppraiserCurUserContactGUID != null)
                    AddAttribute(oNode, "curusercontactguid", this.m_strAppraiserCurUserContactGUID);
                if(this.m_strAppriaserCurUser != null)
                    AddAttribute(oNode, "curuser", this.m_strAppriaserCurUser);

			}
			if(this.m_strSupervisor != null) 
			{
				XmlNode oNode = this.m_oNode.AppendChild(this.m_oXml.CreateElement("Supervisor"));
				oNode.InnerText = this.m_strSupervisor;
				if(this.m_strSupervisorGUID != null)
                    AddAttribute(oNode, "guid", this.m_strSupervisorGUID);
                if(this.m_strSupervisorSerial != null)
                    AddAttribute(oNode, "serial_number", this.m_strSupervisorSerial);
                if(this.m_strSupervisorCurUserContactGUID != null)
                    AddAttribute(oNode, "curusercontactguid", this.m_strSupervisorCurUserContactGUID);
                if(this.m_strSupervisorCurUser != null)
                    AddAttribute(oNode, "curuser", this.m_strSupervisorCurUser);
			}
			if(this.m_strLastSignedWorkfileId != null)
				this.m_oNode.AppendChild(this.m_oXml.CreateElement("LastSignedSnapshotId")).InnerText = this.m_strLastSignedWorkfileId;
            if(this.m_strLastSecureSignedReportHash != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("LastSignedReportHash")).InnerText = this.m_strLastSecureSignedReportHash;
            if(this.m_strReportHashVersion != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("ReportHashVersion")).InnerText = this.m_strReportHashVersion;
            // LastSigned is always written, as "Document" or "Workfile", so a later ParseNode
            // reads the same flag back.
            if(this.m_bLastSignedSecure)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("LastSigned")).InnerText = "Document";
            else
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("LastSigned")).InnerText = "Workfile";

            // SureDocs Data
            if(this.m_strSureDocsReportId != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("SureDocsReportId")).InnerText = this.m_strSureDocsReportId;
            if(this.m_strSureDocsSnapshotId != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("SureDocsSnapshotId")).InnerText = this.m_strSureDocsSnapshotId;
            if(this.m_strSureDocsSignerId != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("SureDocsSignerId")).InnerText = this.m_strSureDocsSignerId;
            if(this.m_strSureDocsReportHash != null)
                this.m_oNode.AppendChild(this.m_oXml.CreateElement("SureDocsReportHash")).InnerText = this.m_strSureDocsReportHash;

                // AppraiserSigning is written on every Save, whether or not any address field has
                // a value.
                XmlNode oSigningNode = this.m_oNode.AppendChild(this.m_oXml.CreateElement("AppraiserSigning"));
                AddAttribute(oSigningNode, "Address", this.m_strAddress);
                AddAttribute(oSigningNode, "City", this.m_strCity);
                AddAttribute(oSigningNode, "State", this.m_strState);
                AddAttribute(oSigningNode, "Zip", this.m_strZip);

			// Each date element is written whenever this code is reached, so an unset date is
			// saved as DateTime.MinValue text.
			if(this.m_dAppraiserSignDate!=null)
				this.m_oNode.AppendChild(this.m_oXml.CreateElement("AppraiserSignDate")).InnerText = this.m_dAppraiserSignDate.ToString();
			if(this.m_dSupervisorSignDate!=null)
				this.m_oNode.AppendChild(this.m_oXml.CreateElement("SupervisorSignDate")).InnerText = this.m_dSupervisorSignDate.ToString();
			return this.m_oNode;
		}

        #region Helper Functions

        /// <summary>
        /// Reads the version from the whole document that owns the signature node, not from the
        /// node itself.
        /// </summary>
        public int GetReportHashVersion()
        {
            return Signatures.GetReportHashVersion(this.m_oXml);
        }

        /// <summary>
        /// The result counts dot-separated parts of the first Report element's version attribute:
        /// "1.2.3" gives 3, "1.2" gives 2, "5" gives 1.
        /// </summary>
        static public int GetReportHashVersion(XmlDocument oXml)
        {
            // The descendant search finds a Report element at any depth; the first one in document
            // order is used.
            XmlNode oReportNode = oXml.SelectSingleNode("//Report");

            if(oReportNode != null && oReportNode.Attributes.GetNamedItem("version") != null)
                return oReportNode.Attributes.GetNamedItem("version").Value.Split('.').Length;
            // When there is no Report element or no version attribute, the result is 3.
            return 3;
        }

        #endregion Helper Functions

        #region Get/Set

        public string LastSignedWorkfileId
        {
            get{return this.m_strLastSignedWorkfileId;}
            set{ this.m_strLastSignedWorkfileId = value;}
        }

        public string ReportHashVersion
        {
            get{return this.m_strReportHashVersion;}
            set{this.m_strReportHashVersion = value;}
        }
        
        /// <summary>
        /// The node that the constructor was given and that Save rewrites.
        /// </summary>
        public XmlNode SignatureNode{get{return this.m_oNode;}}

        public string SureDocsReportHash
        {
            get{ return this.m_strSureDocsReportHash;}
            set{ this.m_strSureDocsReportHash = value;}
        }

        public string AppraiserCurUser
        {
            get{return this.m_strAppriaserCurUser;}
            set{this.m_strAppriaserCurUser = value;}
        }

        public string SupervisorCurUser
        {
            get{return this.m_strSupervisorCurUser;}
            set{this.m_strSupervisorCurUser = value;}
        }

        public string AppraiserCurUserContactGUID
        {
            get{return this.m_strAppraiserCurUserContactGUID;}
            set{this.m_strAppraiserCurUserContactGUID = value;}
        }

        public string SupervisorCurUserContactGUID
        {
            get{return this.m_strSupervisorCurUserContactGUID;}
            set{this.m_strSupervisorCurUserContactGUID = value;}
        }

        public string AppraiserSerial
        {
            get{return this.m_strAppraiserSerial;}
            set{this.m_strAppraiserSerial = value;}
        }

        public string SupervisorSerial
        {
            get{return this.m_strSupervisorSerial;}
            set{this.m_strSupervisorSerial = value;}
        }

        public int SignEncyptVersion
        {
            get { return this.m_nSignEncyptVersion;}
            set { this.m_nSignEncyptVersion = value;}
        }
        
        public string AppraiserGUID
		{
			get {return this.m_strAppraiserGUID;}
			set {this.m_strAppraiserGUID = value;}
		}

		public string SupervisorGUID
		{
			get {return this.m_strSupervisorGUID;}
			set {this.m_strSupervisorGUID = value;}
		}

        public string SureDocsReportId
        {
            get {return this.m_strSureDocsReportId;}
            set {this.m_strSureDocsReportId = value;}
        }

        public string SureDocsSnapshotId
        {
            get {return this.m_strSureDocsSnapshotId;}
            set {this.m_strSureDocsSnapshotId = value;}
        }

        public string SureDocsSignerId
        {
            get {return this.m_strSureDocsSignerId;}
            set {this.m_strSureDocsSignerId = value;}
        }


        /// <summary>
        /// Holds the combined SIGNED_AS_* bits; it defaults to 0 and ParseNode and Save never read
        /// or write it.
        /// </summary>
        public int SignFlags
        {
            get {return this.m_nSignFlags;}
            set {this.m_nSignFlags = value;}
        }

        public string Appraiser
		{
			get {return this.m_strAppraiser;}
			set {this.m_strAppraiser = value;}
		}

		public string Supervisor
		{
			get {return this.m_strSupervisor;}
			set {this.m_strSupervisor = value;}
		}

		/// <summary>
		/// Stays DateTime.MinValue unless AppraiserSignDate was parsed or this property was set.
		/// </summary>
		public DateTime AppraiserSignDate
		{
			get {return this.m_dAppraiserSignDate;}
			set {this.m_dAppraiserSignDate = value;}
		}

		public DateTime SupervisorSignDate
		{
			get {return this.m_dSupervisorSignDate;}
			set {this.m_dSupervisorSignDate = value;}
		}

		public string Address
        {
            get { return this.m_strAddress;}
            set { this.m_strAddress = value;}
        }

        public string City
        {
            get { return this.m_strCity;}
            set { this.m_strCity = value;}
        }

        public string State
        {
            get { return this.m_strState;}
            set { this.m_strState = value;}
        }

        public string Zip
        {
            get { return this.m_strZip;}
            set { this.m_strZip = value;}
        }

        public bool LastSignedSecure
        {
            get { return this.m_bLastSignedSecure;}
            set { this.m_bLastSignedSecure = value;}
        }

        public string LastSecureSignedReportHash
        {
            get { return this.m_strLastSecureSignedReportHash;}
            set { this.m_strLastSecureSignedReportHash = value;}
        }
		
		#endregion
	}
}
