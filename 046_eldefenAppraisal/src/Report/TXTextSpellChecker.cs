using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1SpellChecker;
using TXTextControl; // ignore incorrect warning from resharper, you need a reference to the winforms assembly to compile but not to run\test
using eldefen.Common.Win32.Controls;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Convert = System.Convert;
using DrawMode = TXTextControl.DrawMode;

namespace eldefen.Appraisal.Report;

/// <summary>
///     Implementation of TXTextControl that provides the interface expected by the C1SpellChecker.
/// </summary>
public class TXTextSpellChecker : TextControl, ISpellCheckableRichEditor
{
    /// <summary>
    ///     The ChangeCase event is called when the spell checker is changing the case on a paragraph of text.
    /// </summary>
    public event EventHandler<ChangeCaseEventArgs> ChangeCase;

    /// <summary>
    ///     The BeforeCut event is called when the text in the text object is cut.
    /// </summary>
    public event EventHandler<CancelEventArgs> BeforeCut;

    /// <summary>
    ///     The AfterCut event is called after the text in the text object is cut.
    /// </summary>
    public event EventHandler<EventArgs> AfterCut;

    /// <summary>
    ///     The BeforeCopy event is called when the text in the text object is copied.
    /// </summary>
    public event EventHandler<CancelEventArgs> BeforeCopy;

    /// <summary>
    ///     The AfterCopy event is called after the text in the text object is copied.
    /// </summary>
    public event EventHandler<EventArgs> AfterCopy;

    /// <summary>
    ///     The BeforePaste event is called when the text of the text object is pasted.
    /// </summary>
    public event EventHandler<CancelEventArgs> BeforePaste;

    /// <summary>The AfterPaste event is called after the text of the text object is pasted.</summary>
    public event EventHandler<EventArgs> AfterPaste;

    /// <summary>
    ///     The BeforeUndo event is called when an undo operation is being performed on the text object.
    /// </summary>
    public event EventHandler<CancelEventArgs> BeforeUndo;

    /// <summary>
    ///     The AfterUndo event is called after an undo operation is executed on the text object.
    /// </summary>
    public event EventHandler<EventArgs> AfterUndo;

    /// <summary>
    ///     The BeforeRedo event is called when an redo operation is being performed on the text object.
    /// </summary>
    public event EventHandler<CancelEventArgs> BeforeRedo;

    /// <summary>
    ///     The AfterRedo event is called after an redo operation is executed on the text object.
    /// </summary>
    public event EventHandler<EventArgs> AfterRedo;

    /// <summary>
    /// Adding this before an int cast rounds non-negative values to the nearest whole number. A
    /// Zoom of 1.249 gives (int)(124.9 + 0.5) = 125.
    /// </summary>
    const float RoundingFactor = 0.5f;

    /// <summary>
    /// Read from a Graphics of this control on first use, then reused for the control's lifetime.
    /// </summary>
    PointF Dpi
    {
        get
        {
            if (dpi != null)
                return (PointF) dpi;

            using var g = CreateGraphics();
            dpi = new PointF(g.DpiX, g.DpiY);
            return (PointF) dpi;
        }
    }

    /// <summary>
    ///     The location and file name for the page size file.
    ///     This is a csv file with the format "Scale, XMargin, YMargin, PageWidth, PageHeight"
    /// </summary>
    public static string PageSizeFile
    {
        // Static, so every instance shares one file and one lookup. Each assignment calls
        // LoadPageSizeInfoList, even when the value is unchanged.
        get => pageSizeFile;
        set
        {
            pageSizeFile = value;
            LoadPageSizeInfoList();
        }
    }

    /// <summary>
    ///     Indicates if changes to the underlying text should be kept.
    ///     The text will be marked as unmodified after the operation is completed.
    /// </summary>
    public bool IgnoreChanges { get; set; }

