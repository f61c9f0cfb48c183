/*
 * Holds a text product message whose text, decrypted by Messages before construction, serves as
 * both Text and MessageText, keeping the base size of zero.
 */
using System;

namespace eldefen.Common.ProductMessages
{
	public class TextMessage : Message
	{
		private readonly String mszText;

		internal TextMessage(int MessageID, Type Type, bool DisplayOnce, bool PreventLoad, String Text)
			: base(MessageID, Type, DisplayOnce, PreventLoad)
		{
			this.mszText = Text;
		}

		public String Text
		{
			get{return this.mszText;}
		}

		public override string MessageText
		{
			get{return this.mszText;}
		}

	}
}
