/*
 * Defines a Form-derived dialog type with public static Show overloads that take a message,
 * optional owner, caption, MessageBoxButtons, MessageBoxIcon and MessageBoxDefaultButton, plus two
 * extra strings, in the parameter shapes of the standard WinForms message box. Every Show overload
 * returns straight away without building or displaying a form: the DialogResult overloads return
 * DialogResult.None and the bool overload returns false. The private constructor, the load and
 * close handlers, OnPaint and the button, message, icon and sizing helpers have empty bodies or
 * return null, so no instance field is set or read here. The only shared state is the static
 * checkDontAsk field, which is one CheckBox reference for the whole type rather than one per
 * dialog.
 */
#region usings
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using eldefen.Common.Library;
using eldefen.MapWiz.Controls;
using eldefen.Common.Controls;
using System.Runtime.CompilerServices;
#endregion

namespace eldefen.MapWiz.Library
{
	/// <summary>
	/// Classe permettant de créer des "MessageBox" avec une interface personnalisée.
	/// </summary>
	public partial class MessageBox : Form
	{
		#region Constants

        /// <summary>
        /// These layout values are private const ints, so they are fixed at compile time and are
        /// the same for every dialog; kDefaultSpacing and kMessageLeft_NoIcon both hold 12 but are
        /// separate constants, and changing one leaves the other at 12.
        /// </summary>
        private const int kDefaultSpacing = 12;
        /// <summary>
        /// The two message left offsets differ by 44 (56 − 12), and nothing ties them together, so
        /// keeping that gap after a change means editing both constants.
        /// </summary>
        private const int kMessageLeft_WithIcon = 56;
        private const int kMessageLeft_NoIcon = 12;
        private const int kMessageTop = 17;

        /// <summary>
        /// The three button spacings are 6, 10 and 14 and are unrelated to kDefaultSpacing, so
        /// changing the general spacing does not change them.
        /// </summary>
        private const int kButtonSpacingBetween = 6;
        private const int kButtonTopSpacing = 10;
        private const int kButtonBottomSpacing = 14;

        private const int kIconTop = 15;
        private const int kIconLeft = 15;
        /// <summary>
        /// These fix the button size at 74 by 21; mnMinumumButtonWidth is a separate instance field
        /// and is not derived from kButtonWidth.
        /// </summary>
        private const int kButtonWidth = 74;
        private const int kButtonHeight = 21;

		#endregion

		#region Private properties

        private string mszMessage;
        
        /// <summary>
        /// Rectangle is a struct, so until it is assigned this holds the empty rectangle at 0,0
        /// with width and height 0, never null.
        /// </summary>
        private System.Drawing.Rectangle mrectMessage;
        
        /// <summary>
        /// As a reference field this is null until assigned, so any reader must handle a dialog
        /// that has no icon.
        /// </summary>
        private System.Drawing.Icon moIcon;
        /// <summary>
        /// An unassigned enum field holds 0, which is MessageBoxDefaultButton.Button1, so the first
        /// button is the default unless this field is set.
        /// </summary>
        private System.Windows.Forms.MessageBoxDefaultButton mnDefaultButton;
        
        private eldefen.MapWiz.Controls.MapButton btnButtonA;
        private eldefen.MapWiz.Controls.MapButton btnButtonB;
        private eldefen.MapWiz.Controls.MapButton btnButtonC;
        /// <summary>
        /// This list is separate from the three named button fields and is null until created, so
        /// adding to it first needs an instance.
        /// </summary>
        private List<eldefen.MapWiz.Controls.MapButton> moButtons;
        
        
        /// <summary>
        /// Defaults to 0 until assigned, so a minimum width read before any assignment places no
        /// lower bound on a width.
        /// </summary>
        private int mnMinumumButtonWidth;
		#endregion

		#region Private Static Fields

        /// <summary>
        /// Being static, this one CheckBox reference is shared by every MessageBox instance and by
        /// the static Show methods, unlike the per-instance chkDontShow field.
        /// </summary>
        private static System.Windows.Forms.CheckBox checkDontAsk;

		#endregion

		#region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MessageBox()
        {
        }

        /// <summary>
        /// Store the parameters of the MessageBox and calculate the
        /// size and location of all the controls
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MessageBox(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
        }
		#endregion

		#region Public Shared "Show" methods

        /// <summary>
        /// Returns DialogResult.None whatever the message and extra strings hold, so a caller
        /// testing for OK, Yes or Cancel sees none of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, MessageBoxButtons Buttons, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        /// <summary>
        /// As with the other overloads, the owner window is not used, and the result is
        /// DialogResult.None for any buttons value passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, string Caption, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, string Caption, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, string Caption, MessageBoxButtons Buttons, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, string Caption, MessageBoxButtons Buttons, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string Message, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Message, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, string ArmstrongMessage, string SecondaryMessage)
        {
            return DialogResult.None;
        }

        /// <summary>
        /// Shows a message box with only an OK button
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Show(IWin32Window Owner, string Message, bool DontShowAgain, string ArmstrongMessage, string SecondaryMessage)
        {
            return false;
        }

        /// <summary>
        /// Show the MessageBox
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(IWin32Window Owner, string szMessage, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton, bool DontShowAgain, string ArmstrongMessage, string SecondaryMessage)
        {
            // This broadest overload also returns DialogResult.None without reading any argument,
            // including DontShowAgain.
            return DialogResult.None;
        }

		#endregion

		#region Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MessageBox_Load(object sender, EventArgs e)
        {
        }
		#endregion

		#region Private methods

		#region Overriden methods

		#region OnPaint

		/// <summary>
		/// Dessine le composé de la messageBox
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
		}
		#endregion

		#endregion

		#region Methods for creating and positioning the controls

        /// <summary>
        /// Create a MessageBox button with a given dialog result
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MapButton ButtonCreate(string szName, string szText, DialogResult nDialogResult)
        {
            // Yields null for any name, text and dialog result, so a caller that uses the returned
            // button must check for null before touching it.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonsCreate(MessageBoxButtons nButtons)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonsMove()
        {
        }

        /// <summary>
        /// Format the message correctly and compute its rectangle
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatMessage(string szMessage)
        {
            // Returns null rather than the input string, so a caller that assigns the result to
            // the message text ends up with null.
            return null;
        }

        /// <summary>
        /// Extract icon from stock icons
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetIcon(MessageBoxIcon nIcon)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeForm()
        {
        }
        
		#endregion

		#endregion
	}
}