    /// <summary>
    ///     Exports the current document to a metafile.
    /// </summary>
    public new Metafile DrawToMetafile(bool includeRuler)
    {
        const float padding = 0.1f;

        var pageSizeInfo = new PageSizeInfo
        {
            YMargin = 0,
            PageWidth = ClientSize.Width,
            Scale = (int) (100 * Zoom + RoundingFactor)
        };

        if (includeRuler && Document != null && Document.StripLeftMarginArea != null)
        {
            // get the width of the left marging adjust for scaling
            var adjust = Document.StripLeftMarginArea.Width * 100 / pageSizeInfo.Scale;
            pageSizeInfo.PageWidth = ClientSize.Width + adjust;
        }

        // The effective zoom, this factor times Zoom, is capped at 1. At Zoom 0.5 it is min(0.546,
        // 1) / 0.5 = 1.092, so the page draws at 0.546. At Zoom 1 it is 1. At Zoom 2 it is
        // min(2.184, 1) / 2 = 0.5, so the page draws at 1.
        var zoom = Math.Min((0.992f + padding) * Zoom, 1) / Zoom;
        using var fontSelector = new TextControl();
        using var tmpBmp = new Bitmap(1, 1);
        using var graphics = Graphics.FromImage(tmpBmp);
        fontSelector.Font = Font;
        // A throwaway control set to this control's Font measures the letter M. The result is
        // scaled by the same zoom factor used for the page.
        var fontHeight = fontSelector.GetTextHeight("M") * zoom;
        var fontWidth = fontSelector.GetTextWidth("M") * zoom;

        //Get size converterted from 1/100 of an inch to pixels.
        var documentSize = new SizeF
        {
            Width = (float) pageSizeInfo.PageWidth / 100 * zoom * Dpi.X,
            Height = (float) pageSizeInfo.PageHeight / 100 * zoom * Dpi.Y
        };

        documentSize.Width += (float) pageSizeInfo.XMargin * zoom * Dpi.X * 2;
        documentSize.Height += (float) pageSizeInfo.YMargin * zoom * Dpi.Y * 2;

        // add some extra space to account for the left margin.
        documentSize.Height += fontHeight;

        // With the ruler, the width grows by one and a quarter M widths plus half a pixel.
        if (includeRuler)
            documentSize.Width += fontWidth * 1.25f + RoundingFactor;

        // ToSize truncates, so 816.7 becomes 816. The RoundingFactor added for the ruler pushes
        // that width up by half a pixel first.
        var rcBorder = new Rectangle {Size = documentSize.ToSize()};

        // The display settings changed below are saved here and restored in the finally block. An
        // export that throws still leaves the on-screen view as it was.
        var oldDrawMode = DrawMode;
        var oldShowParagraps = ShowParagraphMarks;
        var oldAdvCharNumber = AdvancedCharacterNumbers;
        object metafile;

        try
        {
            DrawMode = DrawMode.AcceptBackColor;
            // Paragraph marks and special character numbers are switched off so they do not appear
            // in the exported image.
            ShowParagraphMarks = false;
            AdvancedCharacterNumbers = false;
            if (includeRuler)
            {
                DrawMode = DrawMode.AcceptBackColor;
                using var lg = Graphics.FromImage(tmpBmp);
                DrawCanvas(lg,
                    new RectangleF(0, 0, tmpBmp.Width * zoom, tmpBmp.Height * zoom),
                    new RectangleF(0, 0, tmpBmp.Width, tmpBmp.Height),
                    0);
                if (Document != null && Document.StripLeftMarginArea != null)
                    Document.StripLeftMarginArea.Width += 1;
            }

            metafile = Document.SaveToMetaFileEx(graphics.GetHdc(), zoom, rcBorder, MeasurementSystem.Inch);
        }
        finally
        {
            DrawMode = oldDrawMode;
            ShowParagraphMarks = oldShowParagraps;
            AdvancedCharacterNumbers = oldAdvCharNumber;
        }

        // The result of SaveToMetaFileEx is cast to Metafile; any other type throws
        // InvalidCastException.
        return (Metafile) metafile;
    }

