/*
 * Defines the XML shape of a posted transaction for XmlSerializer. The shape is a POSTTRANSACTION
 * root with identifying attributes, a VALUES list of VALUE elements, and the full source XML in a
 * SOURCEXML element. Each VALUE holds its data as element text and its field metadata as
 * attributes, and the collection adds lookup by field name.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Linq;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    [XmlRoot("POSTTRANSACTION")]
    public class PostTransaction
    {
        private string _product_item_id;
        private string _process_guid;

        private PostTransactionValueCollection _values;

        /// <summary>
        /// External ID code for the DLL
        /// </summary>
        [XmlAttribute]
        public string PluginCode { get; set; }

        /// <summary>
        /// Plugin type ("MISMO1" / "foxpro")
        /// </summary>
        [XmlAttribute]
        public string ConfigCode { get; set; }

        /// <summary>
        /// GUID to track this delivery from end-to-end
        /// </summary>
        [XmlAttribute]
        public string PluginID { get; set; }

        /// <summary>
        /// Mercury-generated id
        /// </summary>
        [XmlAttribute()]
        public string ProductItemID
        {
            get { return _product_item_id; }
            set { _product_item_id = value; }
        }

        /// <summary>
        /// Mercury-generated guid
        /// </summary>
        [XmlAttribute()]
        public string ProcessGUID
        {
            get { return _process_guid; }
            set { _process_guid = value; }
        }

        /// <summary>
        /// Serializes as a VALUES element that wraps one VALUE element per item, each with its
        /// attributes and text.
        /// </summary>
        [XmlArrayItem("VALUE")]
        [XmlArray("VALUES")]
        public PostTransactionValueCollection Values
        {
            get { return _values; }
            set { _values = value; }
        }


        /// <summary>
        /// Complete XML
        /// </summary>
        [XmlElement("SOURCEXML")]
        public string SourceXml { get; set; }
    }

    [XmlType("VALUE")]
    public class PostTransactionValue
    {
        string _strValue;
        string _strField;
        string _strType;
        string _strLength;
        string _strWtFieldName;

        /// <summary>
        /// Held as the VALUE element's text rather than as an attribute.
        /// </summary>
        [XmlText]
        public string Value
        {
            get { return _strValue; }
            set { _strValue = value; }
        }

        [XmlAttribute]
        public string Field
        {
            get { return _strField; }
            set { _strField = value; }
        }

        [XmlAttribute]
        public string DataType
        {
            get { return _strType; }
            set { _strType = value; }
        }

        [XmlAttribute]
        public string Length
        {
            // Length is kept as text and is never parsed or enforced here.
            get { return _strLength; }
            set { _strLength = value; }
        }

        [XmlAttribute]
        public string WTFieldName
        {
            get { return _strWtFieldName; }
            set { _strWtFieldName = value; }
        }
    }

    [XmlType("VALUES")]
    public class PostTransactionValueCollection : List<PostTransactionValue>
    {
        /// <summary>
        /// Returns the first item whose Field equals strField under an exact, case-sensitive
        /// comparison, or null when none matches, so any later duplicates are not reachable this
        /// way. Example: for fields A, B, A, this["A"] returns the first A.
        /// </summary>
        public PostTransactionValue this[string strField]
        {
            get
            {
                PostTransactionValue ptv;

                ptv = Find(i =>
                {
                    return i.Field == strField;
                });

                return ptv;
            }
        }
    }
}
