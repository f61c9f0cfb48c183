/*
 * A HeaderPanel variant that draws warning text in the client area, with help text beneath it, and
 * hosts a checkbox whose clicks go to an assignable handler. OnPaint lays out both texts and
 * records the warning area. WndProc then uses that area as a link: it sets a system cursor on
 * mouse moves over it and starts the help URL on left-button release. It also declares a shell
 * association query that returns the executable registered for an extension.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics; 
using System.Drawing;
using static eldefen.Common.Controls.GlassDraw;
using eldefen.Common;
using eldefen.Common.Controls;

namespace eldefen.Common.Controls
{
	/// <summary>
    /// Summary description for MsgHeaderPanel.
    /// </summary>
    public class MsgHeaderPanel : HeaderPanel 
    {
        #region Messages Enums

        // ASSOC stuff.
        public enum AssocF
        {
            /// <summary>
            /// Flag values for AssocQueryString. Init_ByExeName and Open_ByExeName share 0x2 and
            /// therefore compare equal.
            /// </summary>
            Init_NoRemapCLSID   = 0x00000001,
            Init_ByExeName      = 0x00000002,
            Open_ByExeName      = 0x00000002,
            Init_DefaultToStar  = 0x00000004,
            Init_DefaultToFolder = 0x00000008,
            NoUserSettings       = 0x00000010,
            NoTruncate           = 0x00000020,
            Verify               = 0x00000040,
            RemapRunDll          = 0x00000080,
            NoFixUps             = 0x00000100,
            IgnoreBaseClass      = 0x00000200
        }
        public enum AssocStr
        {
            /// <summary>
            /// Command starts at 1 and later members count up by one, so Executable is 2.
            /// </summary>
            Command               = 1,
            Executable,
            FriendlyDocName,
            FriendlyAppName,
            NoOpen,
            ShellNewValue,
            DDECommand,
            DDEIfExec,
            DDEApplication,
            DDETopic
        }

        /// <summary>
        /// Shell association lookup. Its uint result is an HRESULT where 0 means success, and
        /// pcchOut passes in the buffer size in characters.
        /// </summary>
        [DllImport("Shlwapi.dll", SetLastError=true, CharSet=CharSet.Auto)]
        private static extern uint AssocQueryString(
            AssocF flags,
            AssocStr str,
            string pszAssoc,
            string pszExtra,
            [Out] System.Text.StringBuilder pszOut,
            [In, Out] ref uint pcchOut
            );

        #endregion

        #region Private Members
        private const int HEIGHT_PADDING = 65;
        /// <summary>
        /// Horizontal margin on each side in OnPaint, also added to the measured warning height.
        /// </summary>
        private int PADDING = 4;

        /// <summary>
        /// Drawn first in OnPaint with m_WarningFont, wrapped to the client width less 2 * PADDING.
        /// </summary>
        private string m_strWarningText;
        /// <summary>
        /// Drawn below the warning text with the control's Font.
        /// </summary>
        private string m_strHelpText;
        /// <summary>
        /// Started through Process.Start on a left-button release over the warning area, when not
        /// null or empty.
        /// </summary>
        private string m_strHelpUrl;
        private const string URL_OPEN = "url";		// what to look for when parsing help text
        private const string URL_CLOSE = "/url";
        private const string URL_EQUAL = "=";

        private Font m_WarningFont;
        /// <summary>
        /// Designer-created checkbox; its clicks are routed to DoNotShowThisAgainHandler.
        /// </summary>
        public System.Windows.Forms.CheckBox chkDoNotShowAgain;
        private string m_strBrowserPath;
        private string m_strBrowserWindowCaption;

        private Font m_HyperLinkFont;
        private Font m_LinkLabelFont;
        /// <summary>
        /// Warning-text area computed by OnPaint and hit-tested in WndProc. It is empty until the
        /// first paint, so no cursor change or link start happens before then.
        /// </summary>
        private Rectangle m_rcHyperLink;
        private char[] m_split;

        private System.ComponentModel.IContainer components;

        #endregion

        public MsgHeaderPanel()
        {

			this.InitializeComponent();
			
            // Wires the checkbox after InitializeComponent has created it.
            CommonConstruct();
		}

        #region Class Specific Methods
        private void CommonConstruct()
        {
            this.chkDoNotShowAgain.Click += new System.EventHandler(this.chkDoNotShowAgain_Click);
        }

       
        #endregion

        #region public Action<object, EventArgs> DoNotShowThisAgainHandler

        /// <summary>
        /// Starts null; the property setter never stores null and replaces it with an empty
        /// delegate.
        /// </summary>
        private Action<object, EventArgs> m_DoNotShowThisAgainHandler;

        public Action<object, EventArgs> DoNotShowThisAgainHandler
        {
            get
            {
                return m_DoNotShowThisAgainHandler;
            }
            set 
            {
                m_DoNotShowThisAgainHandler = value ?? delegate { };
            }
        }

        private void chkDoNotShowAgain_Click(object sender, EventArgs e)
        {
            // The null check covers the time before the property is first set.
            if(DoNotShowThisAgainHandler != null)
                DoNotShowThisAgainHandler(sender, e);
        }
        #endregion
        #region private string GetAppAssociatedWithExtension(string strExtension)

        /// <summary>
        /// Asks the shell for the executable associated with strExtension, using a 2048-character
        /// buffer, and returns it. Any nonzero result throws Win32Exception with the last Win32
        /// error.
        /// </summary>
        private string GetAppAssociatedWithExtension(string strExtension)
        {
            System.Text.StringBuilder sbReturn = new System.Text.StringBuilder(2048);
            // Passed in as the buffer capacity in characters; the call may rewrite it.
            uint nLength = (uint) sbReturn.Capacity;

            if(AssocQueryString(AssocF.Verify, AssocStr.Executable, strExtension, null, sbReturn, ref nLength) == 0)
            {
                return sbReturn.ToString();
            }

            throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to load Associated app from registry. Either the extension is bad or you do not have the right permissions.");
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// These setters only store the value; none triggers a repaint, so new text shows on the
        /// next paint.
        /// </summary>
        public string HelpText
        {
            set
            {
                this.m_strHelpText = value;
            }
            get
            {
                return this.m_strHelpText;
            }
        }
        public string WarningText
        {
            set
            {
                this.m_strWarningText = value;
            }
            get
            {
                return this.m_strWarningText;
            }
        }
        public Font WarningFont
        {
            set
            {
                this.m_WarningFont = value;
            }
            get
            {
                return this.m_WarningFont;
            }
        }
        public Font HyperLinkFont
        {
            set
            {
                this.m_HyperLinkFont = value;
            }
            get
            {
                return this.m_HyperLinkFont;
            }
        }
        public string BrowserPath
        {
            set
            {
                this.m_strBrowserPath = value;
            }
            get
            {
                return this.m_strBrowserPath;
            }
        }      
        #endregion
        #region Override Functions
        /// <summary>
        /// Lays out the warning block, then the help text. For example, width 380 gives cx = 372; a
        /// warning that measures 30 high makes rc 34 high and the link area (left+2, top-1, 380,
        /// 33). The help text then starts 30 + 7 + 2 = 39 below the top, one pixel right, in a
        /// rectangle of the same 34-pixel height.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e); // do the back color
 
            Rectangle rc = this.ClientRectangle;
            int cx = rc.Width - (2 * PADDING); /* Padding is 4 */
    
            /* WARNING Messages which requires size setting */
            SizeF size = e.Graphics.MeasureString(this.m_strWarningText, this.m_WarningFont, cx);
            rc.Height = (int) size.Height + PADDING; /* height without helptext. Taking padding into consideration */           
            e.Graphics.DrawString(this.m_strWarningText, this.m_WarningFont, new SolidBrush( Color.FromArgb(255,22,22,22)), rc);
            
            /* For the next Painting task and for WndProc */
            this.m_rcHyperLink = new Rectangle(rc.Left + 2, rc.Top - 1, rc.Width, rc.Height - 1);

            /* will be used for drawing help text */            
            rc.Offset(1, (int) size.Height + 7);

            this.m_split = new char[1]{' '};

            // Put some space between text and bottom of header
            rc.Offset(0, 2);

            e.Graphics.DrawString(this.m_strHelpText, this.Font, 
                new SolidBrush(Color.FromArgb(255,22, 22, 22)), rc);
        }

        /// <summary>
        /// Mouse-move and left-button-up are handled here without base.WndProc. Everything else
        /// goes to HeaderPanel.WndProc, which still forwards left-button-down to the parent form.
        /// </summary>
        protected override void WndProc(ref Message m) 
        {
			switch(m.Msg)
            {
				case (int)Win32.Message.WM_MOUSEMOVE:
                    {
                        Point pt = new Point(Win32.User.LPARAMToPoint(m.LParam));
                        // Over the warning area, a system cursor picked by numeric id is set and
                        // the result is 1; elsewhere the result is 0 and the cursor is left alone.
                        if(m_rcHyperLink.Contains(pt))
                        {
                            Win32.User.SetCursor(Win32.User.LoadCursor(Win32.User.NULL,32649));
                            m.Result = new IntPtr(1);
                        }
                        else
                        {
                            m.Result = new IntPtr(0);
                        }
                    }
                    break;
				case (int)Win32.Message.WM_LBUTTONUP:
                    {
                        Point pt = new Point(Win32.User.LPARAMToPoint(m.LParam)); 
                        // Opens the help URL only when the release falls inside the warning area
                        // and a URL is set; the result is 1 either way.
                        if(m_rcHyperLink.Contains(pt) && !string.IsNullOrEmpty(m_strHelpUrl))
                        {
                            System.Diagnostics.Process.Start(m_strHelpUrl);
                        }
                        m.Result = new IntPtr(1);
                    }
                    break;
				default: 
					base.WndProc (ref m);
					break;
			}
		}

        protected override void Dispose( bool disposing )
		{
			// Repeat calls do nothing; the designer container is disposed before the base
			// HeaderPanel cleanup.
			if(!this.IsDisposed)
			{
				if( disposing )
				{
					if(this.components != null)
					{
						components.Dispose();
						components = null;
					}
				}
				
				base.Dispose(disposing);
			}
		}
        #endregion
        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.chkDoNotShowAgain = new System.Windows.Forms.CheckBox();
            // 
            // chkDoNotShowAgain
            // 
            this.chkDoNotShowAgain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkDoNotShowAgain.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.chkDoNotShowAgain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.chkDoNotShowAgain.Location = new System.Drawing.Point(337, 70);
            this.chkDoNotShowAgain.MaximumSize = new System.Drawing.Size(18, 16);
            this.chkDoNotShowAgain.MinimumSize = new System.Drawing.Size(18, 16);
            this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
            this.chkDoNotShowAgain.Size = new System.Drawing.Size(18, 16);
            this.chkDoNotShowAgain.TabIndex = 0;
            // 
            // MsgHeaderPanel
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chkDoNotShowAgain});
			this.Name = "MsgHeaderPanel";
			this.Size = new System.Drawing.Size(392, 304);
            this.Controls.SetChildIndex(this.chkDoNotShowAgain, 0);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
