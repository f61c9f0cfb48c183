/*
 * List of MismoForm items that carries two attributes.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Xml.Serialization;

	using Mercury.DeliveryPlugin.Common.Design;

	/// <summary>
	/// XmlType names the collection MismoForms in XML, and SizableCollectionEditor edits it in the
	/// property grid.
	/// </summary>
	[XmlType("MismoForms"), Editor(typeof(SizableCollectionEditor), typeof(UITypeEditor))]
	public class MismoFormCollection : List<MismoForm>
	{
	}
}
