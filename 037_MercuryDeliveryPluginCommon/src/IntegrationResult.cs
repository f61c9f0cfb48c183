/*
 * The outcome of an integration: a success flag, an error message, the main XML and any extra
 * keyed XML pieces. It serializes to a stream with XmlSerializer and can be built from an
 * exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace Mercury.DeliveryPlugin.Common
{
	public class IntegrationResult
	{
		private bool m_bSuccessful;
		private string m_strErrorMessage;
		private string m_strXml;
		private IntegrationXmlData[] m_additionalXml;


		public bool Successful
		{
			get { return m_bSuccessful; }
			set { m_bSuccessful = value; }
		}

		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
			set { m_strErrorMessage = value; }
		}

		public string Xml
		{
			get { return m_strXml; }
			set { m_strXml = value; }
		}

		public IntegrationXmlData[] AdditionalXml
		{
			get { return m_additionalXml; }
			set { m_additionalXml = value; }
		}


		/// <summary>
		/// Writes this object to the stream as XML; the stream stays open.
		/// </summary>
		public void ToStream( Stream stream )
		{
			XmlSerializer serializer = new XmlSerializer( typeof( IntegrationResult ) );
			serializer.Serialize( stream, this );
		}

		/// <summary>
		/// Gives a failed result with the exception's message. The stack trace goes into the Xml
		/// field, which may be null.
		/// </summary>
		public static IntegrationResult FromException( Exception ex )
		{
			return new IntegrationResult
			{
				Successful = false,
				ErrorMessage = ex.Message,
				Xml = ex.StackTrace
			};
		}
	}
}
