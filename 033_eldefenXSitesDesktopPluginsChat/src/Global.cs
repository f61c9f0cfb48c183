using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.UI
{
    /// <summary>
    /// The desktop's shared icon list as the chat controls read it: images 4 to 7 are the online
    /// states Available, Away, Busy and Offline (ctlColleague.SetStatusImage), drawn here as
    /// coloured dots; 0 to 3 are blank.
    /// </summary>
    internal static class Global
    {
        private static ImageList s_oIconImages;

        public static ImageList IconImages
        {
            get
            {
                if (s_oIconImages == null)
                {
                    ImageList list = new ImageList();
                    list.ImageSize = new Size(16, 16);
                    Color[] colors = { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.LimeGreen, Color.Gold, Color.Red, Color.Gray };
                    foreach (Color c in colors)
                    {
                        Bitmap bmp = new Bitmap(16, 16);
                        using (Graphics g = Graphics.FromImage(bmp))
                        using (Brush b = new SolidBrush(c))
                            g.FillEllipse(b, 3, 3, 10, 10);
                        list.Images.Add(bmp);
                    }
                    s_oIconImages = list;
                }
                return s_oIconImages;
            }
        }

        /// <summary>The text between the first [ and the following ] ("Home [index.html]" gives index.html), or the whole text.</summary>
        public static string GetSquareBracketText(string strText)
        {
            int nStart = strText.IndexOf('[');
            int nEnd = nStart < 0 ? -1 : strText.IndexOf(']', nStart);
            return nEnd < 0 ? strText : strText.Substring(nStart + 1, nEnd - nStart - 1);
        }

        /// <summary>The icon of an online state (Online as Available, Blocked as Offline).</summary>
        public static int StateImageIndex(eldefen.XSitesDesktop.Plugins.Chat.ctlState.OnlineState oState)
        {
            switch (oState)
            {
                case eldefen.XSitesDesktop.Plugins.Chat.ctlState.OnlineState.Away: return 5;
                case eldefen.XSitesDesktop.Plugins.Chat.ctlState.OnlineState.Busy: return 6;
                case eldefen.XSitesDesktop.Plugins.Chat.ctlState.OnlineState.Offline:
                case eldefen.XSitesDesktop.Plugins.Chat.ctlState.OnlineState.Blocked: return 7;
                default: return 4;
            }
        }
    }
}
