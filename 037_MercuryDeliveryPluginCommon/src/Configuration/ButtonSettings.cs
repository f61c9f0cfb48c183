/*
 * Groups the back, next and cancel page buttons as three settable properties.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System.Xml.Serialization;
	using System.ComponentModel;


	/// <summary>
	/// ExpandableObjectConverter lets a property grid expand these settings to edit each page
	/// button inline.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ButtonSettings
	{
		[ Category( "Button Settings" ) ]
		public PageButton BackButton
		{
			get;
			set;
		}

		[Category("Button Settings")]
		public PageButton NextButton
		{
			get;
			set;
		}

		[Category("Button Settings")]
		public PageButton CancelButton
		{
			get;
			set;
		}
	}
}
