/*
 * Shows a modal message dialog with a gradient glass bar painted across its top, a wrapped message
 * label and a row of glass buttons that each return a DialogResult. Each static Show overload
 * builds an instance, filling in defaults (OK button, no icon, first button as default), and
 * returns the result of ShowDialog, with or without an owner window. The constructor picks the
 * bar's two colors from the icon, wraps the message into the label with FormatMessage, then has
 * CreateButtons place one to three buttons below the label and select the default one. The Paint
 * handler redraws the bar from the stored colors. ResizeForm sizes the client area from the label
 * and shrinks it when its half-diagonal exceeds the screen's.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Controls;
using DevComponents.DotNetBar;


namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// Provides a MessageBox capable of glassing.
    /// </summary>
    public partial class MessageBox : Office2007Form
    {
        /// <summary>
        /// Pixel gap used above and below the label and in ResizeForm's width and height totals.
        /// </summary>
        private const int kSPACING = 8;
        /// <summary>
        /// Horizontal gap between neighbouring buttons; the two-button centering formula also
        /// subtracts it.
        /// </summary>
        private const int kSPACING_Half = 4;
        /// <summary>
        /// Floor for a button's width; CreateButtons centers each row as if every button were
        /// exactly this wide.
        /// </summary>
        private const int kButtonWidth = 80;
        private const int kButtonHeight = 22;
        /// <summary>
        /// Label margin, counted on both sides of the label in ResizeForm's width.
        /// </summary>
        private const int kLABEL_NORMAL_GAP = 9;

        /// <summary>
        /// Gradient endpoints for the glass bar, set once by the constructor and read on every
        /// Paint.
        /// </summary>
        private Color moStartColor;
        private Color moEndColor;
        private string mszMessage;
        private MessageBoxIcon mnIcon;
        private MessageBoxDefaultButton mnDefaultButton;
        /// <summary>
        /// Buttons in left-to-right order; B and C stay null when the chosen button set is smaller,
        /// and the default-button fallbacks test for that.
        /// </summary>
        private GlassButton btnButtonA;
        private GlassButton btnButtonB;
        private GlassButton btnButtonC;
        /// <summary>
        /// Starts at 0 and CreateButton lowers it to any smaller Left, so it stays 0 unless a
        /// button lands at a negative Left, e.g. three buttons centered on a client width under
        /// 248; ResizeForm adds it to the width.
        /// </summary>
        private int mnMinumumButtonWidth;

        /// <summary>
        /// InitializeComponent must run first because the steps below use lblMessage and
        /// ClientSize.
        /// </summary>
        internal MessageBox (string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            InitializeComponent();

            // Initialize the starting color and the ending color for the gradient
            if (Icon == MessageBoxIcon.Error)
            {
                // Only Error gets brown to orange; every other icon, None included, gets slate
                // gray to pale turquoise.
                moStartColor = Color.SaddleBrown;
                moEndColor = Color.Orange;
            }
            else
            {
                moStartColor = Color.DarkSlateGray;
                moEndColor = Color.PaleTurquoise;
            }

            // Set Local Variables
            mszMessage = Message;
            mnIcon = Icon;
            mnDefaultButton = DefaultButton;

            // The label text is set before CreateButtons because the button row's top is computed
            // from lblMessage.Height.
            lblMessage.Text = FormatMessage(mszMessage ?? string.Empty);

            // Create Buttons
            CreateButtons(Buttons);
        }

        /// <summary>
        /// Every overload below builds a fresh dialog per call and returns whichever DialogResult
        /// the clicked button carries.
        /// </summary>
        public static DialogResult Show(string Message)
        {
            MessageBox loMessageBox = new MessageBox(Message, MessageBoxButtons.OK, MessageBoxIcon.None,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog();
        }

        /// <summary>
        /// Passing Owner to ShowDialog makes the dialog modal to that window.
        /// </summary>
        public static DialogResult Show(IWin32Window Owner, string Message)
        {
            MessageBox loMessageBox = new MessageBox(Message, MessageBoxButtons.OK, MessageBoxIcon.None,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog(Owner);
        }

        public static DialogResult Show(string Message, MessageBoxButtons Buttons)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, MessageBoxIcon.None,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog();
        }

        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, MessageBoxIcon.None,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog(Owner);
        }

        public static DialogResult Show(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, Icon,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog();
        }

        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, Icon,
                                                     MessageBoxDefaultButton.Button1);

            return loMessageBox.ShowDialog(Owner);
        }

        public static DialogResult Show(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, Icon, DefaultButton);

            return loMessageBox.ShowDialog();
        }

        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            MessageBox loMessageBox = new MessageBox(Message, Buttons, Icon, DefaultButton);

            return loMessageBox.ShowDialog(Owner);
        }

        private void MessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Skipping a zero-sized client area avoids building a zero-width gradient rectangle; only
        /// the top 32 pixels are drawn, the band RepaintControls leaves alone.
        /// </summary>
        private void MessageBox_Paint(object sender, PaintEventArgs e)
        {
            if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
            {
                // Paint the basic glass gradient
                GlassRenderer.RenderGlassBar(e.Graphics, new Rectangle(0, 0, this.ClientRectangle.Width, 32), moStartColor, moEndColor);
            }
        }

        /// <summary>
        /// Width is the caption's measured width plus 20, but never below 80: a caption measuring
        /// 50 gives 80, one measuring 75 gives 95.
        /// </summary>
        private GlassButton CreateButton(string szName, string szText, DialogResult nDialogResult, int nLeft, int nTop)
        {
            GlassButton loNewButton = new GlassButton();

            int nTextSize = TextRenderer.MeasureText(szText, this.Font).Width + 20;
            int nButtonWidth = nTextSize < kButtonWidth ? kButtonWidth : nTextSize;

            loNewButton.Name = szName;
            loNewButton.Text = szText;
            loNewButton.DialogResult = nDialogResult;
            // Only MinSize is set here, not Width.
            loNewButton.MinSize = new Size(nButtonWidth, kButtonHeight);
            loNewButton.Left = nLeft;
            loNewButton.Top = nTop;

            if (loNewButton.Left < mnMinumumButtonWidth)
                mnMinumumButtonWidth = loNewButton.Left;

            // ResumeLayout(false) adds the button without forcing an immediate layout pass.
            this.SuspendLayout();
            this.Controls.Add(loNewButton);
            this.ResumeLayout(false);

            return loNewButton;
        }

        private void CreateButtons(MessageBoxButtons nButtons)
        {
            // The row sits one kSPACING below the label, whose top is set in the designer.
            int nButtonTop = kSPACING + lblMessage.Height + kSPACING;

            switch (nButtons)
            {
                case MessageBoxButtons.OK: 
                {
                    // With the designer's client width of 338 this gives (338 - 80) / 2 = 129.
                    btnButtonA = CreateButton("btnPositiveOK", "&OK", DialogResult.OK,
                        (ClientSize.Width - kButtonWidth) / 2, nButtonTop);

                    break;
                }
                case MessageBoxButtons.OKCancel:
                {
                    // (338 - 80 - 4) / 2 = 127; the next button is placed from this one's Right,
                    // so a wider caption pushes it further right.
                    btnButtonA = CreateButton("btnPositiveAdd", "&Ok", DialogResult.OK,
                        (ClientSize.Width - kButtonWidth - kSPACING_Half) / 2, nButtonTop);

                    btnButtonB = CreateButton("btnNegativeCancel", "&Cancel", DialogResult.Cancel,
                        btnButtonA.Right + kSPACING_Half, nButtonTop);
                    break;
                }
                case MessageBoxButtons.AbortRetryIgnore:
                {
                    // (338 - 240 - 8) / 2 = 45.
                    btnButtonA = CreateButton("btnPositiveAbort", "&Abort", DialogResult.Abort,
                        (ClientSize.Width - (kButtonWidth * 3) - kSPACING) / 2, nButtonTop);

                    btnButtonB = CreateButton("btnNeutralRetry", "&Retry", DialogResult.Retry,
                        btnButtonA.Right + kSPACING_Half, nButtonTop);

                    btnButtonC = CreateButton("btnNegativeIgnore", "&Ignore", DialogResult.Ignore, 
                        btnButtonB.Right + kSPACING_Half, nButtonTop);
                    break;
                }
                case MessageBoxButtons.YesNo:
                {
                    btnButtonA = CreateButton("btnPositiveYes", "&Yes", DialogResult.Yes,
                        (ClientSize.Width - kButtonWidth - kSPACING_Half) / 2, nButtonTop);

                    btnButtonB = CreateButton("btnNegativeNo", "&No", DialogResult.No,
                        btnButtonA.Right + kSPACING_Half, nButtonTop);
                    break;
                }
                case MessageBoxButtons.YesNoCancel:
                {
                    btnButtonA = CreateButton("btnPositiveYes", "&Yes", DialogResult.Yes,
                        (ClientSize.Width - (kButtonWidth * 3) - kSPACING) / 2, nButtonTop);

                    btnButtonB = CreateButton("btnNeutralNo", "&No", DialogResult.No,
                        btnButtonA.Right + kSPACING_Half, nButtonTop);

                    btnButtonC = CreateButton("btnNegativeCancel", "&Cancel", DialogResult.Cancel, 
                        btnButtonB.Right + kSPACING_Half, nButtonTop);
                    break;
                }
                case MessageBoxButtons.RetryCancel:
                {
                    btnButtonA = CreateButton("btnPositiveRetry", "&Retry", DialogResult.Retry,
                        (ClientSize.Width - kButtonWidth - kSPACING_Half) / 2, nButtonTop);

                    btnButtonB = CreateButton("btnNegativeCancel", "&Cancel", DialogResult.Cancel,
                        btnButtonA.Right + kSPACING_Half, nButtonTop);
                    break;
                }
            }

            // Apply the setting for the default button
            switch (mnDefaultButton)
            {
                // Select gives the button focus, and ImageIndex flips between 0 and 1; any value
                // other than 0 becomes 0.
                case MessageBoxDefaultButton.Button1:
                {
                    btnButtonA.Select();

                    if (btnButtonA.ImageIndex == 0)
                        btnButtonA.ImageIndex = 1;
                    else
                        btnButtonA.ImageIndex = 0;

                    break;
                }
                case MessageBoxDefaultButton.Button2:
                {
                    // With a one-button set such as OK, Button2 falls back to the first button.
                    if (btnButtonB == null)
                        goto case MessageBoxDefaultButton.Button1;

                    btnButtonB.Select();

                    if (btnButtonB.ImageIndex == 0)
                        btnButtonB.ImageIndex = 1;
                    else
                        btnButtonB.ImageIndex = 0;

                    break;
                }
                case MessageBoxDefaultButton.Button3:
                {
                    // Falls straight back to the first button, not the second: YesNo with Button3
                    // selects Yes.
                    if (btnButtonC == null)
                        goto case MessageBoxDefaultButton.Button1;

                    btnButtonC.Select();

                    if (btnButtonC.ImageIndex == 0)
                        btnButtonC.ImageIndex = 1;
                    else
                        btnButtonC.ImageIndex = 0;

                    break;
                }
                // Any value outside the three named ones also selects the first button, which
                // every case of the first switch creates.
                default:
                {
                    btnButtonA.Select();

                    if (btnButtonA.ImageIndex == 0)
                        btnButtonA.ImageIndex = 1;
                    else
                        btnButtonA.ImageIndex = 0;

                    break;
                }
            }
        }

        /// <summary>
        /// Hard-wraps the text at longest-word length plus one, even in mid-word. Trace "ab cde f":
        /// the longest word is "cde" (3), so after each 4 counted characters a "\r\n" is inserted,
        /// giving "ab c\r\nde f". An empty string returns unchanged because the loop never runs.
        /// </summary>
        private string FormatMessage(string szMessage)
        {
            string[] laArguments = szMessage.Split(' ');
            // Split only on spaces, so a "word" can span existing line breaks; with ties the
            // earlier word is kept because the comparison is strict.
            string szLongestWord = laArguments[0];
            int nCurrentChar = 0;
            int nMaxLineLength = 0;

            // Get longest word
            for (int nIndex = 0; nIndex < laArguments.Length; nIndex++)
            {
                if (laArguments[nIndex].Length > szLongestWord.Length)
                    szLongestWord = laArguments[nIndex];
            }

            while (nCurrentChar < szMessage.Length)
            {
                // Treats the break as a two-character pair such as "\r\n", skips both and starts a
                // new line count.
                if (szMessage[nCurrentChar] == '\n' || szMessage[nCurrentChar] == '\r')
                {
                    nCurrentChar += 2;
                    nMaxLineLength = 0;
                }

                if(nMaxLineLength >= szLongestWord.Length + 1)
                {
                    // After the insert the index moves past the new pair, so it is never seen by
                    // the line-break check above.
                    szMessage = szMessage.Insert(nCurrentChar, "\r\n");
                    nCurrentChar += 2;
                    nMaxLineLength = 0;
                }

                nMaxLineLength++;
                nCurrentChar++;
            }

            return szMessage;
        }

        /// <summary>
        /// Fills everything below the 32-pixel glass bar with the control color; drawing through
        /// CreateGraphics lasts only until that area is next painted.
        /// </summary>
        private void RepaintControls()
        {
            Graphics loGraphics = this.CreateGraphics();
            Rectangle loBackground = new Rectangle(0, 32, ClientSize.Width, ClientSize.Height - 32);

            // Fill the normal bugger 
            loGraphics.FillRectangle(SystemBrushes.Control, loBackground);
        }

        private void ResizeForm()
        {
            // Working area of the screen that holds this form, which excludes areas such as the
            // taskbar.
            Rectangle loScreenArea = Screen.GetWorkingArea(this);

            // Width: label plus margins, mnMinumumButtonWidth, one spacing and both side frame
            // borders. Height: 32-pixel bar, caption, frame, label, button row and three spacings.
            Size loMessageBoxArea =
                new Size(kLABEL_NORMAL_GAP + lblMessage.Width + kLABEL_NORMAL_GAP +
                    mnMinumumButtonWidth + kSPACING + SystemInformation.FrameBorderSize.Width + 
                    SystemInformation.FrameBorderSize.Width,
                    32 + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height +
                    kSPACING + lblMessage.Height + kSPACING + kButtonHeight + kSPACING +
                    SystemInformation.HorizontalResizeBorderThickness);

            // Half the box's diagonal, rounded up before the integer halving: a 400 by 300 box has
            // diagonal 500 and radius 250.
            int nRadius =
                (int)Math.Ceiling(Math.Sqrt(
                    ((double)(loMessageBoxArea.Width * loMessageBoxArea.Width) +
                     (loMessageBoxArea.Height * loMessageBoxArea.Height))) / 2);

            int nScreenRadius =
                (int)Math.Ceiling(Math.Sqrt(((loScreenArea.Width * loScreenArea.Width) +
                    (loScreenArea.Height * loScreenArea.Height))) / 2);

            // Shrinks while the box's half-diagonal is more than 8 above the screen's.
            if (nRadius > (nScreenRadius - kSPACING))
            {
                do
                {
                    // The radius only counts down by one per pass and is not recomputed from the
                    // new size, so the loop runs exactly the overshoot count.
                    nRadius--;

                    // Scales toward diameter 2 × nRadius: 600 by 800 (diagonal 1000) at nRadius
                    // 499 gives width floor(598.8) = 598.
                    loMessageBoxArea.Width =
                        (int)Math.Floor((2 * nRadius * loMessageBoxArea.Width) /
                        Math.Sqrt((loMessageBoxArea.Width * loMessageBoxArea.Width) +
                        (loMessageBoxArea.Height * loMessageBoxArea.Height)));

                    // Uses the width already shrunk above, so the diagonal here is slightly
                    // smaller: 800 becomes floor(798400 / 998.8) = 799.
                    loMessageBoxArea.Height =
                        (int)Math.Floor((2 * nRadius * loMessageBoxArea.Height) /
                        Math.Sqrt((loMessageBoxArea.Width * loMessageBoxArea.Width) +
                        (loMessageBoxArea.Height * loMessageBoxArea.Height)));

                } while (nRadius > (nScreenRadius - kSPACING));
            }

            // Buttons keep the positions CreateButtons gave them; only the label and the form move
            // here.
            ClientSize = loMessageBoxArea;

            lblMessage.Left = kLABEL_NORMAL_GAP;
            // 40 puts the label one kSPACING below the 32-pixel bar.
            lblMessage.Top = 40;
            
            // Centers the outer size using only the working area's width and height, measured from
            // screen coordinate 0,0.
            Left = (loScreenArea.Width - Width) / 2;
            Top = (loScreenArea.Height - Height) / 2;
        }
    }
}
