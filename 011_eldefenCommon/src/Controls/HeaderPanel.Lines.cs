using System.Drawing;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// The header's caption under the name the contact forms use, its indent, and the colours of
	/// the lines along the header's bottom and right edges.
	/// </summary>
	public partial class HeaderPanel
	{
		private int mnHeaderTextIndent;
		private Color mclrBottomLine = Color.Empty;
		private Color mclrRightLine = Color.Empty;

		public string HeaderText
		{
			get { return Text; }
			set { Text = value; }
		}

		public int HeaderTextIndent
		{
			get { return mnHeaderTextIndent; }
			set { mnHeaderTextIndent = value; Invalidate(); }
		}

		public Color BottomLineColor
		{
			get { return mclrBottomLine; }
			set { mclrBottomLine = value; Invalidate(); }
		}

		public Color RightLineColor
		{
			get { return mclrRightLine; }
			set { mclrRightLine = value; Invalidate(); }
		}
	}
}
