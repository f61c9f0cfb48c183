/*
 * Turns the HTML in Text into a LinkLabel's plain text and link ranges. ShowHtml walks the tag
 * matches, decodes the text between them and records where each anchor starts and ends in the
 * decoded output. The label is docked to the panel's top, and SizeLabel sets its height to fit the
 * wrapped text. SizeLabel runs again after text, resize and font changes. Link clicks are passed
 * on as the panel's LinkClicked.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Scrollable label that shows simple HTML text: &lt;br&gt; and &lt;p&gt; break lines, &lt;a href&gt;
    /// becomes a link (its href is the LinkData of LinkClicked), other tags are dropped and
    /// entities decoded.
    /// </summary>
    public class alaHtmlLabel : Panel
    {
        /// <summary>
        /// Group 1 is the slash of a closing tag, group 2 the tag name and group 3 the rest up to
        /// '&gt;'. A '&lt;' not followed by a word stays as text.
        /// </summary>
        private static readonly Regex s_oTag = new Regex(@"<(/?)(\w+)([^>]*)>", RegexOptions.Compiled);
        /// <summary>
        /// The value may be double-quoted, single-quoted or bare. Only one alternative matches and
        /// unmatched groups give empty strings, so joining all three yields the value: href='a.htm'
        /// gives a.htm.
        /// </summary>
        private static readonly Regex s_oHref = new Regex(@"href\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private readonly LinkLabel m_oLabel;
        private string m_strHtml = string.Empty;

        public event LinkLabelLinkClickedEventHandler LinkClicked;

        public alaHtmlLabel()
        {
            m_oLabel = new LinkLabel();
            m_oLabel.AutoSize = false;
            m_oLabel.Dock = DockStyle.Top;
            m_oLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.label_LinkClicked);
            this.Controls.Add(m_oLabel);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            // Returns the markup as set; PlainText gives the text as shown.
            get { return m_strHtml; }
            set
            {
                // A null value is stored as empty, so ShowHtml and the getter never see null.
                m_strHtml = value ?? string.Empty;
                this.ShowHtml();
            }
        }

        /// <summary>
        /// The text as shown, without markup.
        /// </summary>
        public string PlainText
        {
            get { return m_oLabel.Text; }
        }

        internal LinkLabel.LinkCollection Links
        {
            get { return m_oLabel.Links; }
        }

        private void ShowHtml()
        {
            StringBuilder text = new StringBuilder();
            m_oLabel.Links.Clear();

            // -1 means no anchor is open: a closing a tag while -1 is ignored, and an anchor never
            // closed makes no link.
            int linkStart = -1;
            string href = null;
            int pos = 0;
            System.Collections.Generic.List<LinkLabel.Link> links = new System.Collections.Generic.List<LinkLabel.Link>();

            foreach (Match tag in s_oTag.Matches(m_strHtml))
            {
                // Each segment is decoded before it is appended, so text.Length counts shown
                // characters and link offsets stay right. For example, "&amp; <a href=x>go</a>"
                // yields "& go" with a link at 2, length 2.
                text.Append(WebUtility.HtmlDecode(m_strHtml.Substring(pos, tag.Index - pos)));
                pos = tag.Index + tag.Length;

                bool closing = tag.Groups[1].Value == "/";
                string name = tag.Groups[2].Value.ToLowerInvariant();

                // <br>, <br/> (name br) and a closing </p> each end a line; an opening <p> adds
                // nothing.
                if (name == "br" || (name == "p" && closing))
                {
                    text.Append(Environment.NewLine);
                }
                else if (name == "a" && !closing)
                {
                    Match m = s_oHref.Match(tag.Groups[3].Value);
                    href = m.Success ? m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value : null;
                    // A second opening anchor before a close restarts the range with the new href.
                    linkStart = text.Length;
                }
                else if (name == "a" && closing && linkStart >= 0)
                {
                    LinkLabel.Link link = new LinkLabel.Link(linkStart, text.Length - linkStart, href);
                    links.Add(link);
                    linkStart = -1;
                }
            }
            // Appends the text after the last tag, or all of it when there are no tags.
            text.Append(WebUtility.HtmlDecode(m_strHtml.Substring(pos)));

            // Links are added only once the label holds the final text, so each range refers to
            // the text it marks.
            m_oLabel.Text = text.ToString();
            m_oLabel.Links.Clear();
            foreach (LinkLabel.Link link in links)
                m_oLabel.Links.Add(link);

            this.SizeLabel();
        }

        private void SizeLabel()
        {
            // The width is at least 1, so a zero-width panel still measures. The height is the
            // larger of the panel's height and the wrapped text height plus 4, so long text makes
            // the label taller than the panel.
            int width = Math.Max(1, this.ClientSize.Width);
            m_oLabel.Height = Math.Max(this.ClientSize.Height,
                TextRenderer.MeasureText(m_oLabel.Text, m_oLabel.Font, new System.Drawing.Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height + 4);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Guards against a resize raised before the constructor has created the label.
            if (m_oLabel != null)
                this.SizeLabel();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The label has no font of its own and takes the panel's, so the text is measured
            // again.
            this.SizeLabel();
        }

        private void label_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards the label's own arguments, so e.Link.LinkData holds the anchor's href.
            this.OnLinkClicked(e);
        }

        protected virtual void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            if (this.LinkClicked != null)
                this.LinkClicked(this, e);
        }
    }
}
