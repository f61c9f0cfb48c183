/*
 * Stores a form Name in a plain backing field, in a partial class.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System.Xml.Serialization;

	public partial class MismoForm
	{
		private string m_name;

		public string Name { get { return this.m_name; } set { this.m_name = value; } }
	}
}