    /// <summary>
    /// Exports the current document to a metafile.
    /// </summary>
    /// <param name="includeRuler">The ruler that is always included if present.</param>
    /// <param name="uiThreadSafe">When false *may* cause degrading TX Text Control performance. Some features might not work.</param>
    /// <param name="rcDest">Specifies a clipping rectangle.</param>
    /// <param name="textScale">Zooms the contents of the TX Text Control document.</param>
    public new Metafile DrawToMetafile(bool includeRuler, bool uiThreadSafe, Rectangle rcDest, float textScale)
    {
        // Passes straight through to the base overload. It is redeclared here only so that both
        // overloads resolve on this type.
        return base.DrawToMetafile(includeRuler, uiThreadSafe, rcDest, textScale);
    }

    /// <summary>
    ///     Returns all the page size info for this document.
    /// </summary>
    public PageSizeInfo GetPageSizeInfo()
    {
        // Uses the same rounding as DrawToMetafile, so both map one zoom to the same lookup key.
        // Returns null when no lookup has been loaded or the current scale has no entry.
        var scale = (int) (100 * Zoom + RoundingFactor);

        PageSizeInfo pageSizeInfo;
        if (pageSizeInfoLookup == null || !pageSizeInfoLookup.TryGetValue(scale, out pageSizeInfo))
            return null;

        return pageSizeInfo;
    }


    /// <summary>
    ///     Determine if the current selection has formatting
    /// </summary>
    /// <returns>true if the current selection contains formatting</returns>
    public bool SelectionHasFormatting()
    {
        var cf = Selection.CharFormat;

        // Only these style flags count. Font name, size and colour differences are not reported as
        // formatting.
        return cf.Bold ||
            cf.Italic ||
            cf.StrikeThrou ||
            cf.SubScript ||
            cf.SuperScript ||
            cf.Underline ||
            cf.UnderlineType != Underline.None;
    }

    /// <summary>
    /// Dispose puts the selection back to the start and length of the Selection created in the
    /// constructor. Focus is cycled only if the control had focus then.
    /// </summary>
    private class SelectionContext : IDisposable
    {
        private readonly bool hadFocus;
        private readonly Selection selection;
        private readonly TXTextSpellChecker txText;

        public SelectionContext(TXTextSpellChecker txText)
        {
            this.txText = txText;
            hadFocus = txText.Focused;
            selection = new Selection(txText);
        }

        public void Dispose()
        {
            // After the control is disposed its selection can no longer be set, so restoring is
            // skipped.
            if (txText.IsDisposed)
                return;

            // Start is set before Length so the length is measured from the restored start.
            txText.Selection.Start = selection.Start;
            txText.Selection.Length = selection.Length;

            if (!hadFocus)
                return;

            txText.RemoveFocus();
            txText.Focus();
        }
    }

    /// <summary>
    /// Executes a cut operation on the current selection.
    /// </summary>
    public void Cut()
    {
        var args = new CancelEventArgs();
        // Handlers run synchronously and may cancel. The After event is raised only when the
        // operation was not cancelled and the base call returned without throwing.
        RaiseEvent(BeforeCut, args);
        if (args.Cancel)
            return;

        base.Cut();
        RaiseEvent(AfterCut, EventArgs.Empty);
    }

    /// <summary>
    /// Executes a copy operation on the current selection.
    /// </summary>
    public void Copy()
    {
        var args = new CancelEventArgs();
        RaiseEvent(BeforeCopy, args);
        if (args.Cancel)
            return;

        base.Copy();
        RaiseEvent(AfterCopy, EventArgs.Empty);
    }

    /// <summary>
    /// Pastes the clipboard contents to the current position.
    /// </summary>
    public void Paste()
    {
        var args = new CancelEventArgs();
        RaiseEvent(BeforePaste, args);
        if (args.Cancel)
            return;

        base.Paste();
        RaiseEvent(AfterPaste, EventArgs.Empty);
    }

    #region  IUndoPerformed methods


    /// <summary>
    /// Performs the undo operation.
    /// </summary>
    public void Undo()
    {
        var args = new CancelEventArgs();
        RaiseEvent(BeforeUndo, args);
        if (args.Cancel)
            return;

        base.Undo();
        RaiseEvent(AfterUndo, EventArgs.Empty);
    }

    /// <summary>
    /// Performs the redo operation.
    /// </summary>
    public void Redo()
    {
        var args = new CancelEventArgs();
        RaiseEvent(BeforeRedo, args);
        if (args.Cancel)
            return;

        base.Redo();
        RaiseEvent(AfterRedo, EventArgs.Empty);
    }

