using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    /// <summary>
    /// The rest of TotalXmlData: where the report XML keeps its parts, the shared instance, and the
    /// field text conversions.
    /// </summary>
    public partial class TotalXmlData
    {
        internal const string PhotoXPath      = "/REPORT/FORMS/FORM/" + TotalXmlForm.PhotoXPath;
        internal const string PropertyXPath   = "/REPORT/PROPERTIES/PROPERTY";
        internal const string AttachmentXPath = "/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT";
        internal const string WorkfileXPath   = "/REPORT/ADDENDA/ATTACHMENTS/WORKFILE";
        internal const string SignatureXPath  = "/REPORT/ADDENDA/ESIGNATURES/ESIGNATURE";

        /// <summary>
        /// The report opened last; nodes added to it are created in its own namespace.
        /// </summary>
        public static TotalXmlData Instance { get; private set; }

        private string ReportNamespace => m_oXmlDocument.DocumentElement.NamespaceURI;

        /// <summary>
        /// Every field of every form, in form order.
        /// </summary>
        public FieldList Fields
        {
            get
            {
                FieldList fields = new FieldList();
                Forms.ForEach(f => fields.AddRange(f.Fields));
                return fields;
            }
        }

        /// <summary>
        /// Stored field text to its value: line ends become the platform's, and the value is upper
        /// case unless bPassCase keeps it as stored.
        /// </summary>
        private static string ParseField(string strText, bool bPassCase)
        {
            string strValue = (strText ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            return bPassCase ? strValue : strValue.ToUpperInvariant();
        }

        /// <summary>
        /// A value to stored field text: line ends are kept as single line feeds, as XML reads them.
        /// </summary>
        private static string UnparseField(string strValue)
        {
            return (strValue ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
        }

        public partial class FieldList
        {
            private IEqualityComparer<FieldData> m_comparer;

            /// <summary>
            /// A list whose GetOrCreateItem finds items through the given comparer.
            /// </summary>
            public static FieldList GetInstance(IEqualityComparer<FieldData> comparer)
            {
                return new FieldList { m_comparer = comparer };
            }

            /// <summary>
            /// The item already held that equals fieldData, or fieldData itself once added.
            /// </summary>
            public FieldData GetOrCreateItem(FieldData fieldData)
            {
                FieldData found = Find(fd => m_comparer != null ? m_comparer.Equals(fd, fieldData) : fd.Equals(fieldData));
                if (found != null)
                    return found;

                Add(fieldData);
                return fieldData;
            }
        }

        public partial class PhotoList
        {
            /// <summary>
            /// The photo already held (the same instance), or photoData itself once added.
            /// </summary>
            public PhotoData GetOrCreateItem(PhotoData photoData)
            {
                if (!Contains(photoData))
                    Add(photoData);
                return photoData;
            }
        }

        public partial class FieldData
        {
            /// <summary>
            /// A field of its own, not yet in a report.
            /// </summary>
            public FieldData(string strName, string strValue)
                : this((XmlNode)new TotalXmlField(strName, strValue))
            {
            }

            public string Value
            {
                get { return Text; }
                set { Text = value; }
            }

            public XmlNode ToXmlNode()
            {
                return ToXmlNode(new XmlDocument());
            }

            /// <summary>
            /// The field in the Field name/value form of TotalXmlField, created in xmlDocument.
            /// </summary>
            public XmlNode ToXmlNode(XmlDocument xmlDocument)
            {
                return xmlDocument.ImportNode(new TotalXmlField(Name, Value).ToXmlNode(), true);
            }
        }

        public partial class PhotoData
        {
            /// <summary>
            /// A photo of its own, not yet in a report; the description is kept as its name.
            /// </summary>
            public PhotoData(int nNum, string strDescription, string strFileName)
                : this((XmlNode)new TotalXmlPhoto(nNum, strDescription, strFileName))
            {
                m_num = nNum;
                m_name = strDescription;
            }

            /// <summary>
            /// The photo in the Photo/PhotoPage form of TotalXmlPhoto, created in xmlDocument; null
            /// when it has neither a description nor a file name.
            /// </summary>
            public XmlNode ToXmlNode(XmlDocument xmlDocument)
            {
                XmlNode node = new TotalXmlPhoto(Num, Name, FileName).ToXmlNode();
                return node == null ? null : xmlDocument.ImportNode(node, true);
            }
        }
    }
}
