/*
 * Holds a list of CustomProperty entries under the XML type name Properties, edited in a property
 * grid through the 350 by 350 SizableCollectionEditor dialog.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using Mercury.DeliveryPlugin.Common.Design;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    [XmlType( "Properties" )]
    [Editor( typeof( SizableCollectionEditor ), typeof( UITypeEditor ) )]
    public class CustomPropertyCollection : List<CustomProperty>
    {
    }
}
