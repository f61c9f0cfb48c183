/*
 * Holds a delivery error's message and number; when the one-argument constructor is used, the
 * number stays at 0.
 */
namespace Mercury.DeliveryPlugin.Common
{
	public class DeliveryErrorDetails
	{
		private int m_nErrorNumber;
		private string m_strErrorMessage;

		public int ErrorNumber
		{
			get { return m_nErrorNumber; }
			set { m_nErrorNumber = value; }
		}

		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
			set { m_strErrorMessage = value; }
		}


		public DeliveryErrorDetails( string strErrorMessage )
		{
			m_strErrorMessage = strErrorMessage;
		}

		/// <summary>
		/// Sets the number after the chained constructor has stored the message.
		/// </summary>
		public DeliveryErrorDetails( string strErrorMessage, int nErrorNumber )
			: this( strErrorMessage )
		{
			ErrorNumber = nErrorNumber;
		}
	}
}