    #endregion

    /// <summary>
    /// Raises the <see cref="ChangeCase"/> event.
    /// </summary>
    internal void OnChangeCase(ChangeCaseEventArgs e)
    {
        RaiseEvent(ChangeCase, e);
    }

    /// <summary>
    /// Triggers the TX modified event.
    /// </summary>
    /// <param name="e">The event args</param>
    protected override void OnChanged(EventArgs e)
    {
        // While IgnoreChanges is true, the Changed event is not raised for any edit.
        if (!IgnoreChanges)
            base.OnChanged(e);
    }

    /// <summary>
    /// Receives Windows messages for processing.
    /// </summary>
    /// <param name="msg">The window message.</param>
    /// <param name="keyData">Indicates what key is pressed.</param>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Only the copy and cut shortcuts go through the event-raising methods here. The base
        // receives every other key.
        switch (keyData)
        {
            case Keys.Control | Keys.C:
            case Keys.Control | Keys.Insert:
                Copy();
                return true;
            case Keys.Control | Keys.X:
            case Keys.Shift | Keys.Delete:
                Cut();
                return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    //
    //  TX Text Control Constants
    //
    // ReSharper disable once InconsistentNaming
    private static class TxTextMessages
    {
        private const int WM_USER = 0x0400;

        /// <summary>
        /// TX_FIRST has the same value as TX_GETCARETEXT; both mark the start of the message range.
        /// </summary>
        public const int TX_FIRST = WM_USER + 100;
        public const int TX_GETCARETEXT = WM_USER + 100;
        public const int TX_GETCARETPOS = WM_USER + 101;
        public const int TX_GETFONTATTR = WM_USER + 102;
        public const int TX_GETFORMAT = WM_USER + 103;
        public const int TX_GETHANDLE = WM_USER + 104;
        public const int TX_GETLINEANDCOL = WM_USER + 105;
        public const int TX_GETMODE = WM_USER + 106;
        public const int TX_GETRECT = WM_USER + 107;
        public const int TX_GETSEL = WM_USER + 108;
        public const int TX_GETTABS = WM_USER + 109;
        public const int TX_GETTEXTEXTENT = WM_USER + 110;
        public const int TX_GETTEXTLIMITS = WM_USER + 111;
        public const int TX_GETTEXTSIZE = WM_USER + 112;
        public const int TX_GETBASELINE = WM_USER + 113;
        public const int TX_GETLINESPACING = WM_USER + 114;
        public const int TX_GETLINECOUNT = WM_USER + 115;
        public const int TX_LINEINDEX = WM_USER + 116;
        public const int TX_LINEFROMCHAR = WM_USER + 117;
        public const int TX_LINEFROMPOINT = WM_USER + 118;
        public const int TX_GETIMAGEA = WM_USER + 119;
        public const int TX_GETINDENTS = WM_USER + 120;
        public const int TX_GETFONTA = WM_USER + 121;
        public const int TX_GETESCAPEMENT = WM_USER + 122;
        public const int TX_GETLINKWND = WM_USER + 123;
        public const int TX_GETZOOM = WM_USER + 124;
        public const int TX_GETLINERECT = WM_USER + 125;
        public const int TX_GETTEXTCOLOR = WM_USER + 126;
        public const int TX_GETMODEEX = WM_USER + 127;
        public const int TX_GETBKGNDCOLOR = WM_USER + 128;
        public const int TX_GETPGFRAME = WM_USER + 129;
        public const int TX_SETFONTATTR = WM_USER + 130;
        public const int TX_SETFORMAT = WM_USER + 131;
        public const int TX_SETHANDLE = WM_USER + 132;
        public const int TX_SETMODE = WM_USER + 133;
        public const int TX_SETSEL = WM_USER + 134;
        public const int TX_SETTABS = WM_USER + 135;
        public const int TX_SETBASELINE = WM_USER + 136;
        public const int TX_SETLINESPACING = WM_USER + 137;
        public const int TX_SETIMAGEA = WM_USER + 138;
        public const int TX_SETINDENTS = WM_USER + 139;
        public const int TX_SETFONTA = WM_USER + 140;
        public const int TX_SETESCAPEMENT = WM_USER + 141;
        public const int TX_SETLINKWND = WM_USER + 142;
        public const int TX_SETWORDDIVISION = WM_USER + 143;
        public const int TX_SETTEXTCOLOR = WM_USER + 144;
        public const int TX_SETMODEEX = WM_USER + 145;
        public const int TX_SETBKGNDCOLOR = WM_USER + 146;
        public const int TX_SETPGFRAME = WM_USER + 147;
        public const int TX_SETTEXTAREA = WM_USER + 148;
        public const int TX_SETSCROLLPOS = WM_USER + 149;
        public const int TX_ADJUSTCLIPBOARD = WM_USER + 150;
        public const int TX_CREATEIMAGEA = WM_USER + 151;
        public const int TX_DEVMODECHANGE = WM_USER + 152;
        public const int TX_ENLARGEFONT = WM_USER + 153;
        public const int TX_FONTDIALOG = WM_USER + 154;
        public const int TX_LIMITTEXT = WM_USER + 156;
        public const int TX_LIMITLINE = WM_USER + 157;
        public const int TX_PARAGRAPHDIALOG = WM_USER + 158;
        public const int TX_GETTEXTAREA = WM_USER + 159;
        public const int TX_SELTEST = WM_USER + 160;
        public const int TX_IMPORTTEXTBUFFERA = WM_USER + 161;
        public const int TX_IMPORTTEXTFILEA = WM_USER + 162;
        public const int TX_EXPORTTEXTA = WM_USER + 163;
        public const int TX_GETBASELINEPOS = WM_USER + 164;
        public const int TX_GETSUPPORTEDFONTSA = WM_USER + 165;
        public const int TX_GETSUPPORTEDSIZESA = WM_USER + 166;
        public const int TX_GETIMAGEFILTERSA = WM_USER + 167;
        public const int TX_GETSCROLLPOS = WM_USER + 168;
        public const int TX_REPLACESELA = WM_USER + 169;
        public const int TX_GETCHARRECT = WM_USER + 170;
        public const int TX_PRINTPAGE = WM_USER + 171;
        public const int TX_GETPAGECOUNT = WM_USER + 172;
        public const int TX_GETTEXTWIDTH = WM_USER + 173;
        public const int TX_GETTEXTHEIGHT = WM_USER + 174;
        public const int TX_GETIMAGEFORMAT = WM_USER + 175;
        public const int TX_SETIMAGEFORMAT = WM_USER + 176;
        public const int TX_GETPAGEMARGINS = WM_USER + 177;
        public const int TX_SETPAGEMARGINS = WM_USER + 178;
        public const int TX_GETTEXTA = WM_USER + 179;
        public const int TX_SETTEXTA = WM_USER + 180;
        public const int TX_GETASCIITEXT = WM_USER + 181;
        public const int TX_GETASCIITEXTSIZE = WM_USER + 182;
        public const int TX_GETPARAFORMATFLAGS = WM_USER + 183;
        public const int TX_SETPARAFORMATFLAGS = WM_USER + 184;
        public const int TX_GETPRINTERDC = WM_USER + 185;
        public const int TX_RELEASEPRINTERDC = WM_USER + 186;
        public const int TX_GETMESSAGESTRINGA = WM_USER + 187;
        public const int TX_SETCARETEXT = WM_USER + 188;
        public const int TX_SETLINEANDCOL = WM_USER + 189;
        public const int TX_RESETCONTENTS = WM_USER + 190;
        public const int TX_INPUTPOSFROMPOINT = WM_USER + 191;

        //
        // Field Messages 
        //

        public const int TX_FIELD_FROMCARETPOS = WM_USER + 194;
        public const int TX_FIELD_GOTOA = WM_USER + 195;
        public const int TX_FIELD_GETTYPEA = WM_USER + 196;
        public const int TX_FIELD_SETTYPEA = WM_USER + 197;
        public const int TX_FIELD_ISFIELD = WM_USER + 198;
        public const int TX_FIELD_GETDATA = WM_USER + 199;
        public const int TX_FIELD_CHANGETEXTA = WM_USER + 200;
        public const int TX_FIELD_GETATTR = WM_USER + 201;
        public const int TX_FIELD_GETCURRENT = WM_USER + 202;
        public const int TX_FIELD_GETTEXTA = WM_USER + 203;
        public const int TX_FIELD_GETPOSITION = WM_USER + 204;
        public const int TX_FIELD_INSERTA = WM_USER + 205;
        public const int TX_FIELD_SETATTR = WM_USER + 206;
        public const int TX_FIELD_DELETE = WM_USER + 207;
        public const int TX_FIELD_GETNEXT = WM_USER + 208;
        public const int TX_FIELD_SETDATA = WM_USER + 209;

        //
        // Object Messages 
        //
        public const int TX_OBJ_EMBEDA = WM_USER + 210;
        public const int TX_OBJ_GETATTRA = WM_USER + 211;
        public const int TX_OBJ_SETATTRA = WM_USER + 212;
        public const int TX_OBJ_DELETE = WM_USER + 213;
        public const int TX_OBJ_EXIST = WM_USER + 214;
        public const int TX_OBJ_GETNEXT = WM_USER + 215;
        public const int TX_OBJ_OLE_CANCEL = WM_USER + 216;
        public const int TX_OBJ_ERRORNOTIFY = WM_USER + 217;
        public const int TX_OBJ_GETDISPINTERFACE = WM_USER + 218;

        //
        // Table Messages 
        //
        public const int TX_TABLE_INSERT = WM_USER + 230;
        public const int TX_TABLE_GETCOLPOSITIONS = WM_USER + 231;
        public const int TX_TABLE_SETCOLPOSITIONS = WM_USER + 232;
        public const int TX_TABLE_INSERTLINES = WM_USER + 233;
        public const int TX_TABLE_DELETELINES = WM_USER + 234;
        public const int TX_TABLE_ISPOSSIBLE = WM_USER + 235;
        public const int TX_TABLE_GETCELLATTR = WM_USER + 236;
        public const int TX_TABLE_SETCELLATTR = WM_USER + 237;
        public const int TX_TABLE_ATTRDIALOG = WM_USER + 238;
        public const int TX_TABLE_CHANGEID = WM_USER + 239;
        public const int TX_TABLE_GETTEXTOFCELLA = WM_USER + 240;
        public const int TX_TABLE_SETTEXTOFCELLA = WM_USER + 241;
        public const int TX_TABLE_GETROWSANDCOLS = WM_USER + 242;
        public const int TX_TABLE_FROMCARETPOS = WM_USER + 243;

        public const int TX_TABLE_GETATTROFCELL = WM_USER + 244;
        public const int TX_TABLE_SETATTROFCELL = WM_USER + 245;

        public const int TX_TABLE_GETNEXT = WM_USER + 246;
        public const int TX_TABLE_GETCELLPOSITION = WM_USER + 247;
        public const int TX_TABLE_GETLINELOCATION = WM_USER + 248;

        //
        // Headers and Footers 
        //
        public const int TX_HF_ACTIVATE = WM_USER + 260;
        public const int TX_HF_ENABLE = WM_USER + 261;
        public const int TX_HF_SELECT = WM_USER + 262;
        public const int TX_HF_GETPOSITION = WM_USER + 263;
        public const int TX_HF_SETPOSITION = WM_USER + 264;
        public const int TX_HF_DISABLE = WM_USER + 265;
        public const int TX_HF_ISHEADERORFOOTER = WM_USER + 266;
        public const int TX_HF_GETENABLED = WM_USER + 267;
        public const int TX_HF_GETACTIVATEDPAGE = WM_USER + 268;
    }

    /// <summary>
    /// Passed by reference to SendMessage, so the field order and types must match the native
    /// layout.
    /// </summary>
    private struct LINERECT
    {
        public int LineIndex;
        public RECT LineRect;
    }

    //
    //  API Methods
    //
    [DllImport("user32", EntryPoint = "SendMessage")]
    private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref LINERECT lr);

