/*
 * Maps an AILENDERLIST document with a Visible attribute and a LENDERS wrapper that holds one
 * LENDER element per lender.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    [XmlRoot("LENDER")]
    public class AILender
    {
        /// <summary>
        /// Each lender property is an XML attribute named after the property, for example ListIndex
        /// or ReviewEmail on the LENDER element.
        /// </summary>
        [XmlAttribute]
        public int ListIndex { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public int ScriptId { get; set; }
        [XmlAttribute]
        public string ReviewEmail { get; set; }

        public override string ToString()
        {
            return null;
        }
    }

    [XmlRoot("AILENDERLIST")]
    public class AILenderList
    {
        [XmlAttribute]
        public bool Visible { get; set; }

        /// <summary>
        /// Inside the list, XmlArrayItem gives the element name, so AILender's own XmlRoot matters
        /// only when a lender is serialized on its own.
        /// </summary>
        [XmlArray("LENDERS")]
        [XmlArrayItem("LENDER")]
        public List<AILender> Lenders { get; set; }
    }
}
