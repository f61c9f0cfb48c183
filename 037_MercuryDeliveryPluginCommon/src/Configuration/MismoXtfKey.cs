/*
 * Holds a Key string and an EmbedPdfInMismo flag as plain properties over private fields;
 * MismoXtfKeyCollection lists these items.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System.Xml.Serialization;

	public partial class MismoXtfKey
	{
		private string m_key;

		private bool m_embedPdfInMismo;

		public string Key
		{
			get
			{
				return this.m_key;
			}

			set
			{
				this.m_key = value;
			}
		}

		public bool EmbedPdfInMismo
		{
			get
			{
				return this.m_embedPdfInMismo;
			}

			set
			{
				this.m_embedPdfInMismo = value;
			}
		}
	}
}
