using System;

namespace eldefen.Core.Library
{
	/// <summary>
	/// Decrypts the MessageTextENC column of a text product message. The cipher key the service
	/// encrypts with is not in the source tree, so a text message cannot be read: Decrypt throws
	/// and the poll reports it through MessageError (HTML messages are not encrypted).
	/// </summary>
	internal static class Encryption
	{
		internal static string Decrypt(string szText)
		{
			throw new NotSupportedException("The product message text key is not available; the encrypted message text cannot be read.");
		}
	}
}
