/*
 * Opens a zipped appraisal report in its own temporary folder, loads the first XML file found
 * there into an XmlDocument, and exposes forms, fields, photos, properties, workfiles and
 * signatures as wrapper objects over that document's nodes. Construction runs Init and then Open.
 * Open extracts the archive, copies the data file to a .bak backup, records the extracted files,
 * and calls ReadData, which adds an ORDER form if there is none and rebuilds all six lists. Edits
 * go straight into the shared XmlDocument. Save writes the document and zips the folder again,
 * Undo restores from the backup and reopens, and Dispose deletes the temporary folders. Values
 * such as property numbers and photo types live only in the wrappers, so they are lost whenever
 * ReadData rebuilds the lists, which several TrySet methods do first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using EADocs;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public partial class TotalXmlData : IDisposable
    {
        /// <summary>
        /// XPath to the FILENAME element of the ATTACHMENT whose TYPE attribute is APPRAISALPDF,
        /// under the report's addenda.
        /// </summary>
        private const string AppraisalPdfXPath = "/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT[@TYPE='APPRAISALPDF']/FILENAME";
        /// <summary>
        /// Same shape for the MISMOXML attachment; GetAttachment reads the file name found here and
        /// resolves it against WorkingDirectory.
        /// </summary>
        private const string MismoXmlPath      = "/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT[@TYPE='MISMOXML']/FILENAME";

        /// <summary>
        /// System temp folder, read once; Open creates each instance's uniquely named working
        /// folder directly under it.
        /// </summary>
        internal static readonly string TempPath = Path.GetTempPath();

        /// <summary>
        /// Extraction folder, which is the working folder plus the archive name without its
        /// extension; Close deletes it and then its parent.
        /// </summary>
        private string m_strTempDir;
        /// <summary>
        /// Holds the path given to the constructor, then whatever Util.UnZipDirectory returns in
        /// Open; Save zips back to it and Undo reopens from it.
        /// </summary>
        private string m_strZipFile;
        /// <summary>
        /// First .xml file found at the top level of the extraction folder; the document is loaded
        /// from this path and saved to it.
        /// </summary>
        private string m_strDataFile;
        /// <summary>
        /// The data file's path with ".bak" appended; it is left out of Files and copied back by
        /// Undo.
        /// </summary>
        private string m_strDataFileBackup;
        private XmlDocument m_oXmlDocument;
        /// <summary>
        /// Paths of extracted and added files; Init creates it and the Files getter sorts it again
        /// on every read.
        /// </summary>
        private List<string> m_lstIncludedFiles;
        /// <summary>
        /// When true, Save returns without writing or zipping anything.
        /// </summary>
        private bool m_bIsOpenReport = false;
        private bool m_bDeleteTempDir;
        /// <summary>
        /// Set on the first Dispose call, so cleanup runs at most once.
        /// </summary>
        private bool m_bDisposed;

        /// <summary>
        /// Set after the first completed Save; nothing here clears it, so later Save calls return
        /// at once.
        /// </summary>
        private bool m_bSaved;

        /// <summary>
        /// These six lists are refilled from the document by the Load methods; the public getters
        /// create an empty list on first use, so callers never see null.
        /// </summary>
        private FormsList m_forms;
        private PhotoList m_photos;
        private PropertyList m_properties;
        private AttachmentList m_attachments;
        private WorkfileList m_workfiles;
        private SignatureList m_signatures;

        public enum AttachmentType { Pdf, Review, MismoXml };
        public enum PropertyTypes { Unknown, SalesComp, Listings, Rentals };
        public enum PropertyClassifications { Residential, Commercial };
        public enum PhotoTypes { FormPhotos, SubjectPhotos, SalesCompPhotos, ListingPhotos, RentalPhotos, SketchPhotos, MapPhotos, AdditionalPhotos };
        public enum PhotoType { SubjectFront = 1, SubjectRear = 2, SubjectStreet = 3, SubjectOther = 4, SubjectInterior = 5, Comparable = 6, Rental = 7, Listing = 8 };
        public enum SignatureTypes { Appraiser, Supervisor };

        public class FormsList : List<FormData>
        {
            /// <summary>
            /// Matches the concatenation FormCode + SecCode, ignoring case: a form with FormCode
            /// "ABC" and SecCode "01" is found by "abc01". Returns the first match or null.
            /// </summary>
            public FormData this[string strName] => 
                this.Find(fd => string.Equals(fd.FormCode + fd.SecCode, strName, StringComparison.CurrentCultureIgnoreCase));
        }
        public partial class FieldList : List<FieldData>
        {
            /// <summary>
            /// First field whose NAME attribute equals strName, ignoring case, or null when there
            /// is none.
            /// </summary>
            public FieldData this[string strName] =>
                Find(fd => string.Equals(fd.Name, strName, StringComparison.CurrentCultureIgnoreCase));
        }
        public partial class PhotoList : List<PhotoData> { }
        /// <summary>
        /// Adds a list-wide Type and a Subject to the property list; Num 0 is kept for the subject,
        /// and both setters renumber members to keep it that way.
        /// </summary>
        public class PropertyList : List<PropertyData>
        {
            private PropertyTypes m_propertyType;
            public PropertyTypes Type
            {
                get { return m_propertyType; }
                set
                {
                    // Setting the current type does nothing. On a change with a subject set, the
                    // subject's Num becomes 0 and every other member's Num rises by one: members
                    // numbered 0, 1, 2 with the subject at 1 end as 1, 0, 3. Without a subject no
                    // numbers change.
                    if (value != m_propertyType)
                    {
                        PropertyData subjectProperty = Subject;

                        m_propertyType = value;

                        if (subjectProperty != null)
                            ForEach((pd) => { pd.Num = (pd == subjectProperty) ? 0 : pd.Num + 1; });
                    }
                }
            }

            private PropertyData m_subjectProperty;
            public PropertyData Subject
            {
                get { return m_subjectProperty; }
                set
                {
                    PropertyData subject = Subject;

                    // A null value or the current subject is ignored. A value whose Type is
                    // neither the list's Type nor Unknown is also ignored, and no error is raised.
                    if (value != null && value != subject)
                    {
                        if (value.Type == Type || value.Type == PropertyTypes.Unknown)
                        {
                            // The new subject takes the list's Type and Num 0; it is not added to
                            // the list if it was not already a member.
                            value.Type = Type;
                            value.Num = 0;
                            m_subjectProperty = value;
                            // The previous subject is renumbered. If any member now has Num 0, it
                            // gets its list index plus one (index 2 gives 3); otherwise it gets 0.
                            if (subject != null)
                                subject.Num = Find((p) => { return p.Num == 0; }) == null ? 0 : IndexOf(subject) + 1;
                        }
                    }
                }
            }
        }
        public class AttachmentList : List<AttachmentData> { }
        public class WorkfileList : List<WorkfileData> { }
        /// <summary>
        /// LoadSignatures leaves every loaded entry at the default Type Appraiser, so the indexer
        /// finds a Supervisor entry only after TrySetSignature has added one.
        /// </summary>
        public class SignatureList : List<SignatureData>
        {
            /// <summary>
            /// Indexer
            /// </summary>
            /// <param name="type">SignatureTypes enum</param>
            /// <returns>SignatureData object</returns>
            public SignatureData this[SignatureTypes type] =>
                Find(sd => { return sd.Type == type; });
        }

        public class TrackingData { }
        public class OrderData { }
        /// <summary>
        /// Wraps a FORM node. Attribute properties read the node on every access, while Fields and
        /// Photos are built once and then cached.
        /// </summary>
        public class FormData
        {
            private XmlNode m_oNode = null;
            private FieldList m_fieldList;
            private PhotoList m_photoList;

            /// <summary>
            /// A TotalXmlForm is stored without the element-name check that the XmlNode constructor
            /// makes.
            /// </summary>
            public FormData(TotalXmlForm form)
            {
                m_oNode = form;
            }

            public FormData(XmlNode xNode)
            {
                // The element name is compared ignoring case; any element other than FORM throws.
                if (!xNode.Name.Equals("FORM", StringComparison.CurrentCultureIgnoreCase))
                    throw new Exception("XmlNode is not a valid form node.");

                m_oNode = xNode;
            }

            public XmlNode Node
            {
                get
                {
                    return m_oNode;
                }
                set
                {
                    m_oNode = value;
                }
            }

            public FieldList Fields
            {
                get
                {
                    // Built on first access from the nodes that TotalXmlForm.FieldXPath selects
                    // under this form, then cached; FIELD nodes added later, as SetFieldValue
                    // does, do not appear in a list that is already built.
                    if (m_fieldList == null)
                    {
                        m_fieldList = new FieldList();

                        foreach (XmlNode fieldNode in m_oNode.SelectNodes(TotalXmlForm.FieldXPath))
                            m_fieldList.Add(new FieldData(fieldNode));
                    }

                    return m_fieldList;
                }
                set
                {
                    m_fieldList = value;
                }
            }
            public PhotoList Photos
            {
                get
                {
                    if (m_photoList == null)
                    {
                        m_photoList = new PhotoList();

                        // Same lazy pattern for photos through TotalXmlForm.PhotoXPath; these
                        // PhotoData objects are separate instances from those in
                        // TotalXmlData.Photos.
                        foreach (XmlNode photoNode in m_oNode.SelectNodes(TotalXmlForm.PhotoXPath))
                            m_photoList.Add(new PhotoData(photoNode));
                    }

                    return m_photoList;
                }
                set
                {
                    m_photoList = value;
                }
            }

            public FieldData this[string strName]
            {
                get
                {
                    // Same case-insensitive name match as FieldList's indexer, run on the cached
                    // Fields list; returns null when the field is absent.
                    return Fields.Find((fd) => { return string.Equals(fd.Name, strName, StringComparison.CurrentCultureIgnoreCase); });
                }
            }

            /// <summary>
            /// A missing attribute comes back as an empty string, and Convert.ToInt32("") throws
            /// FormatException, so Num and the slot properties below need the attribute to exist.
            /// </summary>
            public int Num => Convert.ToInt32(GetAttributeValue("NUM"));

            public string FormCode => GetAttributeValue("ID");
            public string SecCode => GetAttributeValue("SECID");
            public string Description => GetAttributeValue("DESCRIPTION");
            /// <summary>
            /// An absent or empty MAJOR attribute reads as false; any other text must parse as
            /// "true" or "false" in any letter case, or FormatException is thrown.
            /// </summary>
            public bool Major => GetAttributeValue("MAJOR").Length > 0 && Convert.ToBoolean(GetAttributeValue("MAJOR"));

            /// <summary>
            /// Slots form a block of property numbers: FirstComp 1 with CompSlots 3 covers numbers
            /// 1 to 3. TryRemoveProperties depends on these blocks.
            /// </summary>
            public int CompSlots => Convert.ToInt32(GetAttributeValue("COMPSLOTS"));
            public int ListingSlots => Convert.ToInt32(GetAttributeValue("LISTINGSLOTS"));
            public int RentalSlots => Convert.ToInt32(GetAttributeValue("RENTALSLOTS"));
            public int FirstComp => Convert.ToInt32(GetAttributeValue("FIRSTCOMP"));
            public int FirstListing => Convert.ToInt32(GetAttributeValue("FIRSTLISTING"));
            public int FirstRental => Convert.ToInt32(GetAttributeValue("FIRSTRENTAL"));

            /// <summary>
            /// Returns an empty string when the form has no such field.
            /// </summary>
            public string TryGetFieldValue(string strName)
            {
                FieldData fd = this[strName];

                return (fd != null) ? fd.Text : string.Empty;
            }

            /// <summary>
            /// Changes only a field that already exists; a missing field stays missing.
            /// </summary>
            public void TrySetFieldValue(string strName, string strValue)
            {
                FieldData fd = this[strName];

                if (fd != null)
                    fd.Text = strValue;
            }

            /// <summary>
            /// Unlike TrySetFieldValue, this creates a missing field as a new TotalXmlField holding
            /// the value.
            /// </summary>
            public void SetFieldValue(string strName, string strValue)
            {
                FieldData fd = this[strName];
                if (fd != null)
                {
                    fd.Text = strValue;
                }
                else
                {
                    //Create New Field
                    TotalXmlField field = new TotalXmlField(strName);
                    field.SetData(strValue);
                    // ImportNode makes a deep copy owned by the form's document, which AppendChild
                    // requires. Later changes to the field object therefore do not reach the
                    // report.
                    Node.AppendChild(Node.OwnerDocument.ImportNode(field, true));
                }
            }

            public string GetAttributeValue(string strName)
            {
                // A missing attribute gives an empty string rather than null.
                return null != Node.Attributes[strName] ? Node.Attributes[strName].Value : string.Empty;
            }

            /// <summary>
            /// Updates the attribute in place, or creates it on the form's document when it is
            /// missing; the result is always true.
            /// </summary>
            public bool SetAttributeValue(string strAttribute, string strValue)
            {
                if (Node.Attributes[strAttribute] != null)
                    Node.Attributes[strAttribute].Value = strValue;
                else
                {
                    XmlAttribute attrData = Node.OwnerDocument.CreateAttribute(strAttribute);
                    attrData.Value = strValue;
                    Node.Attributes.Append(attrData);
                }
                return true;
            }
        }
        public partial class FieldData
        {
            private XmlNode m_oNode = null;

            public FieldData(TotalXmlField field)
            {
                m_oNode = field;
            }

            public FieldData(XmlNode xNode)
            {
                // Only FIELD elements are accepted, compared ignoring case; anything else throws.
                if (!xNode.Name.Equals("FIELD", StringComparison.CurrentCultureIgnoreCase))
                    throw new Exception("XmlNode is not a valid field node.");

                m_oNode = xNode;
            }

            XmlNode Node
            {
                get
                {
                    return m_oNode;
                }
                set
                {
                    m_oNode = value;
                }
            }

            /// <summary>
            /// Throws NullReferenceException when the node has no NAME attribute.
            /// </summary>
            public string Name => Node.Attributes["NAME"].Value;

            public string Text
            {
                get
                {
                    return Node.InnerText;
                }
                set
                {
                    // Non-empty text goes through XmlHandler.CleanXmlText before it is stored;
                    // null and empty text both clear the node.
                    if (!string.IsNullOrEmpty(value))
                        Node.InnerText = XmlHandler.CleanXmlText(value);
                    else
                        Node.InnerText = string.Empty;
                }
            }

            /// <summary>
            /// True when the node holds any text or child markup; a null node counts as not dirty.
            /// </summary>
            public bool Dirty => m_oNode != null && (m_oNode.InnerText.Length > 0 || m_oNode.InnerXml.Length > 0);
        }
        public partial class PhotoData
        {
            /// <summary>
            /// Only the node comes from the XML. PhotoType, Num, Type and Name are plain fields
            /// that start at their defaults and are lost when ReadData rebuilds the lists.
            /// </summary>
            private XmlNode m_node = null;
            private PhotoTypes m_photoType;
            private int m_num;
            private string m_type;
            private string m_name;
            private string m_fileType;

            public PhotoData(TotalXmlPhoto photo)
            {
                m_node = photo;
            }

            public PhotoData(XmlNode xNode)
            {
                // Only PHOTO elements are accepted, compared ignoring case.
                if (!xNode.Name.Equals("PHOTO", StringComparison.CurrentCultureIgnoreCase))
                    throw new Exception("XmlNode is not a valid photo node.");

                m_node = xNode;
            }

            public XmlNode Node
            {
                get
                {
                    return m_node;
                }
                set
                {
                    m_node = value;
                }
            }

            public PhotoTypes PhotoType
            {
                get
                {
                    return m_photoType;
                }
                set
                {
                    m_photoType = value;
                }
            }

            public int Num
            {
                get
                {
                    return m_num;
                }
                set
                {
                    m_num = value;
                }
            }

            public string Type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            public string Name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }

            public string FileName
            {
                get
                {
                    return m_node.InnerText;
                }
                set
                {
                    // The assigned text goes through XmlHandler.FixFileExtension before it becomes
                    // the node's text.
                    m_node.InnerText = XmlHandler.FixFileExtension(value);
                }
            }

            public string FileType
            {
                get
                {
                    // Worked out once from FileName's extension without its dot, looked up in
                    // TotalXmlPhoto.m_allowedFileTypes, with "JPG" as the fallback. The cached
                    // value survives later FileName changes. A FileName with no extension makes
                    // Substring(1) throw ArgumentOutOfRangeException.
                    if (null == m_fileType)
                        m_fileType = TotalXmlPhoto.m_allowedFileTypes.ContainsKey(Path.GetExtension(FileName).Substring(1)) ? TotalXmlPhoto.m_allowedFileTypes[Path.GetExtension(FileName).Substring(1)] : "JPG";

                    return m_fileType;
                }
                set
                {
                    // The given value is mapped through the same table, so an unknown value stores
                    // "JPG" instead of the value passed.
                    m_fileType = TotalXmlPhoto.m_allowedFileTypes.ContainsKey(value) ? TotalXmlPhoto.m_allowedFileTypes[value] : "JPG";
                }
            }
        }
        public class FormAttachmentData { }
        /// <summary>
        /// Stores the node and a set of plain fields. None of the fields is read from the node, so
        /// Type stays Unknown and Num stays 0 after LoadProperties.
        /// </summary>
        public class PropertyData
        {
            private XmlNode m_node = null;
            private PropertyTypes m_propertyType;
            private PropertyClassifications m_propertyClassification;
            private int m_num;
            private string m_photo;
            private string m_address1;
            private string m_address2;
            private string m_proximity;
            private string m_latitude;
            private string m_longitude;
            private string m_geoMatch;

            public PropertyData(XmlNode xNode)
            {
                m_node = xNode;
            }

            public XmlNode Node
            {
                get
                {
                    return m_node;
                }
                set
                {
                    m_node = value;
                }
            }

            public PropertyTypes Type
            {
                get
                {
                    return m_propertyType;
                }
                set
                {
                    m_propertyType = value;
                }
            }

            public PropertyClassifications Classification
            {
                get
                {
                    return m_propertyClassification;
                }
                set
                {
                    m_propertyClassification = value;
                }
            }

            public int Num
            {
                get
                {
                    return m_num;
                }
                set
                {
                    m_num = value;
                }
            }

            public string Photo
            {
                get
                {
                    return m_photo;
                }
                set
                {
                    m_photo = value;
                }
            }

            public string Address1
            {
                get
                {
                    return m_address1;
                }
                set
                {
                    m_address1 = value;
                }
            }

            public string Address2
            {
                get
                {
                    return m_address2;
                }
                set
                {
                    m_address2 = value;
                }
            }

            public string Proximity
            {
                get
                {
                    return m_proximity;
                }
                set
                {
                    m_proximity = value;
                }
            }

            public string Latitude
            {
                get
                {
                    return m_latitude;
                }
                set
                {
                    m_latitude = value;
                }
            }

            public string Longitude
            {
                get
                {
                    return m_longitude;
                }
                set
                {
                    m_longitude = value;
                }
            }

            public string GeoMatch
            {
                get
                {
                    return m_geoMatch;
                }
                set
                {
                    m_geoMatch = value;
                }
            }
        }
        public class AttachmentData
        {
            public AttachmentData(XmlNode xNode)
            {

            }
        }
        /// <summary>
        /// Only the node is kept; Num, Comments, FileName and the vendor ids are in-memory fields
        /// that are never written to the node.
        /// </summary>
        public class WorkfileData
        {
            private XmlNode m_node = null;
            private int m_num;
            private string m_comments;
            private string m_fileName;
            private string m_fileType;
            private string m_extVendorId;
            private string m_extVendorAttId;

            public WorkfileData(XmlNode xNode)
            {
                m_node = xNode;
            }

            public XmlNode Node
            {
                get
                {
                    return m_node;
                }
                set
                {
                    m_node = value;
                }
            }

            public int Num
            {
                get
                {
                    return m_num;
                }
                set
                {
                    m_num = value;
                }
            }

            public string Comments
            {
                get
                {
                    return m_comments;
                }
                set
                {
                    m_comments = value;
                }
            }

            public string FileName
            {
                get
                {
                    return m_fileName;
                }
                set
                {
                    m_fileName = value;
                }
            }

            public string FileType
            {
                get
                {
                    return m_fileType;
                }
                set
                {
                    m_fileType = value;
                }
            }

            public string ExternalVendorId
            {
                get
                {
                    return m_extVendorId;
                }
                set
                {
                    m_extVendorId = value;
                }
            }

            public string ExternalVendorAttachmentId
            {
                get
                {
                    return m_extVendorAttId;
                }
                set
                {
                    m_extVendorAttId = value;
                }
            }
        }
        /// <summary>
        /// FileName reads and writes the node's text directly, while Type and FileType live only in
        /// this object.
        /// </summary>
        public class SignatureData
        {
            private XmlNode m_node = null;
            private SignatureTypes m_type;
            private string m_fileType;

            public SignatureData(XmlNode xNode)
            {
                m_node = xNode;
            }

            private XmlNode Node
            {
                get
                {
                    return m_node;
                }
                set
                {
                    m_node = value;
                }
            }

            public SignatureTypes Type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            public string FileName
            {
                get
                {
                    return m_node.InnerText;
                }
                set
                {
                    m_node.InnerText = value;
                }
            }

            public string FileType
            {
                get
                {
                    return m_fileType;
                }
                set
                {
                    m_fileType = value;
                }
            }
        }

        #region constructors

        //-----
        // Combination of [c'tor of input a path] and [Init]
        public TotalXmlData(string strPath)
        {
            Init(strPath);
        }

        // [c'tor of input a path and boolean]
        public TotalXmlData(string strPath, bool bIsOpenReport)
        {
            Init(strPath, bIsOpenReport);
        }

        // [c'tor of input a path and two booleans]
        public TotalXmlData(string strPath, bool bIsOpenReport, bool bExcludeBinaries)
        {
            Init(strPath, bIsOpenReport, bExcludeBinaries);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the extraction folders once; a disposed report is no longer open.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_bDisposed)
                return;
            m_bDisposed = true;

            // When the extraction folder no longer exists, Close is skipped and neither folder is
            // touched.
            if (disposing && m_strTempDir != null && Directory.Exists(m_strTempDir))
                Close();
        }

        #endregion

        #region TotalXmlDataProperties

        public List<string> Files
        {
            get
            {
                if (m_lstIncludedFiles == null)
                    m_lstIncludedFiles = new List<string>();

                // Sorted with the default string comparer on every read, so positions in Files can
                // shift after AddFile.
                m_lstIncludedFiles.Sort();

                return m_lstIncludedFiles;
            }
        }

        /// <summary>
        /// After Open this holds the path returned by Util.UnZipDirectory, which may differ from
        /// the path that was passed in.
        /// </summary>
        public string SourceFile => m_strZipFile;

        public string SourceDataFile => m_strDataFile;

        public XmlDocument XMLDocument => m_oXmlDocument;

        public FieldData this[string strName]
        {
            get
            {
                // Finds the form whose FormCode + SecCode equals strName, then looks up a field
                // with that same full name on it. When no form matches, Find returns null and
                // indexing it throws NullReferenceException.
                return Forms.Find((fd) => { return string.Equals(fd.FormCode + fd.SecCode, strName, StringComparison.CurrentCultureIgnoreCase); })[strName];
            }
        }

        public FormsList Forms
        {
            get
            {
                return this.m_forms ?? (this.m_forms = new FormsList());
            }
            set
            {
                this.m_forms = value;
            }
        }

        public PhotoList Photos
        {
            get
            {
                return this.m_photos ?? (this.m_photos = new PhotoList());
            }
            set
            {
                this.m_photos = value;
            }
        }

        public PropertyList Properties
        {
            get
            {
                return this.m_properties ?? (this.m_properties = new PropertyList());
            }
            set
            {
                this.m_properties = value;
            }
        }

        public AttachmentList Attachments
        {
            get
            {
                return this.m_attachments ?? (this.m_attachments = new AttachmentList());
            }
            set
            {
                this.m_attachments = value;
            }
        }

        public WorkfileList Workfiles
        {
            get
            {
                return this.m_workfiles ?? (this.m_workfiles = new WorkfileList());
            }
            set
            {
                this.m_workfiles = value;
            }
        }

        public SignatureList Signatures
        {
            get
            {
                return this.m_signatures ?? (this.m_signatures = new SignatureList());
            }
            set
            {
                this.m_signatures = value;
            }
        }

        /// <summary>
        /// First form whose MAJOR attribute is true, or null.
        /// </summary>
        public FormData MajorForm => Forms.Find(f => f.Major);
        /// <summary>
        /// Exact-case match on "ORDER", whereas Proj2000Id below upper-cases FormCode before
        /// comparing.
        /// </summary>
        public FormData OrderForm => Forms.Find(f => f.FormCode == "ORDER");

        /// <summary>
        /// The null-conditional steps let a missing ORDER form or PROJ2000ID field pass through
        /// without throwing.
        /// </summary>
        public string Proj2000Id => Convert.ToString(Forms.Find(fD => fD.FormCode.ToUpperInvariant().Equals("ORDER"))?["PROJ2000ID"]?.Text);

        public string Description
        {
            // The getter selects DESCRIPTION relative to the document element. The setter goes
            // through TrySetAttribute, which rebuilds every list with ReadData(false) first.
            get { return GetAttributeValue("DESCRIPTION"); }
            set { TrySetAttribute("DESCRIPTION", value); }
        }

        /// <summary>
        /// These counts use PropertyData.Type, which loading leaves at Unknown, so they stay 0
        /// until types are assigned.
        /// </summary>
        public int Comps => Properties.FindAll(p => p.Type == PropertyTypes.SalesComp).Count;
        public int Listings => Properties.FindAll(p => p.Type == PropertyTypes.Listings).Count;
        public int Rentals => Properties.FindAll(p => p.Type == PropertyTypes.Rentals).Count;

        /// <summary>
        /// Temporary directory that holds the extracted report.
        /// </summary>
        public string WorkingDirectory => m_strTempDir != null ? Path.GetDirectoryName(m_strTempDir) : null;

        /// <summary>
        /// Counts every entry in Signatures, whatever its Type.
        /// </summary>
        public bool HasSignature => Signatures.Count > 0;

        #endregion  // TotalXmlDataProperties

        #region TotalXmlDataMethods

        /// <summary>
        /// Stores the arguments and then opens the archive; Instance is set only after Open
        /// succeeds.
        /// </summary>
        private void Init(string strPath, bool bIsOpenReport = false, bool bExcludeBinaries = false)
        {
            try
            {
                this.m_strZipFile = strPath;
                this.m_lstIncludedFiles = new List<string>();
                this.m_bIsOpenReport = bIsOpenReport;

                Open(bExcludeBinaries);
                Instance = this;
            }
            catch (Exception e)
            {
                // On any failure, Close removes the folders Open had created, and then the
                // exception is rethrown.
                Close();

                throw e;
            }
        }

        private void Open(bool excludeBinaries)
        {
            string workingDirectory;
            do
            {
                // The folder name is the current tick count in hex plus ".temp". The loop retries
                // until the name is not already on disk, for example when two instances start
                // within the same tick.
                workingDirectory = Path.Combine(TotalXmlData.TempPath, string.Format("{0:x}.temp", DateTime.Now.Ticks));
                if (!Directory.Exists(workingDirectory))
                {
                    Directory.CreateDirectory(workingDirectory);
                    break;
                }
            } while (true);

            // The archive's name without extension becomes the subfolder: "Report.zip" is
            // extracted into <working folder>\Report.
            string fileName = Path.GetFileNameWithoutExtension(this.SourceFile);

            this.m_strTempDir = Path.Combine(workingDirectory, fileName);

            this.m_strZipFile = Util.UnZipDirectory(workingDirectory, this.SourceFile, this.m_strTempDir, excludeBinaries);

            // The extension is matched ignoring case, as on Windows, so "Report.xml" counts too.
            string[] directoryFiles = Directory.GetFiles(this.m_strTempDir).Where(f => string.Equals(Path.GetExtension(f), ".XML", StringComparison.OrdinalIgnoreCase)).ToArray();
            // Only the top level of the extraction folder is searched; when several .xml files
            // exist, the first one Directory.GetFiles returns becomes the data file.
            if (directoryFiles.Length == 0)
                throw new Exception("There is no valid data source file in zip archive.");

            this.m_strDataFile = directoryFiles[0];

            //report has a xml data file
            if (m_strDataFile.Length > 0)
            {
                // ReadData loads the file again at the end of Open, so the instance ends up
                // holding that second copy.
                this.m_oXmlDocument = new XmlDocument();
                this.m_oXmlDocument.Load(this.m_strDataFile);
            }

            // The backup is taken from the file as extracted, before any edit; Undo restores from
            // it.
            CreateBackup();

            // Files gets every top-level file, the data file included; the backup is removed from
            // the list straight after.
            Files.AddRange(Directory.GetFiles(m_strTempDir));
            Files.Remove(m_strDataFileBackup);
            Files.Sort();

            ReadData();
        }

        /// <summary>
        /// Drops the document and deletes the extraction folder and then its parent working folder.
        /// The instance has no document until Init runs again.
        /// </summary>
        private void Close()
        {
            this.m_oXmlDocument = null;

            if (this.m_strTempDir != null)
                Directory.Delete(this.m_strTempDir, true);

            if (WorkingDirectory != null && Directory.Exists(WorkingDirectory))
                Directory.Delete(WorkingDirectory, true);
        }

        private void CreateBackup()
        {
            // ".bak" is added to the full name, so "report.xml" becomes "report.xml.bak";
            // overwriting is allowed, so an old backup is replaced.
            m_strDataFileBackup = m_strDataFile + ".bak";
            File.Copy(m_strDataFile, m_strDataFileBackup, true);
        }

        private void ReadData()
        {
            ReadData(true);
        }

        /// <summary>
        /// With readFromDisk, the document is reloaded from m_strDataFile and any unsaved in-memory
        /// edits are discarded. With false, the current document is kept and only the lists are
        /// rebuilt.
        /// </summary>
        private void ReadData(bool readFromDisk)
        {
            if (readFromDisk)
            {
                m_oXmlDocument = new XmlDocument();
                m_oXmlDocument.Load(m_strDataFile);
            }

            // An ORDER form is added when there is none, so OrderForm, Proj2000Id and the bOrder
            // lookup have a node to use. Its nine layout attributes are all "0" except ID and
            // DESCRIPTION. /REPORT/FORMS must exist, or the append throws.
            if (m_oXmlDocument.SelectSingleNode("/REPORT/FORMS/FORM[@ID='ORDER']") == null)
            {
                XmlNode orderForm = m_oXmlDocument.CreateNode(XmlNodeType.Element, "FORM", ReportNamespace);

                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("NUM", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("ID", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("DESCRIPTION", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("COMPSLOTS", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("LISTINGSLOTS", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("RENTALSLOTS", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("FIRSTCOMP", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("FIRSTLISTING", ReportNamespace));
                orderForm.Attributes.Append(m_oXmlDocument.CreateAttribute("FIRSTRENTAL", ReportNamespace));

                orderForm.Attributes["NUM"].Value = "0";
                orderForm.Attributes["ID"].Value = "ORDER";
                orderForm.Attributes["DESCRIPTION"].Value = "ORDER";
                orderForm.Attributes["COMPSLOTS"].Value = "0";
                orderForm.Attributes["LISTINGSLOTS"].Value = "0";
                orderForm.Attributes["RENTALSLOTS"].Value = "0";
                orderForm.Attributes["FIRSTCOMP"].Value = "0";
                orderForm.Attributes["FIRSTLISTING"].Value = "0";
                orderForm.Attributes["FIRSTRENTAL"].Value = "0";

                m_oXmlDocument.DocumentElement.SelectSingleNode("/REPORT/FORMS").AppendChild(orderForm);
            }
            // Every list is refilled with new wrapper objects, so wrappers obtained earlier are no
            // longer in the lists, and values such as PropertyData.Num or PhotoData.PhotoType go
            // back to their defaults.
            LoadForms();
            LoadPhotos();
            LoadProperties();
            LoadAttachments();
            LoadWorkfiles();
            LoadSignatures();
        }

        private void LoadForms()
        {
            // Clearing and refilling keeps the same list instance, so code that holds the list
            // itself sees the new contents.
            Forms.Clear();
            foreach (XmlNode formNode in m_oXmlDocument.SelectNodes(TotalXmlForm.FormXPath))
                Forms.Add(new FormData(formNode));
        }

        private void LoadPhotos()
        {
            Photos.Clear();
            // Photos are read from the whole document through TotalXmlData.PhotoXPath,
            // independently of each form's own Photos list.
            foreach (XmlNode photoNode in m_oXmlDocument.SelectNodes(TotalXmlData.PhotoXPath))
                Photos.Add(new PhotoData(photoNode));
        }

        private void LoadProperties()
        {
            Properties.Clear();
            foreach (XmlNode propertyNode in m_oXmlDocument.SelectNodes(TotalXmlData.PropertyXPath))
                Properties.Add(new PropertyData(propertyNode));
        }

        private void LoadAttachments()
        {
            Attachments.Clear();
            foreach (XmlNode attachNode in m_oXmlDocument.SelectNodes(TotalXmlData.AttachmentXPath))
                Attachments.Add(new AttachmentData(attachNode));
        }

        private void LoadWorkfiles()
        {
            Workfiles.Clear();
            foreach (XmlNode wfNode in m_oXmlDocument.SelectNodes(TotalXmlData.WorkfileXPath))
                Workfiles.Add(new WorkfileData(wfNode));
        }

        private void LoadSignatures()
        {
            Signatures.Clear();
            foreach (XmlNode signNode in m_oXmlDocument.SelectNodes(TotalXmlData.SignatureXPath))
                Signatures.Add(new SignatureData(signNode));
        }

        /// <summary>
        /// Returns false on an empty Forms list, and bOrder selects the ORDER form. Otherwise a
        /// major form whose FormCode + SecCode matches is returned whatever nInstance is. Failing
        /// that, nInstance counts matching forms from 1, so 2 skips the first match and returns the
        /// second. An nInstance of 0 or less never reaches 0 after decrementing, so no form is
        /// found.
        /// </summary>
        private bool TryGetForm(string strFormCode, string strSecCode, int nInstance, bool bMajor, bool bOrder, out FormData formData)
        {
            formData = null;

            if (Forms.Count == 0)
                return false;

            if (bOrder)
                formData = this.Forms.Find(f => f.FormCode == "ORDER");
            else
            {
                if (string.Equals(MajorForm?.FormCode + MajorForm?.SecCode, strFormCode + strSecCode, StringComparison.CurrentCultureIgnoreCase))
                    formData = MajorForm;
                else
                {
                    foreach (FormData fd in Forms)
                    {
                        if (string.Equals(fd.FormCode, strFormCode, StringComparison.CurrentCultureIgnoreCase)
                            && string.Equals(fd.SecCode, strSecCode, StringComparison.CurrentCultureIgnoreCase)
                            && --nInstance == 0)
                        {
                            formData = fd;
                            break;
                        }
                    }
                }
            }

            return null != formData;
        }

        #region Add/Remove Files from Zip Archive

        /// <summary>
        /// Duplicates are detected by exact string comparison. The path is only recorded in the
        /// list; no file is copied into the extraction folder.
        /// </summary>
        public void AddFile(string filePath)
        {
            if (!Files.Contains(filePath))
                Files.Add(filePath);
        }

        /// <summary>
        /// Drops the path from the list only; the file stays on disk.
        /// </summary>
        public void RemoveFile(string filePath)
        {
            if (Files.Contains(filePath))
                Files.Remove(filePath);
        }

        #endregion

        #region Save Method

        /// <summary>
        /// With bCommitChanges false the document is not written, so only the files already on disk
        /// are zipped again.
        /// </summary>
        public void Save(bool bCommitChanges)
        {
            if (m_bIsOpenReport)
                return;

            if (m_bSaved)
                return;

            if (bCommitChanges)
                m_oXmlDocument.Save(m_strDataFile);

            // The list passed to Util.ZipDirectory holds "bak", the extension that CreateBackup
            // adds.
            Util.ZipDirectory(m_strTempDir, m_strZipFile, new List<string>() { "bak" });

            m_bSaved = true;
        }

        public void Undo()
        {
            // The file to restore is named by the text of /REPORT/V101/FILENAME, cut down to its
            // file name inside the extraction folder. If that node is missing, reading InnerText
            // throws NullReferenceException.
            m_strDataFile = m_oXmlDocument.SelectSingleNode("/REPORT/V101/FILENAME").InnerText;
            m_strDataFile = Path.Combine(m_strTempDir, Path.GetFileName(m_strDataFile));

            // Skipped without error when no backup exists.
            if (m_strDataFileBackup != null && File.Exists(m_strDataFileBackup))
                File.Copy(m_strDataFileBackup, m_strDataFile, true);

            // Close deletes both folders; Init then reopens SourceFile in a new working folder
            // with bIsOpenReport false and rebuilds every list.
            Close();
            Init(SourceFile, false);
        }

        #endregion

        #region Util Methods

        #region Add/Remove Forms

        /// <summary>
        /// Wraps the TotalXmlForm in a FormData without the name check and delegates, so only its
        /// nine layout attributes reach the report.
        /// </summary>
        public bool TryAddForm(ref TotalXmlForm form)
        {
            FormData formData = new FormData(form);
            return TryAddForm(ref formData);
        }

        /// <summary>
        /// A new FORM element is built that copies only the nine layout attributes from formData.
        /// Fields and photos on formData are not copied, and the new node is created without a
        /// namespace, whereas ReadData gives the ORDER node the report's own. The method always returns true.
        /// </summary>
        public bool TryAddForm(ref FormData formData)
        {
            if (m_forms == null)
                m_forms = new FormsList();

            // Throws NullReferenceException when the document has no /REPORT/FORMS element.
            XmlNode formsNode = m_oXmlDocument.SelectSingleNode("/REPORT/FORMS");
            XmlNode formNode = formsNode.OwnerDocument.CreateElement("FORM");
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("NUM"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("ID"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("DESCRIPTION"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("COMPSLOTS"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("LISTINGSLOTS"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("RENTALSLOTS"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("FIRSTCOMP"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("FIRSTLISTING"));
            formNode.Attributes.Append(formsNode.OwnerDocument.CreateAttribute("FIRSTRENTAL"));

            // Attributes missing on formData arrive as empty strings, so reading Num or a slot
            // property on the new form later throws FormatException.
            formNode.Attributes["NUM"].Value = formData.GetAttributeValue("NUM");
            formNode.Attributes["ID"].Value = formData.GetAttributeValue("ID");
            formNode.Attributes["DESCRIPTION"].Value = formData.GetAttributeValue("DESCRIPTION");
            formNode.Attributes["COMPSLOTS"].Value = formData.GetAttributeValue("COMPSLOTS");
            formNode.Attributes["LISTINGSLOTS"].Value = formData.GetAttributeValue("LISTINGSLOTS");
            formNode.Attributes["RENTALSLOTS"].Value = formData.GetAttributeValue("RENTALSLOTS");
            formNode.Attributes["FIRSTCOMP"].Value = formData.GetAttributeValue("FIRSTCOMP");
            formNode.Attributes["FIRSTLISTING"].Value = formData.GetAttributeValue("FIRSTLISTING");
            formNode.Attributes["FIRSTRENTAL"].Value = formData.GetAttributeValue("FIRSTRENTAL");

            formsNode.AppendChild(formNode);

            // LoadForms replaces every FormData, so the caller's formData is not the object now in
            // Forms; look the new form up again through Forms.
            LoadForms();

            return true;
        }

        public bool TryRemoveForm(FormData formData)
        {
            // Shared properties are kept by default.
            return TryRemoveForm(formData, true);
        }

        public bool TryRemoveForm(FormData formData, bool bLeaveSharedProperties)
        {
            // Only the in-memory Forms entry is removed; the FORM node stays in the document, so a
            // later ReadData brings it back. TryRemoveProperties always returns true, so all three
            // property types are processed and the result is true.
            Forms.Remove(formData);

            return TryRemoveProperties(formData, TotalXmlData.PropertyTypes.SalesComp, bLeaveSharedProperties) &&
                   TryRemoveProperties(formData, TotalXmlData.PropertyTypes.Listings, bLeaveSharedProperties) &&
                   TryRemoveProperties(formData, TotalXmlData.PropertyTypes.Rentals, bLeaveSharedProperties);
        }

        #endregion

        #region Remove Photos

        /// <summary>
        /// Removes the photo from the top-level Photos list, then from the first form whose own
        /// Photos list contains it. The result reflects only the form lists. Reading
        /// formData.Photos builds that form's list if it was not built yet.
        /// </summary>
        public bool TryRemovePhoto(PhotoData photoData)
        {
            Photos.Remove(photoData);

            bool removed = false;

            foreach (FormData formData in this.Forms)
            {
                removed = formData.Photos.Remove(photoData);

                if (removed)
                    break;
            }

            return removed;
        }

        #endregion

        #region Remove Properties

        public bool TryRemoveProperty(PropertyData propertyData)
        {
            Properties.Remove(propertyData);

            // After the given property is removed, the null-form path also removes every property
            // of the same type whose Num equals the highest last slot across all forms.
            return TryRemoveProperties(null, propertyData.Type, false);
        }

        private bool TryRemoveProperties(FormData formData, PropertyTypes propertyType, bool bLeaveSharedProperties)
        {
            // For each type, the highest last slot across all forms is used: forms with FirstComp
            // 1 and CompSlots 3, and FirstComp 4 and CompSlots 3, give max(3, 6) = 6, so sales
            // comps numbered 6 are removed. If a property of that type exists and Forms is empty,
            // Forms.Max throws InvalidOperationException. Unknown matches no case and removes
            // nothing.
            if (formData == null)      //property not associated with a form
            {
                switch (propertyType)
                {
                    case TotalXmlData.PropertyTypes.SalesComp:

                        Properties.RemoveAll((p) => { return p.Type == propertyType && p.Num == Forms.Max((fd) => { return fd.FirstComp + fd.CompSlots - 1; }); });

                        break;

                    case TotalXmlData.PropertyTypes.Listings:

                        Properties.RemoveAll((p) => { return p.Type == propertyType && p.Num == Forms.Max((fd) => { return fd.FirstListing + fd.ListingSlots - 1; }); });
                        break;

                    case TotalXmlData.PropertyTypes.Rentals:

                        Properties.RemoveAll((p) => { return p.Type == propertyType && p.Num == Forms.Max((fd) => { return fd.FirstRental + fd.RentalSlots - 1; }); });
                        break;
                }
            }
            else
            {
                int nFirstComp = formData.FirstComp;
                int nFirstListing = formData.FirstListing;
                int nFirstRental = formData.FirstRental;

                // ToArray iterates over a copy, so Properties.Remove inside the loop does not
                // break the enumeration; propNum is read before any change.
                foreach (PropertyData p in Properties.ToArray())
                {
                    int propNum = p.Num;

                    if (p.Type != propertyType)
                        continue;

                    switch (propertyType)
                    {
                        case TotalXmlData.PropertyTypes.SalesComp:

                            // A property in this form's block [FirstComp, FirstComp + CompSlots)
                            // is removed, unless bLeaveSharedProperties is set and another form's
                            // FirstComp + CompSlots exceeds propNum. With FirstComp 1 and
                            // CompSlots 3, Num 2 is removed, but it is kept if another form has
                            // FirstComp 1 and CompSlots 6 (end 7). A property at or past the block
                            // end has Num lowered by one, so 5 becomes 4.
                            if (
                                propNum >= formData.FirstComp
                                && propNum < (formData.FirstComp + formData.CompSlots)
                                && (!bLeaveSharedProperties || !Forms.Exists(form =>form != formData && form.FirstComp + form.CompSlots > propNum))
                                )
                                Properties.Remove(p);

                            else
                                if (propNum >= (formData.FirstComp + formData.CompSlots)) --p.Num;

                            break;

                        case TotalXmlData.PropertyTypes.Listings:

                            // Listings follow the same rule, using FirstListing and ListingSlots.
                            if (
                                propNum >= formData.FirstListing
                                && propNum < (formData.FirstListing + formData.ListingSlots)
                                && (!bLeaveSharedProperties || !Forms.Exists(form =>form != formData && form.FirstListing + form.ListingSlots > propNum))
                                )
                                Properties.Remove(p);

                            else
                                if (propNum >= formData.FirstListing + formData.ListingSlots) --p.Num;

                            break;

                        case TotalXmlData.PropertyTypes.Rentals:

                            // Rentals follow the same rule, using FirstRental and RentalSlots.
                            if (
                                propNum >= formData.FirstRental
                                && propNum < (formData.FirstRental + formData.RentalSlots)
                                && (!bLeaveSharedProperties || !Forms.Exists(form =>form != formData && form.FirstRental + form.RentalSlots > propNum))
                                )
                                Properties.Remove(p);

                            else if (propNum >= formData.FirstRental + formData.RentalSlots) --p.Num;

                            break;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Get Forms

        /// <summary>
        /// Asks for the first matching instance.
        /// </summary>
        public bool TryGetForm(string strFormCode, string strSecCode, out FormData formData)
        {
            return TryGetForm(strFormCode, strSecCode, 1, out formData);
        }

        public bool TryGetForm(string strFormCode, string strSecCode, int nInstance, out FormData formData)
        {
            return TryGetForm(strFormCode, strSecCode, nInstance, false, false, out formData);
        }

        /// <summary>
        /// Collects every form with the given codes, ignoring case, in Forms order. The major form
        /// gets no special treatment, and formsList is a new list even when nothing matches.
        /// </summary>
        public bool TryGetForms(string strFormCode, string strSecCode, out FormsList formsList)
        {
            formsList = new FormsList();
            formsList.AddRange(this.Forms.FindAll((f) => { return string.Equals(f.FormCode, strFormCode, StringComparison.CurrentCultureIgnoreCase) && string.Equals(f.SecCode, strSecCode, StringComparison.CurrentCultureIgnoreCase); }));

            return formsList.Count > 0;
        }

        #endregion

        #region Get Field Values

        public string TryGetFieldValue(string strName)
        {
            string strValue = "";

            // The first three characters are the form code and the rest is the section code:
            // "ABC01" finds form ABC, section 01, then a field named "ABC01" on the first such
            // form. A name shorter than three characters makes Substring throw
            // ArgumentOutOfRangeException.
            if (TryGetForms(strName.Substring(0, 3), strName.Substring(3), out FormsList formsList))
            {
                FormData formData = formsList[0];

                FieldData oFD = null;

                // For form MAIL, section 01, the Disclaimer field of Forms[0] is read instead when
                // Forms[0] has one; otherwise the normal lookup by strName runs.
                if (string.Equals(formData.FormCode, "MAIL", StringComparison.CurrentCultureIgnoreCase) && string.Equals(formData.SecCode, "01", StringComparison.CurrentCultureIgnoreCase))
                {
                    var field = this.Forms[0].Fields["Disclaimer"];

                    if (field != null)
                    {
                        oFD = field;
                    }
                }

                if (oFD == null)
                {
                    oFD = formData[strName];
                }

                if (oFD != null)
                {
                    // Determines whether a value in the field is holding case-sensitive info
                    bool bPassCase = strName.Contains("Signature");    // Pass case sensitive, only in text-signature

                    // ParseField converts the stored text into the returned value; bPassCase is
                    // true only when strName contains "Signature" in exactly that casing.
                    strValue = ParseField(oFD.Text, bPassCase);
                }
            }

            return strValue;
        }

        #endregion

        #region Set Field Value

        public void TrySetFieldValue(string strName, string strValue)
        {
            // Uses the same three-character split as TryGetFieldValue, but through TryGetForm, so
            // a matching major form wins over earlier instances. Returns without changes when no
            // form matches.
            if (!TryGetForm(strName.Substring(0, 3), strName.Substring(3), 1, false, false, out FormData formData))
                return;

            FieldData targetFieldData = null;

            // For MAIL, section 01, the Disclaimer field of MajorForm is written; when there is no
            // major form, MajorForm is null and reading Fields throws NullReferenceException.
            if (string.Equals(formData.FormCode, "MAIL", StringComparison.CurrentCultureIgnoreCase) && string.Equals(formData.SecCode, "01", StringComparison.CurrentCultureIgnoreCase))
            {
                FieldData fieldData = MajorForm.Fields["Disclaimer"];

                if (fieldData != null)
                    targetFieldData = fieldData;
            }

            if (targetFieldData == null)
                targetFieldData = formData[strName];

            // A found field receives UnparseField(strValue). Otherwise formData.TrySetFieldValue
            // looks the name up again, finds nothing and leaves the form unchanged, so no field is
            // created here.
            if (targetFieldData != null)
                targetFieldData.Text = UnparseField(strValue);
            else if (formData != null)
                formData.TrySetFieldValue(strName, strValue);
        }

        #endregion

        #region Set Attributes

        public void TrySetAttribute(string name, string value)
        {
            // Every list is rebuilt first; the node is then selected at /REPORT/ followed by name,
            // and a name that matches nothing changes nothing.
            ReadData(false);

            XmlNode node = m_oXmlDocument.SelectSingleNode("/REPORT/" + name);

            if (node != null)
                node.Value = value;
        }

        #endregion

        #region Set Photo

        public void TrySetPhoto(PhotoTypes photoType, string fileName, string name, string type)
        {
            ReadData(false);

            // Forms always holds at least the ORDER form after ReadData, but Photos must be
            // non-empty or Photos[0] throws ArgumentOutOfRangeException. Only FileName reaches the
            // node; PhotoType, Type and Name are set on the wrapper alone.
            Photos[0].PhotoType = photoType;
            Photos[0].FileName = fileName;
            Photos[0].Type = type;
            Photos[0].Name = name;

            FormData formData = Forms[0];
            // Appends a further FORM node that copies the first form's nine layout attributes,
            // then reloads Forms.
            TryAddForm(ref formData);

            AddFile(fileName);
        }

        #endregion

        #region Add/Update Workfile

        public void TrySetWorkfile(string comments, string fileName, string externalVendorId, string externalVendorAttachmentId)
        {
            ReadData(false);

            // The matched nodes are copied into a list first, so removing them while looping is
            // safe.
            List<XmlNode> workfileNodes = m_oXmlDocument.SelectNodes("/REPORT/ADDENDA/ATTACHMENTS/*").OfType<XmlNode>().ToList();

            foreach (XmlNode workfileNode in workfileNodes)
            {
                // Any ATTACHMENTS child whose EXTERNALVENDORID equals externalVendorId is removed,
                // whatever its element name, so each vendor id ends with a single entry.
                if (workfileNode.Attributes["EXTERNALVENDORID"] != null && workfileNode.Attributes["EXTERNALVENDORID"].Value == externalVendorId)
                    m_oXmlDocument.SelectSingleNode("/REPORT/ADDENDA/ATTACHMENTS").RemoveChild(workfileNode);
            }

            XmlNode newWorkfileNode = m_oXmlDocument.CreateNode(XmlNodeType.Element, "WORKFILE", ReportNamespace);

            newWorkfileNode.Attributes.Append(m_oXmlDocument.CreateAttribute("NUM", ReportNamespace));
            newWorkfileNode.Attributes.Append(m_oXmlDocument.CreateAttribute("COMMENTS", ReportNamespace));
            newWorkfileNode.Attributes.Append(m_oXmlDocument.CreateAttribute("FILETYPE", ReportNamespace));
            newWorkfileNode.Attributes.Append(m_oXmlDocument.CreateAttribute("EXTERNALVENDORID", ReportNamespace));
            newWorkfileNode.Attributes.Append(m_oXmlDocument.CreateAttribute("EXTERNALVENDORATTACHMENTID", ReportNamespace));

            // NUM is "0" for an .xml file and "1" otherwise, and FILETYPE is the extension without
            // its dot in upper case: "scan.pdf" gives NUM "1" and FILETYPE "PDF". The full
            // fileName becomes the element text.
            newWorkfileNode.Attributes["NUM"].Value = FileTypes.XML.ToString() == Path.GetExtension(fileName).TrimStart('.').ToUpper() ? "0" : "1";
            newWorkfileNode.Attributes["COMMENTS"].Value = comments;
            newWorkfileNode.Attributes["FILETYPE"].Value = Path.GetExtension(fileName).TrimStart('.').ToUpper();
            newWorkfileNode.Attributes["EXTERNALVENDORID"].Value = externalVendorId;
            newWorkfileNode.Attributes["EXTERNALVENDORATTACHMENTID"].Value = externalVendorAttachmentId;
            newWorkfileNode.InnerText = fileName;

            m_oXmlDocument.SelectSingleNode("/REPORT/ADDENDA/ATTACHMENTS").AppendChild(newWorkfileNode);

            // Only the node is given to the new wrapper; its Comments, FileName and other fields
            // stay unset.
            this.Workfiles.Add(new WorkfileData(newWorkfileNode));

            AddFile(fileName);
        }

        #endregion

        #region Add/Update Signature

        public void TrySetSignature(SignatureTypes signatureType, string fileName)
        {
            ReadData(false);

            // Every signature type other than Supervisor is written as APPRAISER.
            string type = "APPRAISER";

            switch (signatureType)
            {
                case SignatureTypes.Supervisor: type = "SUPERVISOR"; break;
                default: break;
            }

            // All ESIGNATURES children with this TYPE are removed before the new one is appended,
            // so each type ends with one node.
            List<XmlNode> signatureNodes = m_oXmlDocument.SelectNodes("/REPORT/ADDENDA/ESIGNATURES/*[@TYPE='" + type + "']").OfType<XmlNode>().ToList();

            foreach (XmlNode signatureNode in signatureNodes)
                m_oXmlDocument.SelectSingleNode("/REPORT/ADDENDA/ESIGNATURES").RemoveChild(signatureNode);

            XmlNode newSignatureNode = m_oXmlDocument.CreateNode(XmlNodeType.Element, "ESIGNATURE", ReportNamespace);

            newSignatureNode.Attributes.Append(m_oXmlDocument.CreateAttribute("TYPE", ReportNamespace));
            newSignatureNode.Attributes.Append(m_oXmlDocument.CreateAttribute("FILETYPE", ReportNamespace));

            newSignatureNode.Attributes["TYPE"].Value = type;
            // FILETYPE keeps JPG, PNG or GIF from the upper-cased extension and uses JPG for
            // anything else: "sig.png" gives PNG, "sig.bmp" gives JPG.
            newSignatureNode.Attributes["FILETYPE"].Value =
                FileTypes.JPG.ToString() == Path.GetExtension(fileName).TrimStart('.').ToUpper() ||
                FileTypes.PNG.ToString() == Path.GetExtension(fileName).TrimStart('.').ToUpper() ||
                FileTypes.GIF.ToString() == Path.GetExtension(fileName).TrimStart('.').ToUpper() ? Path.GetExtension(fileName).TrimStart('.').ToUpper() : "JPG";
            newSignatureNode.InnerText = fileName;

            m_oXmlDocument.SelectSingleNode("/REPORT/ADDENDA/ESIGNATURES").AppendChild(newSignatureNode);

            // Loaded signatures carry the default Type Appraiser, so replacing the appraiser
            // signature also drops every loaded entry from the list; the new wrapper gets its Type
            // set explicitly.
            this.Signatures.RemoveAll((sd) => { return sd.Type == signatureType; });
            this.Signatures.Add(new SignatureData(newSignatureNode) { Type = signatureType });
        }

        #endregion


        public string TryGetXmlString(string strXPath)
        {
            // Accepts any XPath and returns the first match's InnerXml, or null when nothing
            // matches.
            return m_oXmlDocument.SelectSingleNode(strXPath)?.InnerXml;
        }

        public PhotoList TryGetPhotos(PhotoTypes photoType)
        {
            PhotoList photoList = new PhotoList();
            // The list is new, but its PhotoData objects are shared with Photos. Loaded photos
            // keep the default FormPhotos type, so other types match only wrappers whose PhotoType
            // has been set.
            photoList.AddRange(Photos.FindAll((p) => { return p.PhotoType == photoType; }));
            return photoList;
        }

        public PropertyList TryGetProperties(PropertyTypes propertyType)
        {
            PropertyList propertyList = new PropertyList();
            // Same for properties; loaded properties stay Unknown until their Type is set.
            propertyList.AddRange(Properties.FindAll((p) => { return p.Type == propertyType; }));
            return propertyList;
        }

        public WorkfileList TryGetWorkfiles()
        {
            // Returns the live list, not a copy.
            return Workfiles;
        }

        public string GetAttributeValue(string strName)
        {
            // strName is an XPath evaluated relative to the document element, and the matched
            // node's Value is returned, which is null for an element node. Returns "" when nothing
            // matches.
            return null != m_oXmlDocument.DocumentElement.SelectSingleNode(strName) ? m_oXmlDocument.DocumentElement.SelectSingleNode(strName).Value : "";
        }

        /// <summary>
        /// Gets ProductItemId from the report
        /// </summary>
        public int TryGetProductItemID()
        {
            // The PRODUCTITEMID element must exist, or reading InnerText throws
            // NullReferenceException; text that is not an int gives 0.
            if (int.TryParse(m_oXmlDocument.SelectSingleNode("/REPORT/PRODUCT/PRODUCTITEMID").InnerText, out int nProdItemID))
                return nProdItemID;

            return 0;
        }

        /// <summary>
        /// Get Plugin information from the report
        /// </summary>
        /// <param name="strPluginCode">string representing plugin code</param>
        /// <param name="strConfigCode">string representint plugin config code</param>
        /// <returns>int value representing plugin Id from the plugin repository</returns>
        private int TryGetAssociatedPlugin(out string strPluginCode, out string strConfigCode)
        {
            // Both codes start empty and stay empty on every 0 result. /REPORT/PLUGIN/PLUGINID
            // must exist, or reading its Attributes throws.
            strPluginCode = strConfigCode = string.Empty;

            if (m_oXmlDocument.SelectSingleNode("/REPORT/PLUGIN/PLUGINID").Attributes["REPOSITORYID"] != null)
            {
                XmlNode xPluginNode = m_oXmlDocument.SelectSingleNode("/REPORT/PLUGIN/PLUGINID");

                // A REPOSITORYID that does not parse as an int returns 0 without reading the
                // codes.
                if (int.TryParse(xPluginNode.Attributes["REPOSITORYID"].Value, out int nPluginID))
                {
                    if (xPluginNode.Attributes["PLUGINCODE"] != null)
                        strPluginCode = xPluginNode.Attributes["PLUGINCODE"].Value;

                    if (xPluginNode.Attributes["PLUGINCONFIGCODE"] != null)
                        strConfigCode = xPluginNode.Attributes["PLUGINCONFIGCODE"].Value;

                    return nPluginID;
                }
                else
                    return 0;
            }

            return 0;
        }

        public string TryGetAssociatedPluginCode()
        {
            // The PLUGINID element must exist; a missing PROCESSORTASKCODE attribute gives an
            // empty string.
            if (m_oXmlDocument.SelectSingleNode("/REPORT/PLUGIN/PLUGINID").Attributes["PROCESSORTASKCODE"] != null)
                return m_oXmlDocument.SelectSingleNode("/REPORT/PLUGIN/PLUGINID").Attributes["PROCESSORTASKCODE"].Value;

            else return string.Empty;
        }

        /// <summary>
        /// Gets Plugin SourceId needed to add it to the Plugin Tasks
        /// </summary>
        public int TryGetPluginSourceIDfromReport()
        {
            //Try get sourceId
            if (int.TryParse(m_oXmlDocument.SelectSingleNode("/REPORT/PLUGIN/PLUGINID/SOURCEID").InnerText, out int nSourceId))
                return nSourceId;

            else return 0;
        }

        public string GetAttachment(AttachmentType attachmentType)
        {
            // Only MismoXml is resolved; Pdf and Review return null. The result is also null when
            // there is no MISMOXML attachment or its file name resolves outside WorkingDirectory.
            switch (attachmentType)
            {
                case AttachmentType.MismoXml:
                    {
                        // The MismoXml case reads the MISMOXML attachment path.
                        XmlNode attachment = XMLDocument.SelectSingleNode(MismoXmlPath);

                        // Resolved against WorkingDirectory, the .temp parent of the extraction
                        // folder, rather than against the extraction folder itself. A null
                        // WorkingDirectory makes Path.Combine throw ArgumentNullException.
                        return attachment != null ? CombineWithinDirectory(WorkingDirectory, attachment.InnerText) : null;
                    }
                default: return null;
            }
        }

        /// <summary>
        /// Both paths are made absolute, and the combined one must start with the base plus a
        /// trailing separator, ignoring case. The separator stops a base of C:\work from accepting
        /// C:\workdir\a.xml, and "..\x.xml" resolves above the base and gives null. On success the
        /// combined path is returned without normalizing it.
        /// </summary>
        private static string CombineWithinDirectory(string baseDirectory, string relativePath)
        {
            string combined = Path.Combine(baseDirectory, relativePath);
            string basePath = Path.GetFullPath(baseDirectory);
            string fullPath = Path.GetFullPath(combined);
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;

            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? combined : null;
        }
        #endregion

        #endregion  // TotalXmlDataMethods
    }
}
