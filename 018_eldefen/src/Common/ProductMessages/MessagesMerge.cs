using System.Collections.Generic;
using System.Data;

namespace eldefen.Common.ProductMessages
{
	/// <summary>
	/// The rest of Messages: merging a poll's messages into a display dictionary.
	/// </summary>
	public partial class Messages
	{
		/// <summary>
		/// Returns the messages of oExisting (none when null) with oNew added; a message ID in both
		/// takes the new copy.
		/// </summary>
		private Dictionary<int, Message> MergeMessages(Dictionary<int, Message> oNew, Dictionary<int, Message> oExisting)
		{
			Dictionary<int, Message> oMerged = (oExisting == null ? new Dictionary<int, Message>() : new Dictionary<int, Message>(oExisting));

			foreach (KeyValuePair<int, Message> oPair in oNew)
				oMerged[oPair.Key] = oPair.Value;

			return oMerged;
		}

		private Message SetTitle(Message oMessage, DataRow dr)
		{
			oMessage.MessageTitle = dr["MessageTitle"].ToString();
			return oMessage;
		}
	}
}
