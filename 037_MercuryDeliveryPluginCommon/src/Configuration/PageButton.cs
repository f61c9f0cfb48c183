/*
 * Holds a page button's caption, visibility and enabled state as XML attributes;
 * ExpandableObjectConverter lets a property grid expand it into its fields.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    [TypeConverter( typeof(ExpandableObjectConverter) )]
    public partial class PageButton
    {
        [Category( "Button Settings" )]
        [XmlAttribute]
        public string Text { get; set; }
        /// <summary>
        /// Visible and Enabled stay false when their attribute is absent.
        /// </summary>
        [XmlAttribute]
        [Category( "Button Settings" )]
        public bool Visible { get; set; }
        [XmlAttribute]
        [Category( "Button Settings" )]
        public bool Enabled { get; set; }
    }
}
