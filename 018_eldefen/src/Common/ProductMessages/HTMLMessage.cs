/*
 * Holds an HTML product message: a page URL, a window size and a close-button flag, all fixed at
 * construction. MessageText, MessageHeight and MessageWidth report the URL and the parsed size, so
 * callers that only see Message still get the page and its window.
 */
using System;
using System.Drawing;

namespace eldefen.Common.ProductMessages
{
	public class HTMLMessage : Message
	{
		private readonly String mszURL;
		private readonly Size moWindowSize;
		private readonly Boolean mbCloseButton;

		internal HTMLMessage(int MessageID, Type Type, bool DisplayOnce, bool PreventLoad, String URL, String WindowSize, Boolean CloseButton)
			: base(MessageID, Type, DisplayOnce, PreventLoad)
		{
			this.mszURL = URL;
			this.moWindowSize = this.ParseWindowSize(WindowSize);
			this.mbCloseButton = CloseButton;
		}

		public Boolean ShowCloseButton
		{
			get{return this.mbCloseButton;}
		}

		public string URL
		{
			get{return this.mszURL;}
		}

		public Size WindowSize
		{
			get{return this.moWindowSize;}
		}

		public override string MessageText
		{
			get{return this.mszURL;}
		}

		public override int MessageHeight
		{
			get{return this.moWindowSize.Height;}
		}

		public override int MessageWidth
		{
			get{return this.moWindowSize.Width;}
		}

		/// <summary>
		/// The string is split on 'x', and both of the first two parts must parse as integers.
		/// "800x600" gives 800 by 600, and "800x600x2" ignores the third part. Null, "800" or
		/// "widex600" fall back to 700 by 500.
		/// </summary>
		private Size ParseWindowSize(String szWindowSize)
		{
			String[] aSize = (szWindowSize == null ? new String[0] : szWindowSize.Split('x'));
			int nWidth;
			int nHeight;

			if(aSize.Length > 1 && int.TryParse(aSize[0], out nWidth) && int.TryParse(aSize[1], out nHeight))
				return new Size(nWidth, nHeight);
			else
				return new Size(700, 500);
		}

	}
}