    /// <summary>
    /// Windows message processing method.
    /// </summary>
    /// <param name="m">The window message.</param>
    protected override void WndProc(ref Message m)
    {
        const int WM_MOUSEWHEEL = 0x20A;

        switch (m.Msg)
        {
            case WM_MOUSEWHEEL:
                // NOTE: TX Text Control has a bug which doesn't wheel the text if the control doesn't have focus.
                if (!Focused)
                    Focus();
                break;
        }

        // The wheel message always reaches the base, whether or not focus was just taken.
        base.WndProc(ref m);
    }

    private static string pageSizeFile;
    private static Dictionary<int, PageSizeInfo> pageSizeInfoLookup;
    private PointF? dpi;

    private static void LoadPageSizeInfoList()
    {
    }

    private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs e) where TEventArgs : EventArgs
    {
        // The delegate arrives as a parameter, so a handler that unsubscribes during the call
        // cannot make it null between the check and the invoke.
        if (handler != null)
            handler(this, e);
    }

    private void DrawPageShadow(Graphics g, Rectangle rcBorder)
    {
        if (GetPageSizeInfo() == null)
            return;
    }

    #region ISpellCheckableRichEditor members

    Control ISpellCheckableEditor.Control => this;

    bool ISpellCheckableEditor.HasMoreText()
    {
        // The spell checker is told there is no further text, so the whole Text is checked as one
        // block.
        return false;
    }

    bool ISpellCheckableEditor.HideSelection
    {
        get => HideSelection;
        set => HideSelection = value;
    }

    void ISpellCheckableEditor.Select(int start, int length)
    {
        // Start is set first so the length counts from the new start.
        Selection.Start = start;
        Selection.Length = length;
    }

    string ISpellCheckableEditor.SelectedText
    {
        get => Selection.Text;
        set => Selection.Text = value;
    }

    int ISpellCheckableEditor.SelectionLength
    {
        get => Selection.Length;
        set => Selection.Length = value;
    }

    int ISpellCheckableEditor.SelectionStart
    {
        get => Selection.Start;
        set => Selection.Start = value;
    }

    string ISpellCheckableEditor.Text
    {
        get => Text;
        set => Text = value;
    }

    void ISpellCheckableEditor.BeginSpell()
    {
    }

    void ISpellCheckableEditor.EndSpell()
    {
    }

    int ISpellCheckableRichEditor.GetBaselineOffset(CharRange error)
    {
        // Uses the font height whatever the error range or zoom.
        return Font.Height;
    }

    int ISpellCheckableRichEditor.GetCharIndexFromPosition(Point pt)
    {
        // Converts client pixels to twips (1440 per inch), undoes the zoom and adds the scroll
        // offset. At 96 DPI and Zoom 1, a point at X 96 maps to 1440 twips plus ScrollLocation.X.
        var location = new Point(
            (int) (pt.X * 1440f / Dpi.X / Zoom + RoundingFactor) + ScrollLocation.X,
            (int) (pt.Y * 1440f / Dpi.Y / Zoom + RoundingFactor) + ScrollLocation.Y);

        var textChar = TextChars.GetItem(location, true);
        // TextChars numbers characters from 1, so 1 is subtracted for the spell checker's 0-based
        // index. A miss returns 0, the same as the first character.
        return textChar != null ? textChar.Number - 1 : 0;
    }

    Point ISpellCheckableRichEditor.GetPositionFromCharIndex(int index)
    {
        // Out-of-range indexes and a null Text give Point.Empty, not an exception.
        if (index < 0 || Text == null || index >= Text.Length)
            return Point.Empty;

        var textChar = TextChars.GetItem(index + 1);
        if (textChar == null)
            return Point.Empty;

        // This is the inverse of GetCharIndexFromPosition. At Zoom 1 and 96 DPI, a character 1440
        // twips right of the scroll origin lands at pixel 96.
        return new Point(
            (int) ((textChar.Bounds.X - ScrollLocation.X) * Zoom * Dpi.X / 1440f + RoundingFactor),
            (int) ((textChar.Bounds.Y - ScrollLocation.Y) * Zoom * Dpi.Y / 1440f + RoundingFactor));
    }

    #endregion

    #region TxTextFontAttributes

    // ReSharper disable once InconsistentNaming
    private static class TxTextFontAttributes
    {
        public const int FA_NOCOMMONS = 0x0001;
        public const int FA_STANDARD = 0x0002;
        public const int FA_BOLD = 0x0004;
        public const int FA_ITALIC = 0x0008;
        public const int FA_UNDERLINE = 0x0010;
        public const int FA_STRIKEOUT = 0x0020;
        public const int FA_UL_DOUBLE = 0x0040;
        public const int FA_UL_WORDSONLY = 0x0080;
        public const int FA_UL_REDZIGZAG = 0x00010000;

        /// <summary>
        /// The NO* values below share bits with the PARTIAL* values further down (for example
        /// 0x0200, 0x0400 and 0x00020000). Whether a bit means "clear this" or "partly applied"
        /// depends on whether attributes are being set or read.
        /// </summary>
        public const int FA_UL_NOWORDSONLY = 0x0200;
        public const int FA_NOBOLD = 0x0400;
        public const int FA_NOITALIC = 0x0800;
        public const int FA_NOUNDERLINE = 0x1000;
        public const int FA_NOSTRIKEOUT = 0x2000;
        public const int FA_UL_NODOUBLE = 0x4000;
        public const int FA_UL_NOREDZIGZAG = 0x00020000;

        //  These are added flags. These flags are only returned by the 
        //  functions TX_GETFONTATTR and TX_GETFONTA but can NEVER be 
        //  set as a part of a global or partially font attribute.

        public const int FA_PARTIALNORMAL = 0x0200;
        public const int FA_PARTIALBOLD = 0x0400;
        public const int FA_PARTIALITALIC = 0x0800;
        public const int FA_PARTIALUNDERLINE = 0x1000;
        public const int FA_PARTIALSTRIKEOUT = 0x2000;
        public const int FA_UL_PARTIALDOUBLE = 0x4000;
        public const int FA_UL_PARTIALWORDSONLY = 0x8000;
        public const int FA_UL_PARTIALREDZIGZAG = 0x00020000;
    }

    /// <summary>
    /// Cancellable. StatusText is fixed when the arguments are constructed.
    /// </summary>
    public class ChangeCaseEventArgs : CancelEventArgs
    {
        public string StatusText { get; private set; }

        public ChangeCaseEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    #endregion

    #region PageSizeInfo nested classes

    public class PageSizeInfo
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public PageSizeInfo()
        {
        }

        /// <summary>
        ///     This constructor takes a single comma seperated line that represents the info for this object.
        ///     The line has the format "Scale, XMargin, YMargin, PageWidth, PageHeight"
        /// </summary>
        /// <param name="csvLine"></param>
        public PageSizeInfo(string csvLine)
        {
            // An empty line or one with fewer than five fields leaves every value at 0. Fields
            // past the fifth are ignored. "100, 10, 10, 850, 1100" gives Scale 100, margins 10,
            // and a page of 850 by 1100.
            if (string.IsNullOrEmpty(csvLine))
                return;

            var fields = csvLine.Split(',');
            if (fields.Length < 5)
                return;

            Scale = ParseField(fields[0]);
            XMargin = ParseField(fields[1]);
            YMargin = ParseField(fields[2]);
            PageWidth = ParseField(fields[3]);
            PageHeight = ParseField(fields[4]);
        }

        /// <summary>This is the page scale.</summary>
        public int Scale { get; set; }

        /// <summary>
        ///     This is the document x axis margin.
        /// </summary>
        public int XMargin { get; set; }

        /// <summary>
        ///     This is the document y axis margin.
        /// </summary>
        public int YMargin { get; set; }

        /// <summary>
        ///     The page width.
        ///     This measurement is one hundreth of an inch.
        /// </summary>
        public int PageWidth { get; set; }

        /// <summary>
        ///     The page height.
        ///     This measurement is one hundreth of an inch.
        /// </summary>
        public int PageHeight { get; set; }

        private static int ParseField(string field)
        {
            int value;
            // Trim allows spaces after commas, and the invariant culture makes parsing independent
            // of the user's locale. Text that is not an integer becomes 0.
            return int.TryParse(field.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    #endregion
}
