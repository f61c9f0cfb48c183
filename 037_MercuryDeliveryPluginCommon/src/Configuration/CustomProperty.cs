/*
 * Names a value with a string; both serialize as XML attributes of a Property element, and Value
 * opens a multiline text editor in a property grid.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    [XmlType( "Property" )]
    public class CustomProperty
    {
        [XmlAttribute]
        [Category( "Custom Property" )]
        public string Name { get; set; }
        [XmlAttribute]
        [Category( "Custom Property" )]
        [Editor( typeof( System.ComponentModel.Design.MultilineStringEditor ), typeof( UITypeEditor ) )]
        public string Value { get; set; }
    }
}
