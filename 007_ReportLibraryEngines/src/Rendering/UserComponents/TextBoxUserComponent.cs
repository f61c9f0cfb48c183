/*
 * Single-line text box drawn as a user component, with two paths chosen by RenderControl. When
 * RenderControl is null, the component handles keys, mouse, caret, selection, scrolling, clipboard
 * and undo itself and paints through a shared screen device context. When it is set, input events
 * are forwarded to it and painting renders the text at scale into a bitmap. All text changes pass
 * through SetText, which raises TextChanged and repaints; typing, pasting, Backspace and Delete
 * push the previous text onto undoStack first. Caret and selection are character indexes turned
 * into pixels by measuring prefixes, and ScrollX shifts drawing left to keep the caret within
 * Width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using eldefen.Common.Library;
using eldefen.Common.PDFLib;
using eldefen.Common.Controls;
using eldefen.Common.Win32;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
    public class TextBoxUserComponent : UserComponent
    {
        #region Event Declarations

        /// <summary>
        /// Backing delegate for TextChanged, combined and removed by hand and invoked by
        /// OnTextChanged.
        /// </summary>
        private System.EventHandler textChanged;
        public event System.EventHandler TextChanged
        {
            add { this.textChanged = (System.EventHandler)System.Delegate.Combine(this.textChanged, value); }
            remove { this.textChanged = (System.EventHandler)System.Delegate.Remove(this.textChanged, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Fonts, screen graphics, handles and the context menu are wrapped in Lazy, so nothing is
        /// fetched from the render manager or created until first use.
        /// </summary>
        public TextBoxUserComponent(ReportEngineControl reportEngineControl) : base(reportEngineControl)
        {
            this.defaultFont = new eldefen.Common.Library.Lazy<System.Drawing.Font>(GetFallbackFont);
            // Reading DefaultFont forces the defaultFont lazy at once, so the fallback font is
            // read during construction.
            this.font = this.DefaultFont;
            this.text = "";

            this.textColor = System.Drawing.Color.Black;
            this.highlightColor = System.Drawing.SystemColors.Highlight;
            this.highlightTextColor = System.Drawing.SystemColors.HighlightText;

            this.screenGraphics = new eldefen.Common.Library.Lazy<System.Drawing.Graphics>(this.GetScreenGraphics);
            this.screenHdc = new eldefen.Common.Library.Lazy<System.IntPtr>(this.GetScreenHdc);
            this.fontHdc = new eldefen.Common.Library.Lazy<nint>(this.CreateFontHdc);
            this.contextMenu = new eldefen.Common.Library.Lazy<System.Windows.Forms.ContextMenu>(this.CreateContextMenu);

            this.undoStack = new List<string>();

            // Fills keyDownFactory; OnKeyDown looks key codes up there and ignores keys without an
            // entry.
            this.InitializeFactories();
        }

        #endregion

        #region Properties

        private string text;
        /// <summary>
        /// Assigning Text goes through SetText, so it raises TextChanged but records no undo entry
        /// and leaves caretIndex and the selection as they were.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.SetText(value);
            }
        }

        private eldefen.Common.Library.Lazy<System.Drawing.Font> defaultFont = null;
        private static System.Drawing.Font GetFallbackFont() { return eldefen.Common.Controls.LS.WinControls.RenderManager.Render.FallbackFont; }
        private System.Drawing.Font DefaultFont { get { return this.defaultFont.Value; } }

        private System.Drawing.Font font;
        public System.Drawing.Font Font
        {
            get
            {
                return this.font;
            }
            // A new font needs its own GDI font handle, so fontHdc becomes a fresh lazy that
            // creates the handle on next use; the caret is then resized and moved with the new
            // metrics.
            set
            {
                this.font = value;
                this.fontHdc = new eldefen.Common.Library.Lazy<nint>(this.CreateFontHdc);

                this.SetCaret();
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Lazily created GDI font handle for font, used with ScreenHdc for measuring and
        /// hit-testing.
        /// </summary>
        eldefen.Common.Library.Lazy<nint> fontHdc = null;
        private System.IntPtr FontHdc { get { return this.fontHdc.Value; } }

        /// <summary>
        /// Each colour setter repaints the component right away.
        /// </summary>
        private System.Drawing.Color textColor;
        public System.Drawing.Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;

                this.Invalidate(false);
            }
        }

        private System.Drawing.Color highlightColor;
        public System.Drawing.Color HighlightColor
        {
            get
            {
                return this.highlightColor;
            }
            set
            {
                this.highlightColor = value;

                this.Invalidate(false);
            }
        }

        private System.Drawing.Color highlightTextColor;
        public System.Drawing.Color HighlightTextColor
        {
            get
            {
                return this.highlightTextColor;
            }
            set
            {
                this.highlightTextColor = value;

                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Caret position as a character index from 0 to text.Length; SetCaretIndex and
        /// SetSelection ignore values above text.Length.
        /// </summary>
        private int caretIndex;

        /// <summary>
        /// Selection as a start index plus a character count; a length of 0 means no selection, and
        /// SetCaretIndex always resets it to 0.
        /// </summary>
        private int selectionStart;
        private int selectionLength;
        #endregion

        #region Overrides
        /// <summary>
        /// With RenderControl set, the text is drawn at render scale into a premultiplied-alpha
        /// bitmap of the scaled size, which is then drawn into Rectangle. Otherwise the fill, the
        /// selection highlight and the text go straight onto the shared screen HDC.
        /// </summary>
        protected override void OnPaint(ComponentPaintEventArgs e)
        {
            if (this.RenderControl != null)
            {
                int width = this.RenderControl.ScaleWidth(this.Rectangle.Width);
                int height = this.RenderControl.ScaleHeight(this.Rectangle.Height);

                System.Drawing.Bitmap printBitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                // The graphics is built lazily but is forced at once by the using below; it is
                // cleared to transparent and filled with FillColor before the quality settings are
                // applied.
                eldefen.Common.Library.Lazy<System.Drawing.Graphics> printGraphics = new eldefen.Common.Library.Lazy<System.Drawing.Graphics>(delegate()
                {
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(printBitmap);
                    g.Clear(System.Drawing.Color.Transparent);
                    using (System.Drawing.SolidBrush fillBrush = new System.Drawing.SolidBrush(this.FillColor))
                        g.FillRectangle(fillBrush, this.RenderControl.ScaleRectangle(this.Rectangle, RenderingUtilities.NULL_RELATIVE_SIZE));
                    g.ApplyRenderingQuality();
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    return g;
                });

                // The release action given with printHdc calls ReleaseHdc on the same bitmap
                // graphics; the using order disposes the inner LazyResource before the Graphics.
                System.IntPtr printHdc = LazyResource.Create(() => RenderingUtilities.GetGraphicsHandle(printGraphics.Value), h => printGraphics.Value.ReleaseHdc());

                using (System.Drawing.Graphics graphics = printGraphics.Value)
                using (new LazyResource(printHdc))
                {
                    // The font is duplicated at e.ScaleRatio so the text size follows the render
                    // scale, and the copy is disposed after the draw.
                    using (System.Drawing.Font f = this.RenderControl.DuplicateFontWithSize(this.Font, (float)(e.ScaleRatio)))
                    RenderingUtilities.DrawString(printHdc, this.Text, new System.Drawing.Point(), this.TextColor, this.Alignment, this.RenderControl.ScaleRectangle(this.Rectangle), f, graphics,
                        eldefen.Common.PDFLib.PDFTextRenderingMode.Fill);
                }

                // The source is the whole scaled bitmap and the destination is the unscaled
                // Rectangle, so the bitmap is fitted back into the component's area.
                e.Graphics.DrawImage(printBitmap, this.Rectangle, new System.Drawing.Rectangle(0, 0, printBitmap.Width, printBitmap.Height), System.Drawing.GraphicsUnit.Pixel);
                printBitmap.Dispose();
            }
            else
            {
                // Screen path: the graphics and HDC are taken straight from the render manager,
                // and the HDC is wrapped with ReleaseScreenHdc as its release action.
                System.Drawing.Graphics graphics = GetScreenGraphics();
                System.IntPtr hdc = GetScreenHdc();

                using (LazyResource<System.IntPtr> resource1 = new LazyResource<System.IntPtr>(() => hdc, ReleaseScreenHdc))
                {
                    RenderingUtilities.FillRectangle(hdc, this.Rectangle, this.FillColor);

                    // Scrolling applies only while focused; an unfocused box is drawn from its
                    // first character.
                    bool cursorVisible = (this.attribute & UserComponentAttribute.Focused) == UserComponentAttribute.Focused;

                    int scroll = cursorVisible ? this.ScrollX : 0;

                    // With a selection, the text is drawn in three runs: the part before the
                    // selection, the selected part over a highlight-filled rectangle, and the
                    // rest. Each run starts after the measured widths of the runs before it, minus
                    // the scroll. For example, "abcdef" with start 2 and length 2 draws "ab", then
                    // "cd" at X plus the width of "ab", then "ef" after both. Run heights are 1.2
                    // times the measured height.
                    if (this.selectionLength > 0)
                    {
                        System.Drawing.Size size = this.MeasureText(this.text.Substring(0, this.selectionStart));
                        System.Drawing.Size selectSize = this.MeasureText(this.text.Substring(this.selectionStart, this.selectionLength));

                        RenderingUtilities.FillRectangle(hdc,
                            new System.Drawing.Rectangle(this.X + size.Width - scroll, this.Y, selectSize.Width, (int)(selectSize.Height * 1.2f)),
                            this.highlightColor);

                        this.DrawText(hdc, this.text.Substring(0, this.selectionStart), new System.Drawing.Rectangle(this.X - scroll, this.Y, size.Width, (int)(size.Height * 1.2f)),
                            this.textColor, new System.Drawing.Rectangle(this.X, this.Y, this.Width, this.Height));

                        this.DrawText(hdc, this.text.Substring(this.selectionStart, this.selectionLength), new System.Drawing.Rectangle(this.X + size.Width - scroll, this.Y, selectSize.Width, (int)(selectSize.Height * 1.2f)),
                            this.highlightTextColor, new System.Drawing.Rectangle(this.X + size.Width - scroll, this.Y, selectSize.Width, (int)(selectSize.Height * 1.2f)));

                        this.DrawText(hdc, this.text.Substring(this.selectionStart + this.selectionLength, this.text.Length - (this.selectionStart + this.selectionLength)), new System.Drawing.Rectangle(this.X + size.Width + selectSize.Width - scroll, this.Y, this.Width, this.Height),
                            this.textColor, new System.Drawing.Rectangle(this.X, this.Y, this.Width, this.Height));
                    }
                    else
                    {
                        this.DrawText(hdc, this.text, new System.Drawing.Rectangle(this.X - scroll, this.Y, this.Width, this.Height), this.textColor,
                            new System.Drawing.Rectangle(this.X, this.Y, this.Width, this.Height));
                    }
                }

                e.Graphics.DrawImage(this.screenBitmap, this.X, this.Y);
            }
        }

        /// <summary>
        /// Local path only: a double click selects the whole text with the caret at its end.
        /// </summary>
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.RenderControl == null)
            {
                this.SetSelection(0, this.text.Length, this.text.Length);
                this.SetCaret();
            }

            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Set to true only for the duration of the TextChanged call inside SetText.
        /// </summary>
        bool settingTextInternal = false;
        /// <summary>
        /// Local path: calls Dispatcher.CheckThread, then runs the keyDownFactory action for the
        /// key code if there is one. With RenderControl set, the event is forwarded instead. The
        /// base handler runs in both cases.
        /// </summary>
        protected internal override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (this.RenderControl == null)
            {
                this.Dispatcher.CheckThread();

                System.Action<System.Windows.Forms.KeyEventArgs> action;

                if (this.keyDownFactory.TryGetValue(e.KeyCode, out action))
                {
                    action(e);
                }
            }
            else
            {
                this.RenderControl.SendEvent(e);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Characters accepted by RenderingUtilities.IsCharacter are inserted at the caret through
        /// InsertText, which replaces any selection and records undo, and the event is marked
        /// handled.
        /// </summary>
        protected internal override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.RenderControl == null)
            {
                this.Dispatcher.CheckThread();


                if (RenderingUtilities.IsCharacter(e.KeyChar))
                {
                    this.InsertText(new string(e.KeyChar, 1));

                    e.Handled = true;
                }
            }
            else
            {
                this.RenderControl.SendEvent(e);
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Character index where the last local mouse press landed.
        /// </summary>
        int mouseHighlightAnchorIndex = 0;
        /// <summary>
        /// Local path: every press ends highlighting, a right press also opens the context menu,
        /// and the caret moves to the character under the pointer without the extra scroll.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.RenderControl == null)
            {
                this.Dispatcher.CheckThread();

                this.highlighting = false;

                if (e.Button == System.Windows.Forms.MouseButtons.Right && this.ContextMenu != null)
                {
                    // The menu position is clamped: x to no further than the box's right edge in
                    // form coordinates, and y to the form's client height less its horizontal
                    // padding, minus the box's Y.
                    eldefen.Common.Library.Lazy<int> y = new eldefen.Common.Library.Lazy<int>(() => this.reportEngineControl.Form.ClientRectangle.Height - this.reportEngineControl.Form.Padding.Horizontal);

                    this.ContextMenu.Show(this.reportEngineControl.Form,
                        new System.Drawing.Point(System.Math.Min(e.X, this.reportEngineControl.Form.PointToClient(this.RealScreenPosition).X + this.Width),
                            System.Math.Min(e.Y, y.Value - this.Y)));
                }


                // The press point is offset by the component's on-screen position converted to
                // form-client coordinates before it is hit-tested.
                int index = this.GetIndexAtScreenPoint(new System.Drawing.PointF(e.X + this.reportEngineControl.Form.PointToClient(this.RealScreenPosition).X, e.Y + this.reportEngineControl.Form.PointToClient(this.RealScreenPosition).Y));
                this.mouseHighlightAnchorIndex = index;

                this.SetCaretIndex(index, false);
            }
            else
            {
                this.RenderControl.SendEvent(e);
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// OnPaint scrolls only while focused, so both focus handlers repaint; gaining focus also
        /// recomputes the caret.
        /// </summary>
        protected override void OnGotFocus()
        {
            this.SetCaret();
            this.Invalidate(false);

            base.OnGotFocus();
        }

        protected internal override void OnLostFocus()
        {
            this.Invalidate(false);

            base.OnLostFocus();
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.RenderControl == null)
            {
                this.Dispatcher.CheckThread();

            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Each unit of horizontal wheel movement scrolls 30 pixels the opposite way, and ScrollX
        /// stops at 0; for example, X of -2 adds 60.
        /// </summary>
        protected override void MouseScroll(System.Drawing.Point mousePoint)
        {
            this.ScrollX += -mousePoint.X * 30;
        }

        /// <summary>
        /// Disposes the screen bitmap and, through DestroyContextMenu, the context menu with all of
        /// its items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.screenBitmap != null)
                {
                    this.screenBitmap.Dispose();
                    this.screenBitmap = null;
                }

                if (this.contextMenu != null)
                    this.DestroyContextMenu(this.ContextMenu);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises TextChanged with empty arguments when there are subscribers; derived classes can
        /// override it to react first.
        /// </summary>
        protected virtual void OnTextChanged()
        {
            if (this.textChanged != null)
                this.textChanged(this, System.EventArgs.Empty);
        }
        #endregion

        #region Functions

        /// <summary>
        /// Pixel x of a caret at index, as the padded measured width of the first index characters.
        /// Both branches measure with ScreenHdc and FontHdc. index must lie between 0 and
        /// text.Length, or Substring throws.
        /// </summary>
        public int GetTextPositionAtIndex(int index)
        {
            using (new LazyResource<System.IntPtr>(this.ScreenHdc))
                return (this.RenderControl == null ? this.MeasureText(this.ScreenHdc, this.text.Substring(0, index)) : this.MeasureText(this.text.Substring(0, index))).Width;
        }

        /// <summary>
        /// Maps a point to a character index by searching prefix lengths. X is shifted by ScrollX
        /// and made relative to the box, then text[0..moveSize] is measured. A point left of that
        /// end halves the gap back toward offset; a point right of it moves offset up to moveSize
        /// and moveSize halfway to the full length. For example, with 10-pixel characters in
        /// 8-character text, x 40 goes 8, then 4, and returns 4, while x 85 returns 8.
        /// </summary>
        public int GetIndexAtScreenPoint(System.Drawing.PointF point)
        {
            point.X += this.ScrollX;

            int offset = 0;
            int moveSize = this.text.Length;

            eldefen.Common.Library.Lazy<string> text = new eldefen.Common.Library.Lazy<string>(() => this.Text);

            using (new LazyResource<System.IntPtr>(this.ScreenHdc))
            while (true)
            {
                int textLocation = RenderingUtilities.GetGraphicsTextLocation(this.ScreenHdc, text.Value.Substring(0, moveSize), this.FontHdc);

                // A zero measurement, as for empty text, returns index 0.
                if (textLocation == 0)
                    return 0;

                if (point.X - this.X < textLocation)
                {
                    moveSize = offset + (moveSize - offset) / 2;
                }
                else if (point.X - this.X > textLocation)
                {
                    // A point past the end of the whole text returns text.Length.
                    if (moveSize == text.Value.Length)
                        return text.Value.Length;

                    int center = text.Value.Length - (text.Value.Length - moveSize) / 2;

                    offset = moveSize;
                    moveSize = center;
                }
                else
                {
                    return moveSize;
                }
            }
        }

        System.Drawing.Bitmap screenBitmap;
        eldefen.Common.Library.Lazy<System.Drawing.Graphics> screenGraphics = null;
        private System.Drawing.Graphics ScreenGraphics { get { return this.screenGraphics.Value; } }
        private System.Drawing.Graphics GetScreenGraphics() { return eldefen.Common.Controls.LS.WinControls.RenderManager.Render.ScreenGraphics; }

        eldefen.Common.Library.Lazy<System.IntPtr> screenHdc = null;
        private System.IntPtr ScreenHdc { get { return this.screenHdc.Value; } }
        private System.IntPtr GetScreenHdc() { return eldefen.Common.Controls.LS.WinControls.RenderManager.Render.ScreenHdc; }
        /// <summary>
        /// Hands the HDC back through ReleaseHdc on the render manager's shared ScreenGraphics.
        /// </summary>
        private static void ReleaseScreenHdc(System.IntPtr ptr) { eldefen.Common.Controls.LS.WinControls.RenderManager.Render.ScreenGraphics.ReleaseHdc(ptr); }

        public override bool AcceptsFocus
        {
            get { return false; }
        }

        /// <summary>
        /// The render path leaves the caret to RenderControl with 1.2 times Width. The local path
        /// makes a 1-pixel caret 1.2 times Height tall, scrolls first, and then places it at X plus
        /// the caret's text position minus scrollX. The order matters because the position uses the
        /// updated scroll.
        /// </summary>
        private void SetCaret()
        {
            if (this.RenderControl != null)
                this.RenderControl.SetCaret((int)(this.Width * 1.2f));
            else
            {
                this.UserControl.Caret.Size = new System.Drawing.Size(1, (int)(this.Height * 1.2f));

                this.ScrollToCaret();
                this.UserControl.Caret.Position = new System.Drawing.Point(this.X + this.GetTextPositionAtIndex(this.caretIndex) - this.scrollX, this.Y);
            }
        }

        /// <summary>
        /// Keeps the caret visible on the local path. A caret past the right edge, or left of the
        /// scroll, is re-centred by scrolling to its position minus half the width; the scroll is
        /// then capped at the full text width and floored at 0. For example, Width 100, a caret at
        /// 250 px and ScrollX 0 give ScrollX 200.
        /// </summary>
        protected void ScrollToCaret()
        {
            if (this.RenderControl == null)
            {
                if (this.GetTextPositionAtIndex(this.caretIndex) - this.ScrollX > this.Width)
                {
                    this.ScrollX = this.GetTextPositionAtIndex(this.caretIndex) - this.Width / 2;
                }

                if (this.ScrollX > this.MeasureText(this.text).Width)
                {
                    this.ScrollX = this.MeasureText(this.text).Width;
                }

                if (this.GetTextPositionAtIndex(this.caretIndex) < this.ScrollX)
                {
                    this.ScrollX = this.GetTextPositionAtIndex(this.caretIndex) - this.Width / 2;
                }

                if (this.ScrollX < 0)
                {
                    this.ScrollX = 0;
                }
            }
        }

        /// <summary>
        /// Screen rectangle of the box. The local path converts X and Y through PointToScreen and
        /// keeps the unscaled size; the render path scales Rectangle and converts its corner
        /// through RenderControl's owner.
        /// </summary>
        protected System.Drawing.Rectangle GetTextScreenPosition()
        {
            if (this.RenderControl == null)
            {
                System.Drawing.Point point = this.PointToScreen(new System.Drawing.Point(this.X, this.Y));

                return new System.Drawing.Rectangle(point.X, point.Y, this.Width, this.Height);
            }
            else
            {
                eldefen.Common.Library.Lazy<System.Drawing.Rectangle> realRectangle = new eldefen.Common.Library.Lazy<System.Drawing.Rectangle>(() => this.RenderControl.ScaleRectangle(this.Rectangle));

                return new System.Drawing.Rectangle(this.RenderControl.Owner.PointToScreen(new System.Drawing.Point(realRectangle.Value.X, realRectangle.Value.Y)),
                    this.RenderControl.ScaleSize(this.Rectangle.Size));
            }
        }

        #region Clipboard
        /// <summary>
        /// Local path: reads the clipboard and raises enable or disable events for the edit
        /// commands. Paste and select all are enabled when the clipboard has text or the selection
        /// length equals enumHandlingLength.WHOLE; undo is enabled when undoStack is non-empty;
        /// cut, copy and delete are enabled when there is a selection. The render path instead
        /// sends an event that sets RenderControl's caret.
        /// </summary>
        public override void RefreshCaret()
        {
            if (this.RenderControl == null)
            {
                eldefen.Common.Win32.Clipboard.Open();
                // The clipboard is opened and closed around a single read, and a null read counts
                // as empty.
                string s = eldefen.Common.Win32.Clipboard.GetTextData() ?? "";
                eldefen.Common.Win32.Clipboard.Close();

                if (s != "")
                {
                    this.RaisePasteEnabled(this, new System.EventArgs());
                    this.RaiseSelectAllEnabled(this, new System.EventArgs());
                }
                else
                {
                    if (this.selectionLength == enumHandlingLength.WHOLE.AsInt())
                    {
                        this.RaisePasteEnabled(this, new System.EventArgs());
                        this.RaiseSelectAllEnabled(this, new System.EventArgs());
                    }
                    else
                    {
                        this.RaisePasteDisabled(this, new System.EventArgs());
                        this.RaiseSelectAllDisabled(this, new System.EventArgs());
                    }
                }

                if (this.undoStack.Count > 0)
                {
                    this.RaiseUndoEnabled(this, new System.EventArgs());
                }
                else
                {
                    this.RaiseUndoDisabled(this, new System.EventArgs());
                }

                if (this.selectionLength > 0)
                {
                    this.RaiseCutEnabled(this, new System.EventArgs());
                    this.RaiseCopyEnabled(this, new System.EventArgs());
                    this.RaiseDeleteEnabled(this, new System.EventArgs());
                }
                else
                {
                    this.RaiseCutDisabled(this, new System.EventArgs());
                    this.RaiseCopyDisabled(this, new System.EventArgs());
                    this.RaiseDeleteDisabled(this, new System.EventArgs());
                }


                // Because of short-circuiting, attribute is reassigned with FillAttribute's result
                // only when typing is set and reportEngineControl is non-null. If that changes it,
                // a shown menu is hidden; otherwise typing is cleared and a shown menu is shown
                // again at the form's origin.
                if (this.typing && this.reportEngineControl != null && (this.attribute != (attribute = UserComponent.FillAttribute(this.attribute, UserComponentAttribute.Focused))))
                {
                    if (this.ContextMenu != null && this.contextMenuShown)
                        this.ContextMenu.Hide();
                }
                else
                {
                    this.typing = false;

                    if (this.ContextMenu != null && this.contextMenuShown)
                        this.ContextMenu.Show(this.reportEngineControl.Form, new System.Drawing.Point(0, 0));
                }
            }
            else
            {
                // The render path only asks RenderControl to set its caret, using 1.2 times Width.
                this.RenderControl.SendEvent(new eldefen.Common.PDFLib.PDFUserComponentEvent() { Event = (evt) => this.RenderControl.SetCaret((int)(this.Width * 1.2f)) });
            }
        }

        /// <summary>
        /// Copies the selection to the clipboard, then removes it; no undo entry is pushed here.
        /// </summary>
        public override void Cut()
        {
            if(this.selectionLength > 0)
            {
                eldefen.Common.Win32.Clipboard.SetTextData(this.text.Substring(this.selectionStart, this.selectionLength));

                this.DeleteSelection();
            }
        }

        public override void Copy()
        {
            if (this.selectionLength > 0)
            {
                eldefen.Common.Win32.Clipboard.SetTextData(this.text.Substring(this.selectionStart, this.selectionLength));
            }
        }

        /// <summary>
        /// Inserts clipboard text at the caret through InsertText, so it replaces any selection and
        /// records undo; any exception during the read or the insert is caught and the text stays
        /// as it was.
        /// </summary>
        public override void Paste()
        {
            try
            {
                this.InsertText(eldefen.Common.Win32.Clipboard.GetTextData() ?? "");
            }
            catch { }
        }

        /// <summary>
        /// Local path only: restores the last pushed text, pops it, and clamps the caret to the
        /// restored length, which also clears the selection. Each entry is the whole text as it was
        /// before one edit, so each call steps back one edit.
        /// </summary>
        public override void Undo()
        {
            if (this.RenderControl == null)
            {
                if (this.undoStack.Count > 0)
                {
                    string text = this.undoStack[this.undoStack.Count - 1];

                    this.SetText(text);
                    this.undoStack.RemoveAt(this.undoStack.Count - 1);

                    this.SetCaretIndex(System.Math.Min(this.caretIndex, this.text.Length));
                }
            }
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// Every call adds one entry, and only Undo removes entries.
        /// </summary>
        private void AddUndoStack()
        {
            this.undoStack.Add(this.text);
        }

        /// <summary>
        /// Stores the text, raises TextChanged with settingTextInternal set for that call, then
        /// repaints; callers handle the caret and undo themselves.
        /// </summary>
        private void SetText(string text)
        {
            this.text = text;

            this.settingTextInternal = true;
            this.OnTextChanged();
            this.settingTextInternal = false;

            this.Invalidate(false);
        }

        private void InsertChar(char c)
        {
            this.AddUndoStack();

            if (this.selectionLength > 0)
                this.DeleteSelection();

            this.SetText(this.text.Insert(this.caretIndex, new string(c, 1)));

            this.SetCaretIndex(this.caretIndex + 1);
        }

        /// <summary>
        /// Undo is pushed before the selection is removed, so one Undo restores the text as it was
        /// before both steps. For example, "hello" with "ell" selected and "a" typed becomes "hao"
        /// with the caret at 2, and Undo gives back "hello".
        /// </summary>
        private void InsertText(string text)
        {
            this.AddUndoStack();

            if (this.selectionLength > 0)
                this.DeleteSelection();

            this.SetText(this.text.Insert(this.caretIndex, text));

            this.SetCaretIndex(this.caretIndex + text.Length);
        }

        /// <summary>
        /// Built on first access to ContextMenu, which also creates the six menu items.
        /// </summary>
        eldefen.Common.Library.Lazy<System.Windows.Forms.ContextMenu> contextMenu;
        private bool contextMenuShown = false;
        private System.Windows.Forms.ContextMenu ContextMenu { get { return this.contextMenu.Value; } }

        /// <summary>
        /// An index above text.Length is ignored but still clears the selection and refreshes the
        /// caret. SetCaret already scrolls on the local path, so scrollToCaret controls only the
        /// second scroll and the repaint.
        /// </summary>
        protected void SetCaretIndex(int caretIndex, bool scrollToCaret = true)
        {
            if (caretIndex < this.text.Length + 1)
                this.caretIndex = caretIndex;

            this.selectionLength = 0;

            this.SetCaret();

            if (this.RenderControl == null && scrollToCaret)
            {
                this.ScrollToCaret();
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Start and length are kept only when start plus length is at most text.Length, and the
        /// caret only when it lies within the text. For example, on "abc", (1, 2, 3) selects "bc"
        /// with the caret at the end, while (2, 2, 3) keeps the old selection but still moves the
        /// caret.
        /// </summary>
        protected void SetSelection(int start, int length, int caretIndex, bool scrollToCaret = true)
        {
            if (start + length < this.text.Length + 1)
            {
                this.selectionStart = start;
                this.selectionLength = length;
            }

            if (caretIndex < this.text.Length + 1)
                this.caretIndex = caretIndex;

            this.SetCaret();

            if (this.RenderControl == null)
            {
                if (scrollToCaret)
                {
                    this.ScrollToCaret();
                }
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// Removes the selected characters and sets caretIndex to the selection start without
        /// pushing undo or redrawing the caret; callers that need either do it themselves.
        /// </summary>
        private void DeleteSelection()
        {
            string firstHalf = this.text.Substring(0, this.selectionStart);
            string secondHalf = this.text.Substring(this.selectionStart + this.selectionLength, this.text.Length - (this.selectionStart + this.selectionLength));

            this.caretIndex = this.selectionStart;
            this.selectionLength = 0;

            this.SetText(firstHalf + secondHalf);
        }

        /// <summary>
        /// Forward delete: removes the selection if there is one, otherwise the character after the
        /// caret, and does nothing at the end of the text. For example, "abc" with the caret at 1
        /// becomes "ac" with the caret still at 1.
        /// </summary>
        private void Delete(System.Windows.Forms.KeyEventArgs e)
        {
            if (this.text.Length > 0)
            {
                if (this.selectionLength > 0)
                {
                    this.AddUndoStack();
                    this.DeleteSelection();
                    // DeleteSelection leaves selectionStart unchanged, so this places and redraws
                    // the caret where the removed text began.
                    this.SetCaretIndex(this.selectionStart);

                    return;
                }

                if (this.caretIndex != this.text.Length)
                {
                    this.AddUndoStack();
                    string firstHalf = this.text.Substring(0, this.caretIndex);
                    string secondHalf = this.text.Substring(this.caretIndex + 1, this.text.Length - (this.caretIndex + 1));

                    this.SetText(firstHalf + secondHalf);
                }
            }
        }

        /// <summary>
        /// Removes the selection if there is one, otherwise the character before the caret. For
        /// example, "abc" with the caret at 2 becomes "ac" with the caret at 1; at index 0 nothing
        /// happens.
        /// </summary>
        private void Backspace(System.Windows.Forms.KeyEventArgs e)
        {
            if (this.selectionLength > 0)
            {
                this.AddUndoStack();
                this.DeleteSelection();
                this.SetCaretIndex(this.selectionStart);

                return;
            }

            if (this.caretIndex > 0)
            {
                this.AddUndoStack();
                string firstHalf = this.text.Substring(0, this.caretIndex - 1);
                string secondHalf = this.text.Substring(this.caretIndex, this.text.Length - this.caretIndex);

                this.SetText(firstHalf + secondHalf);

                this.SetCaretIndex(this.caretIndex - 1);
            }
        }

        /// <summary>
        /// Without Shift, an existing selection collapses instead of moving: a caret at the
        /// selection start jumps to its end, and a caret anywhere else goes to its start. ArrowLeft
        /// uses the same collapse rule.
        /// </summary>
        private void ArrowRight(System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Shift && this.selectionLength > 0)
            {
                if (this.caretIndex == this.selectionStart)
                    this.SetCaretIndex(this.selectionStart + this.selectionLength);
                else
                    this.SetCaretIndex(this.selectionStart);

                return;
            }

            if (this.caretIndex < this.text.Length)
            {
                // Shift extends the selection one character to the right instead of moving the
                // caret.
                if (!e.Shift)
                    this.SetCaretIndex(this.caretIndex + 1);
                else
                    this.HighlightRight();
            }
        }

        private void ArrowLeft(System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Shift && this.selectionLength > 0)
            {
                if (this.caretIndex == this.selectionStart)
                    this.SetCaretIndex(this.selectionStart + this.selectionLength);
                else
                    this.SetCaretIndex(this.selectionStart);

                return;
            }

            if (this.caretIndex > 0)
            {
                if (!e.Shift)
                    this.SetCaretIndex(this.caretIndex - 1);
                else
                    this.HighlightLeft();
            }
        }

        /// <summary>
        /// Shift+Home selects from 0 up to the caret and puts the caret at 0; plain Home only moves
        /// the caret.
        /// </summary>
        private void Home(System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Shift)
            {
                this.SetCaretIndex(0);
            }
            else
            {
                this.SetSelection(0, this.caretIndex, 0);
            }
        }

        /// <summary>
        /// Shift+End selects from the caret to the end of the text and puts the caret at the end.
        /// </summary>
        private void End(System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Shift)
            {
                this.SetCaretIndex(this.text.Length);
            }
            else
            {
                this.SetSelection(this.caretIndex, this.text.Length - (this.caretIndex), this.text.Length);
            }
        }

        /// <summary>
        /// Extends the selection by one character to the left and moves the caret onto it; for
        /// example, a caret at 3 with no selection selects index 2 and moves the caret to 2.
        /// </summary>
        private void HighlightLeft()
        {
            if (this.caretIndex != 0)
            {
                this.SetSelection(this.caretIndex - 1, this.selectionLength + 1, this.caretIndex - 1);
            }
        }

        /// <summary>
        /// Starts a selection at the caret, or keeps an existing start, then adds one to its length
        /// and advances the caret. For example, a caret at 1 with no selection selects index 1 and
        /// moves the caret to 2.
        /// </summary>
        private void HighlightRight()
        {
            if (this.caretIndex != this.text.Length)
            {
                this.SetSelection(this.selectionLength > 0 ? this.selectionStart : this.caretIndex, this.selectionLength + 1, this.caretIndex + 1);
            }
        }

        private void DrawText(System.IntPtr hdc, string text, System.Drawing.Rectangle position, System.Drawing.Color textColor, System.Drawing.Rectangle clipRectangle)
        {
            // A GDI font handle of this draw's own, so the one FontHdc keeps for measuring stays valid.
            System.IntPtr font = this.CreateFontHdc();

            // Alignment is set on the HDC before each write, so the left edge of position is where
            // the run starts; the run is clipped to clipRectangle.
            RenderingUtilities.SetTextAlign(hdc, RenderingUtilities.TextAlignment.TA_LEFT);
            RenderingUtilities.Write(hdc, text, position, new System.Drawing.Color[] { textColor }, font, clipRectangle);

            // The draw's font handle is a GDI object, so it is deleted as one.
            NativeMethods.DeleteObject(font);
        }

        /// <summary>
        /// Measures with one period added on each side, so every width includes two periods even
        /// for an empty string, and the wrap width is 1.2 times Width. Caret and selection
        /// positions both use this padded measure, so they line up with each other.
        /// </summary>
        private System.Drawing.Size MeasureText(string text)
        {
            using (new LazyResource<System.IntPtr>(this.ScreenHdc))
                return RenderingUtilities.MeasureString(this.ScreenHdc, "." + text + ".", (int)(this.Width * 1.2f), this.FontHdc).ToSize();
        }

        /// <summary>
        /// Same padded measure on a caller-supplied HDC, with no ScreenHdc scope of its own.
        /// </summary>
        private System.Drawing.Size MeasureText(System.IntPtr hdc, string text)
        {
            return RenderingUtilities.MeasureString(hdc, "." + text + ".", (int)(this.Width * 1.2f), this.FontHdc).ToSize();
        }

        int scrollX = 0;
        /// <summary>
        /// Negative values are stored as 0, and every assignment repaints, even when the value
        /// doesn't change.
        /// </summary>
        private int ScrollX { get { return this.scrollX; } set { if (value < 0) value = 0; this.scrollX = value; this.Invalidate(false); } }

        /// <summary>
        /// Maps a key code to its handler. KeyCode carries no modifier flags, so each handler reads
        /// Ctrl and Shift from its KeyEventArgs.
        /// </summary>
        Dictionary<Keys, System.Action<KeyEventArgs>> keyDownFactory;
        private void InitializeFactories()
        {
            this.keyDownFactory = new Dictionary<Keys, System.Action<KeyEventArgs>>();
            {
                // Ctrl+A selects using enumHandlingLength.WHOLE as the length and
                // enumRenderingState.SEGMENT_COUNTER as the caret; plain A has an entry that does
                // nothing here, so the character itself comes through OnKeyPress.
                this.keyDownFactory[Keys.A] = e => { if (e.Control) { this.SetSelection(0, enumHandlingLength.WHOLE.AsInt(), enumRenderingState.SEGMENT_COUNTER.AsInt()); this.SetCaret(); } };
            }
            {
                this.keyDownFactory[Keys.Back] = this.Backspace;
                this.keyDownFactory[Keys.Delete] = this.Delete;
            }
            {
                this.keyDownFactory[Keys.Left] = ArrowLeft;
                this.keyDownFactory[Keys.Right] = ArrowRight;

                this.keyDownFactory[Keys.Home] = Home;

                this.keyDownFactory[Keys.End] = End;
            }
        }
        /// <summary>
        /// Each call creates a new font handle for the current font from ScreenGraphics; FontHdc
        /// caches one, while DrawText creates and deletes its own.
        /// </summary>
        private System.IntPtr CreateFontHdc() { return RenderingUtilities.GetGraphicsFontHandle(this.ScreenGraphics, this.font); }
        private void SelectFontIntoHdc(System.IntPtr hdc) { RenderingUtilities.SelectObject(hdc, RenderingUtilities.GetGraphicsFontHandle(this.screenGraphics.Value, this.font)); }
        #endregion

        #region Events
        private void selectAllMenu_Click(object sender, System.EventArgs e)
        {
            this.SetSelection(0, this.text.Length, this.text.Length);
        }

        /// <summary>
        /// The Delete menu item removes the selection through DeleteSelection alone, so no undo
        /// entry is pushed.
        /// </summary>
        private void deleteMenu_Click(object sender, EventArgs e)
        {
            this.DeleteSelection();
        }

        private void pasteMenu_Click(object sender, EventArgs e)
        {
            this.Paste();
        }

        private void copyMenu_Click(object sender, EventArgs e)
        {
            this.Copy();
        }

        private void cutMenu_Click(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void undoMenu_Click(object sender, EventArgs e)
        {
            this.Undo();
        }
        #endregion

        #region Private Members
        private List<string> undoStack = null;
        private bool typing = false;

        /// <summary>
        /// Builds the Undo, Cut, Copy, Paste, Delete and Select All items, with separators after
        /// Undo and before Select All, and keeps the six items in fields.
        /// </summary>
        private System.Windows.Forms.ContextMenu CreateContextMenu()
        {
            this.undoMenu = new MenuItem("Undo", this.undoMenu_Click);
            this.cutMenu = new MenuItem("Cut", this.cutMenu_Click);
            this.copyMenu = new MenuItem("Copy", this.copyMenu_Click);
            this.pasteMenu = new MenuItem("Paste", this.pasteMenu_Click);
            this.deleteMenu = new MenuItem("Delete", this.deleteMenu_Click);
            this.selectAllMenu = new MenuItem("Select All", this.selectAllMenu_Click);

            return new System.Windows.Forms.ContextMenu(new MenuItem[]
            {
                this.undoMenu,
                new MenuItem("-"),
                this.cutMenu,
                this.copyMenu,
                this.pasteMenu,
                this.deleteMenu,
                new MenuItem("-"),
                this.selectAllMenu
            });
        }

        MenuItem undoMenu;
        MenuItem cutMenu;
        MenuItem copyMenu;
        MenuItem pasteMenu;
        MenuItem deleteMenu;
        MenuItem selectAllMenu;

        /// <summary>
        /// Disposes a menu bottom-up: each child item with its own children first, then the menu
        /// itself. The items are copied to an array before the loop, so MenuItems is not enumerated
        /// while items are being disposed.
        /// </summary>
        void DestroyContextMenu(System.Windows.Forms.Menu menu)
        {
            foreach (System.Windows.Forms.Menu item in menu.MenuItems.Cast<System.Windows.Forms.MenuItem>().ToArray())
                this.DestroyContextMenu(item);

            menu.Dispose();
        }
        #endregion
    }
}
