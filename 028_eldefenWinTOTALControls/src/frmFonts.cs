/*
 * A font dialog for picking a family, style, size, underline, strikeout and a colour, with a live
 * sample. The caller must set Font before the form loads, may set ShowColor and AllowSimulations,
 * and reads Font and Color after OK. On load, selecting the starting family fires the family
 * handler, which refills the style list and computes a preview size; SelectFontStyleAndSize then
 * mirrors m_Font into the lists, boxes and checkboxes. Every later change rebuilds m_FontSample
 * and goes through DrawSample, and OK copies m_FontSample into Font. m_bLoading keeps the
 * checkbox, colour and size handlers quiet until loading ends.
 */
using System ;
using System.Drawing ;
using System.Collections ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Runtime.InteropServices ;
using System.Windows.Forms ;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Summary description for frmFonts.
	/// </summary>
	public class frmFonts : System.Windows.Forms.Form
	{
		/// <summary>
		/// The font being built; every handler rewrites it, DrawSample has the last say, and
		/// btnOK_Click returns it.
		/// </summary>
		private Font m_FontSample = null;
		/// <summary>
		/// The font passed in and, after OK, the chosen one. frmFonts_Load and
		/// SelectFontStyleAndSize dereference it, so it must be set before the form loads.
		/// </summary>
		private Font m_Font = null;
		private FontFamily[] m_oFontFamilies ;
		/// <summary>
		/// Stays true until frmFonts_Load finishes. Selecting the initial font, style and colour
		/// raises events, and the checkbox, colour and size handlers return at once while this is
		/// set.
		/// </summary>
		private bool m_bLoading  = true ;
		/// <summary>
		/// Read only in frmFonts_Load, so ShowColor has an effect only if it is set before the form
		/// loads.
		/// </summary>
		private bool m_bShowColor  = true;
		private bool m_bShowEffects  = true ;
		/// <summary>
		/// Changed only by cboColors_SelectedIndexChanged; it stays black if no colour is picked.
		/// </summary>
		private Color m_Color = Color.Black ;
		private bool m_bAllowSimulations  = false; 
		private bool m_bAllowScriptChange  = false;

		private System.ComponentModel.IContainer components = null ;
		private System.Windows.Forms.ListBox lstFonts;
		private System.Windows.Forms.ListBox lstStyle;
		private System.Windows.Forms.TextBox txtFont;
		private System.Windows.Forms.TextBox txtStyle;
		private System.Windows.Forms.ListBox lstSize;
		private System.Windows.Forms.TextBox txtSize;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpEffects;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkStrikeout;
		private System.Windows.Forms.GroupBox grpSample;
		private System.Windows.Forms.Label lblSample;
		private ColorFontCombo cboColors;
		private System.Windows.Forms.Label label4;

		public frmFonts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Hides Form.Font. It reads and writes m_Font, not the form's own display font.
		/// </summary>
		public Font Font
		{
			get { return m_Font ; }
			set { m_Font = value ; }
		}

		private void frmFonts_Load(object sender, System.EventArgs e)
		{
			try
			{
				m_oFontFamilies = FontFamily.Families ;
				foreach ( FontFamily f in m_oFontFamilies )
				{
					lstFonts.Items.Add( f.GetName(0) );
				}

				// FindString returns the first item that starts with the text. If the family is
				// not listed, the result is -1, SetSelected throws, and the catch shows the
				// message while m_bLoading stays true.
				int nIndex = lstFonts.FindString( m_Font.FontFamily.GetName(0) );
				// This fires lstFonts_SelectedIndexChanged while lstSize is still empty, so its
				// size lookup finds nothing. That is why sizes are added next and
				// SelectFontStyleAndSize runs again at 131.
				lstFonts.SetSelected( nIndex, true );

				lstStyle.Font = new Font("Lucida Console", 8 ) ;
				lstSize.Font = new Font("Lucida Console", 8 ) ;

				// Each loop starts where the previous one ended. The list is 8–15, 15, 17, 19, 21,
				// 23, 25, 25, 31, 37, 43, 49, 50, 60, 70, so 15 and 25 each appear twice.
				for ( int i=8; i<=15; i++ ) lstSize.Items.Add( i.ToString() );
				for ( int i=15; i<=25; i = i + 2 ) lstSize.Items.Add( i.ToString() );
				for ( int i=25; i<=50; i = i + 6 ) lstSize.Items.Add( i.ToString() );
				for ( int i=50; i<=75; i = i + 10 ) lstSize.Items.Add( i.ToString() );

				SelectFontStyleAndSize();

				// Get Color(s)
				if ( m_bShowColor )
				{
					// The colour names are the names of Color's static properties, found by
					// reflection.
					System.Type ct = System.Drawing.Color.Empty.GetType() ;
					System.Reflection.PropertyInfo[] props = ct.GetProperties(System.Reflection.BindingFlags.Public|
						System.Reflection.BindingFlags.NonPublic|
						System.Reflection.BindingFlags.Static|
						System.Reflection.BindingFlags.FlattenHierarchy|
						System.Reflection.BindingFlags.GetProperty) ;
					string[] colorNames = new string[props.Length];
					for (int i=0; i<props.Length; ++i)
					{
						System.Reflection.PropertyInfo colorProp = (System.Reflection.PropertyInfo) props[i];
						colorNames[i] = colorProp.Name;
					}
					// Add Colors to the Combo box
					cboColors.Items.AddRange(colorNames);
					cboColors.SelectedItem = System.Drawing.SystemColors.WindowText.Name;

				}

				// Reached only if nothing above threw. After this, the checkbox, colour and size
				// handlers respond.
				m_bLoading = false ;
			}
			catch ( Exception x )
			{
				MessageBox.Show ( x.Message + ", " + x.StackTrace ) ;
			}
		}

		/// <summary>
		/// Each family is listed by its name, drawn in that family at 8 points.
		/// </summary>
		private void listBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				string strItem = lstFonts.Items[e.Index].ToString();
				FontFamily oFontFamily = new FontFamily( strItem ) ;
				// Only the generic monospace family is labelled (SIM).
				bool bSimulated = ( oFontFamily.Equals( FontFamily.GenericMonospace ) ) ;
				// A new 8-point font is built for each item paint, so every family is drawn in
				// itself.
				Font oFont = new Font( oFontFamily, 8f, FontStyle.Regular ) ;

				e.DrawBackground();
				Brush b = new System.Drawing.SolidBrush( e.ForeColor ) ;
				if ( bSimulated )
					e.Graphics.DrawString( strItem + " (SIM)", oFont, b, e.Bounds, StringFormat.GenericDefault );
				else
					e.Graphics.DrawString( strItem, oFont, b, e.Bounds, StringFormat.GenericDefault );

			}
			catch
			{
			}
		}

		/// <summary>
		/// List of Styles differ depending on the Font shown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lstStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				// Each entry carries the font built when the family was chosen, so it can be drawn
				// in its own style.
				FontStyleItem fsi = (FontStyleItem) lstStyle.Items[e.Index] ;
				Font oFont = fsi.m_Font ;
				string strItem = fsi.m_FontStyle.ToString() ;

				Brush b = new System.Drawing.SolidBrush( System.Drawing.Color.Black ) ;
				SizeF sz = e.Graphics.MeasureString( strItem, oFont );

				// rRight sits at the item's left edge and is as wide as the style name measured in
				// the item's font. rLeft takes the rest of the row.
				Rectangle rRight = new Rectangle();
				rRight.Location = e.Bounds.Location;
				rRight.Width = (int) sz.Width ;
				rRight.Height = (int) sz.Height + 2 ;

				Rectangle rLeft = new Rectangle() ;
				rLeft.Location = new Point( rRight.Location.X + rRight.Width + 1, e.Bounds.Y + 2 );
				rLeft.Y = rRight.Y ;
				// For example, bounds at X 0 with width 128 and a measured text width of 40 give
				// rRight 0–40, and rLeft starts at 41 with width 87.
				rLeft.Width = e.Bounds.Width - ( rRight.Location.X + rRight.Width + 1 ) ;
				rLeft.Height = (int) sz.Height + 2 ;

				e.Graphics.FillRectangle( System.Drawing.Brushes.LightGray, rRight );
				e.Graphics.FillRectangle( System.Drawing.Brushes.White, rLeft );

				Rectangle rText = new Rectangle();
				rText.Location = new Point( rRight.Location.X + 1, rRight.Location.Y + 1 );
				rText.Size = new Size( rRight.Width - 1, rRight.Height - 1 );

				// The style name is drawn in the list's own font (Lucida Console 8, set in
				// frmFonts_Load) inside the grey box. The sample is drawn in the item's font in
				// the white box.
				e.Graphics.DrawString( strItem, e.Font, b, rText, StringFormat.GenericDefault );
				e.Graphics.DrawString( " Sample " + strItem, oFont, b, rLeft, StringFormat.GenericDefault );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Color list item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboColors_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{			
			try
			{
				ColorFontCombo cb = (ColorFontCombo)sender;
				// The combo paints itself, so the handler only forwards the index and state.
				cb.DrawColorComboItem(e.Index, e.Graphics, e.State);
			}
			catch
			{
			}
		}

		private void lstFonts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				string strItem = lstFonts.SelectedItem.ToString() ;				
				FontFamily oFontFamily = new FontFamily( strItem ) ;
				bool bSimulated = ( oFontFamily.Equals( FontFamily.GenericMonospace ) ) ;
				Graphics g = lstFonts.CreateGraphics() ;

				ArrayList oStyles = new ArrayList() ;
				FontStyleItem fsi = null ;

				int nFontStyle = (int) FontStyle.Regular ;
				float fSize = (float) 8.0 ;
				float fSizePerPoint = 1 / (float) 72.0 ;

				// fSize is eight points scaled by screen DPI, in the Font constructor's point
				// unit. At 96 DPI it is 96 / 72 × 8 ≈ 10.67.
				fSize = g.DpiX * fSizePerPoint * 8 ; ;
				Font oFont = new Font( oFontFamily, fSize, (FontStyle) nFontStyle  )  ;

				// fwNow is the reference width for the comparisons at 302, 309 and 351.
				float fwNow = g.MeasureString("The quick brown fox jumps over the lazy rabbits", oFont).Width ;
				if ( bSimulated )
				{
					fwNow = g.MeasureString("XXXXXXXXRRRRRRRRGGGGGGGGllllllllhhhhhhhh1111111111222222223333333344444444", oFont).Width ;
				}

				// With AllowSimulations, a generic monospace Regular entry comes first, giving six
				// styles instead of five.
				if ( AllowSimulations )
				{
					fsi = new FontStyleItem( FontFamily.GenericMonospace.Name, fSize, FontStyle.Regular  ) ;
					oStyles.Add( fsi ) ;
				}

                fsi = new FontStyleItem( lstFonts.SelectedItem.ToString(), fSize, FontStyle.Regular ) ;
                oStyles.Add( fsi ) ;
                fsi = new FontStyleItem( lstFonts.SelectedItem.ToString(), fSize, FontStyle.Bold ) ;
                oStyles.Add( fsi ) ;
                fsi = new FontStyleItem( lstFonts.SelectedItem.ToString(), fSize, FontStyle.Italic ) ;
                oStyles.Add( fsi ) ;
                fsi = new FontStyleItem( lstFonts.SelectedItem.ToString(), fSize, FontStyle.Underline ) ;
                oStyles.Add( fsi ) ;
                fsi = new FontStyleItem( lstFonts.SelectedItem.ToString(), fSize, FontStyle.Strikeout ) ;
                oStyles.Add( fsi ) ;

				lstStyle.Items.Clear() ;
				// Clear fires lstStyle_SelectedIndexChanged with no selected item, and that
				// handler returns early.
				lstStyle.Items.AddRange( oStyles.ToArray() ) ;

				// Get the System Default Font
				NONCLIENTMETRICS nm = new NONCLIENTMETRICS();
				bool bn = SysInfo.SystemParametersInfo(SysInfo.SPI_GETNONCLIENTMETRICS, 0, ref nm, 0);
				// Mono's FromLogFont always fails on Unix (it makes the font without a device
				// context); its SystemFonts.MessageBoxFont is the same system message font.
				System.Drawing.Font oSysFont = Type.GetType("Mono.Runtime") == null ? System.Drawing.Font.FromLogFont(nm.lfMessageFont) : SystemFonts.MessageBoxFont;

				// Force to get the requested ( 8-point ) font - when possible.
				if ( m_Font.SizeInPoints == 8.0F )
				{
					// Reached only when m_Font is exactly 8 points. Here fwNow is still the width
					// at the DPI-scaled size, or of the fixed-width string for the monospace
					// family.
					if ( fwNow > 100.0F )
						fSize = 8.0F;   // Requested size is still too large
					else
                    {
                        // Can we get closer to requested, without larger-size graininess?
                        fwNow = g.MeasureString("The quick brown fox jumps over the lazy rabbits", oSysFont ).Width ;

						// fwNow now holds the system message font's width, and the check at 351
						// uses that value.
						if ( fwNow > 100.0F )
							fSize = 8.0F;   // No closer than this.
                        else
                        {
                            // The loop adds 8 minus the integer part of the size. A 6.5-point
                            // system font gives nPoints 2 and a size of 8.5. A 9-point font gives
                            // -1, so the loop does not run and 9 stays. The result is capped at
                            // 16.
                            fSize = oSysFont.SizeInPoints ;

                            int nPoints = (  8 - (int) fSize );
                            for ( int i = 0; i < nPoints ; i++ )
                                fSize++ ;

                            if ( fSize > 16.0F )
                                fSize = 16.0F ;
                        }
					}
				}
				else
					fSize = m_Font.SizeInPoints ;

				// Special case - Internet Explorer
				// Inherent "smallish" size is rendered larger - back it down.
				if ( AppSettings.WindowsXP )
                {
					// On this branch the result above is replaced by 8 points, or 7 for either of
					// the two listed AppVersion values.
					fSize = 8.0F ;
					if ( AppSettings.AppVersion == "v09.05.LX.11776" )
						fSize = fSize - 1 ;
                    else
                        if ( AppSettings.AppVersion == "v09.08.LX.12012" )
                            fSize = fSize - 1 ;
                }

				// The monospace family always ends at 8 points, after any value chosen above.
				if ( bSimulated )
				{
					txtFont.Text = "SIMULATED" ;
					fSize = 8 ;  // Size is already efficient.
				}
				else
					txtFont.Text = lstFonts.SelectedItem.ToString() ;

                // Setup for 96-dpi, & 8-point font
				oFont = new Font( oFontFamily, fSize, (FontStyle) nFontStyle );
				// fwNew is the sample width at the chosen size, compared with fwNow next.
				float fwNew = g.MeasureString("The quick brown fox jumps over the lazy rabbits", oFont).Width ;

				// If the widths are within 1.5 of each other, a size below 10 goes up by one (8
				// becomes 9). From 10 upward, the font is rebuilt at the same size.
				if ( Math.Abs( fwNow - fwNew ) < (float) 1.5 )
                {                
					if ( fSize < (float) 10.0 )
						fSize++ ;

					oFont = new Font( oFontFamily, fSize, (FontStyle) nFontStyle );
					fwNew = g.MeasureString("The quick brown fox jumps over the lazy rabbits", oFont).Width ;
				}

				// On this branch, a size below 10 becomes 10 if the sample is narrower than 100,
				// otherwise 8.
				if ( AppSettings.WindowsXP )
				if ( fSize < 10 )
				{
					if ( fwNew < (float) 100.0 )
						fSize = 10 ;
					else
						fSize = 8 ;
				}

				// The Graphics from CreateGraphics is released once all measuring is done.
				g.Dispose() ;

				FontStyle eFontStyle = (FontStyle) nFontStyle ;

				// The label always starts in the family's regular style here. The style selection
				// below may replace it.
				lblSample.Font = new System.Drawing.Font( oFontFamily, fSize, eFontStyle ) ;
				m_FontSample = lblSample.Font ;

				txtStyle.Text = eFontStyle.ToString() ;
				// Setting this fires txtSize_TextChanged when not loading. SelectFontStyleAndSize
				// then overwrites it with m_Font's whole-number size.
				txtSize.Text = fSize.ToString();
				// Runs after lstStyle is refilled so the style matching m_Font can be selected. It
				// also rewrites the style and size boxes from m_Font.
				SelectFontStyleAndSize();

				// DrawSample takes its size from txtSize, so the size in m_FontSample follows
				// m_Font rather than fSize.
				DrawSample() ;
			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		/// <summary>
		/// Mirrors m_Font's style and size into the lists, text boxes and checkboxes (the family box
		/// keeps the family selected). A FindString result of -1
		/// leaves that selection unchanged.
		/// </summary>
		private void SelectFontStyleAndSize()
		{
			// FindString matches the start of each item's ToString name. A combined style such as
			// "Bold, Italic" matches no item, so the selection stays.
			int nIndex = lstStyle.FindString( m_Font.Style.ToString() );
			if ( nIndex > -1 )
				lstStyle.SetSelected( nIndex, true );

			// The size is truncated (10.5 becomes "10"). A prefix match picks the first of the
			// duplicate 15 or 25 entries.
			nIndex = lstSize.FindString( ((int) m_Font.Size).ToString() );
			if ( nIndex > -1 )
				lstSize.SetSelected( nIndex, true );

			txtStyle.Text = m_Font.Style.ToString() ;
			txtSize.Text = ((int) m_Font.Size).ToString() ;

			nIndex = -1 ;
			FontStyle eFontStyle = m_Font.Style ;

			// The last match wins. With AllowSimulations there are two Regular entries, and the
			// selected family's entry, which comes later, is kept.
			foreach ( object o in lstStyle.Items )
			{
				FontStyleItem fsi = (FontStyleItem) o ;
				if ( fsi.m_FontStyle == eFontStyle )
					nIndex = lstStyle.Items.IndexOf( o ) ;
			}

			// Setting SelectedIndex fires lstStyle_SelectedIndexChanged, which rebuilds the sample
			// from that item's font.
			if ( nIndex > -1 )
				lstStyle.SelectedIndex = nIndex ;

			// Only the checkbox state is set. Their handlers return at once while loading; after
			// that they rebuild the sample.
			if (  ( eFontStyle & FontStyle.Underline ) != 0 )
				chkUnderline.Checked = true ;
			else
				chkUnderline.Checked = false ;

			if ( ( eFontStyle & FontStyle.Strikeout ) != 0 )
				chkStrikeout.Checked = true ;
			else
				chkStrikeout.Checked = false ;
			
		}

		private void lstStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The value is null when the list has just been cleared or nothing is selected.
				FontStyleItem fsi = (FontStyleItem) lstStyle.SelectedItem ;
				if ( fsi == null ) return ;
				Font oFont = fsi.m_Font ;
				txtStyle.Text = fsi.m_FontStyle.ToString() ;

				// The size comes from the item's font, which is the DPI-scaled size from the
				// family handler. DrawSample then swaps in the txtSize value.
				lblSample.Font =  new System.Drawing.Font( oFont.FontFamily, oFont.Size, fsi.m_FontStyle ) ;
				m_FontSample = lblSample.Font ;

				DrawSample();

			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void lstSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{

				// This fires txtSize_TextChanged, which re-selects the first matching item.
				// Clicking the second "15" therefore moves the selection to the first "15".
				txtSize.Text = lstSize.SelectedItem.ToString() ;
			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		/// <summary>
		/// Rebuilds m_FontSample from lblSample's family, the style of the sample and the size in
		/// txtSize, so this decides the font OK returns.
		/// </summary>
		private void DrawSample()
		{
			try
			{
				m_FontSample = new System.Drawing.Font( lblSample.Font.FontFamily, (float) Convert.ToDouble( txtSize.Text ), m_FontSample.Style ) ;

				lblSample.Text = "Font: " + m_FontSample.FontFamily.GetName(0) +
					", Size: " + m_FontSample.Size.ToString() +
					", Style: " + m_FontSample.Style.ToString() ;

			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void chkStrikeout_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( m_bLoading ) return ;

			try
			{
				string strFont = txtFont.Text ;
				string strStyle = txtStyle.Text ;

				// Enum.Parse accepts comma lists, so "Bold" with the box ticked becomes "Bold,
				// Strikeout", and unticking turns it back into "Bold".
				FontStyle fs = (FontStyle) System.Enum.Parse( typeof( FontStyle ), strStyle );
				// Unticking clears the flag, whether or not txtStyle contains it.
				if ( chkStrikeout.Checked )
					fs = fs | FontStyle.Strikeout ;
				else
					fs = ( fs & ~FontStyle.Strikeout )  ;

				// The family comes from txtFont and the size from the label. DrawSample then
				// replaces the family and size but keeps this style.
				m_FontSample = new System.Drawing.Font( new FontFamily( strFont) , lblSample.Font.Size, fs );

				// This will cause a loop in lstStyle_SelectedIndexChanged, so ...
				txtStyle.Text = fs.ToString ();
				// txtStyle is written first, so the next Enum.Parse by either checkbox sees both
				// flags.
				DrawSample();

				// Reset Style List
				lstStyle.SelectedValue = fs ;

			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void chkUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( m_bLoading ) return ;

			try
			{
				string strFont = txtFont.Text ;
				string strStyle = txtStyle.Text ;

				FontStyle fs = (FontStyle) System.Enum.Parse( typeof( FontStyle ), strStyle );
				if ( chkUnderline.Checked )
					fs = fs | FontStyle.Underline ;
				else
					fs = ( fs & ~FontStyle.Underline )  ;

				// Same steps as the strikeout handler: the style flag is toggled, then DrawSample
				// keeps the style and takes the family from the label and the size from txtSize.
				m_FontSample = new System.Drawing.Font( new FontFamily( strFont) , lblSample.Font.Size, fs );

				txtStyle.Text = fs.ToString ();
				DrawSample();

				lstStyle.SelectedValue = fs ; // Reset Style List
			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void cboColors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( m_bLoading ) return ;

			try
			{
				// The name comes from the list built in frmFonts_Load, so FromName yields a
				// predefined colour. Both the preview and the returned Color follow it.
				string strColor = cboColors.SelectedItem.ToString();
				lblSample.ForeColor = System.Drawing.Color.FromName( strColor ) ;
				this.m_Color = System.Drawing.Color.FromName( strColor ) ;
			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void txtSize_TextChanged(object sender, System.EventArgs e)
		{
			if ( m_bLoading ) return ;

			try
			{
				// Parsing comes first, so text that is not a number changes nothing.
				// txtSize_KeyPress lets only digits be typed.
				float fSize = (float) Convert.ToDouble( txtSize.Text ) ;
				string strFont = txtFont.Text ;
				string strStyle = txtStyle.Text ;

				FontStyle fs = (FontStyle) System.Enum.Parse( typeof( FontStyle ), strStyle );

				m_FontSample = new System.Drawing.Font( new FontFamily( strFont) , fSize, fs );
				DrawSample();

				// This is a prefix match: "3" selects "31" and "1" selects "10". Selecting sets
				// txtSize to that item's text.
				int nIndex = lstSize.FindString( txtSize.Text );
				if ( nIndex > -1 )
					lstSize.SetSelected( nIndex, true );
			}
			catch ( Exception x )
			{
				string strMessage = x.Message + "." + x.StackTrace;
				MessageBox.Show ( strMessage ) ;
				((WizardForm) this.MdiParent).LogError( strMessage );
			}
		}

		private void txtSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// allow digits
			if ( ! ( Char.IsDigit( e.KeyChar ) ) )
			{
				// Char 8 is backspace and passes through. Every other non-digit is swallowed with
				// a beep.
				if ( e.KeyChar != ( Char ) 8 )
				{
					e.Handled = true ;
					System.Media.SystemSounds.Beep.Play();
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This goes through the hiding Font property, so m_Font becomes the sample font
				// for the caller to read.
				this.Font = m_FontSample ;
				this.DialogResult = DialogResult.OK ;
				Close() ;
			}
			catch
			{
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This gives the same result as btnCancel's designer DialogResult, and the form
				// closes explicitly.
				this.DialogResult = DialogResult.Cancel ;
				Close() ;
			}
			catch
			{
			}
		}

		public Color Color
		{
			get { return m_Color ; }
			set { m_Color = value ;	}
		}

		public bool ShowEffects
		{
			get { return m_bShowEffects ; }
			set { m_bShowEffects = value ;	}
		}
		/// <summary>
		/// Read on every family change, so changing it later takes effect on the next family
		/// selection.
		/// </summary>
		public bool AllowSimulations
		{
			get { return m_bAllowSimulations ; }
			set { m_bAllowSimulations = value ;	}
		}
		public bool AllowScriptChange
		{
			get { return m_bAllowScriptChange ; }
			set { m_bAllowScriptChange = value ;	}
		}

		/// <summary>
		/// Write-only; only frmFonts_Load reads the field.
		/// </summary>
		public bool ShowColor
		{
			set { m_bShowColor = value ;	}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
					components.Dispose() ;
			}
			base.Dispose( disposing ) ;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstFonts = new System.Windows.Forms.ListBox();
			this.lstStyle = new System.Windows.Forms.ListBox();
			this.txtFont = new System.Windows.Forms.TextBox();
			this.txtStyle = new System.Windows.Forms.TextBox();
			this.lstSize = new System.Windows.Forms.ListBox();
			this.txtSize = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.grpEffects = new System.Windows.Forms.GroupBox();
			this.cboColors = new ColorFontCombo();
			this.label4 = new System.Windows.Forms.Label();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.chkStrikeout = new System.Windows.Forms.CheckBox();
			this.grpSample = new System.Windows.Forms.GroupBox();
			this.lblSample = new System.Windows.Forms.Label();
			this.grpEffects.SuspendLayout();
			this.grpSample.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstFonts
			// 
			this.lstFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstFonts.ItemHeight = 16;
			this.lstFonts.Location = new System.Drawing.Point(8, 48);
			this.lstFonts.Name = "lstFonts";
			this.lstFonts.Size = new System.Drawing.Size(200, 132);
			this.lstFonts.TabIndex = 2;
			this.lstFonts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
			this.lstFonts.SelectedIndexChanged += new System.EventHandler(this.lstFonts_SelectedIndexChanged);
			// 
			// lstStyle
			// 
			this.lstStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstStyle.ItemHeight = 16;
			this.lstStyle.Location = new System.Drawing.Point(216, 48);
			this.lstStyle.Name = "lstStyle";
			this.lstStyle.Size = new System.Drawing.Size(128, 132);
			this.lstStyle.TabIndex = 5;
			this.lstStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstStyle_DrawItem);
			this.lstStyle.SelectedIndexChanged += new System.EventHandler(this.lstStyle_SelectedIndexChanged);
			// 
			// txtFont
			// 
			this.txtFont.Location = new System.Drawing.Point(8, 24);
			this.txtFont.Name = "txtFont";
			this.txtFont.ReadOnly = true;
			this.txtFont.Size = new System.Drawing.Size(200, 20);
			this.txtFont.TabIndex = 1;
			// 
			// txtStyle
			// 
			this.txtStyle.Location = new System.Drawing.Point(216, 24);
			this.txtStyle.Name = "txtStyle";
			this.txtStyle.ReadOnly = true;
			this.txtStyle.Size = new System.Drawing.Size(128, 20);
			this.txtStyle.TabIndex = 4;
			// 
			// lstSize
			// 
			this.lstSize.Location = new System.Drawing.Point(352, 48);
			this.lstSize.Name = "lstSize";
			this.lstSize.Size = new System.Drawing.Size(56, 134);
			this.lstSize.TabIndex = 8;
			this.lstSize.SelectedIndexChanged += new System.EventHandler(this.lstSize_SelectedIndexChanged);
			// 
			// txtSize
			// 
			this.txtSize.Location = new System.Drawing.Point(352, 24);
			this.txtSize.Name = "txtSize";
			this.txtSize.Size = new System.Drawing.Size(56, 20);
			this.txtSize.TabIndex = 7;
			this.txtSize.TextChanged += new System.EventHandler(this.txtSize_TextChanged);
			this.txtSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSize_KeyPress);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(416, 24);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(416, 56);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Font:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Font st&yle:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(352, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "&Size:";
			// 
			// grpEffects
			// 
			this.grpEffects.Controls.Add(this.cboColors);
			this.grpEffects.Controls.Add(this.label4);
			this.grpEffects.Controls.Add(this.chkUnderline);
			this.grpEffects.Controls.Add(this.chkStrikeout);
			this.grpEffects.Location = new System.Drawing.Point(8, 192);
			this.grpEffects.Name = "grpEffects";
			this.grpEffects.Size = new System.Drawing.Size(200, 104);
			this.grpEffects.TabIndex = 9;
			this.grpEffects.TabStop = false;
			this.grpEffects.Text = "Effects";
			// 
			// cboColors
			// 
			this.cboColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboColors.Location = new System.Drawing.Point(56, 72);
			this.cboColors.Name = "cboColors";
			this.cboColors.Size = new System.Drawing.Size(136, 21);
			this.cboColors.TabIndex = 3;
			this.cboColors.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColors_DrawItem);
			this.cboColors.SelectedIndexChanged += new System.EventHandler(this.cboColors_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "&Color:";
			// 
			// chkUnderline
			// 
			this.chkUnderline.Location = new System.Drawing.Point(8, 44);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new System.Drawing.Size(120, 20);
			this.chkUnderline.TabIndex = 1;
			this.chkUnderline.Text = "&Underline";
			this.chkUnderline.CheckedChanged += new System.EventHandler(this.chkUnderline_CheckedChanged);
			// 
			// chkStrikeout
			// 
			this.chkStrikeout.Location = new System.Drawing.Point(8, 20);
			this.chkStrikeout.Name = "chkStrikeout";
			this.chkStrikeout.Size = new System.Drawing.Size(120, 20);
			this.chkStrikeout.TabIndex = 0;
			this.chkStrikeout.Text = "Stri&keout";
			this.chkStrikeout.CheckedChanged += new System.EventHandler(this.chkStrikeout_CheckedChanged);
			// 
			// grpSample
			// 
			this.grpSample.Controls.Add(this.lblSample);
			this.grpSample.Location = new System.Drawing.Point(216, 192);
			this.grpSample.Name = "grpSample";
			this.grpSample.Size = new System.Drawing.Size(272, 104);
			this.grpSample.TabIndex = 10;
			this.grpSample.TabStop = false;
			this.grpSample.Text = "Sample";
			// 
			// lblSample
			// 
			this.lblSample.Location = new System.Drawing.Point(8, 20);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(256, 76);
			this.lblSample.TabIndex = 0;
			this.lblSample.Text = "AaBbYyZz";
			this.lblSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmFonts
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(496, 304);
			this.Controls.Add(this.grpSample);
			this.Controls.Add(this.grpEffects);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtSize);
			this.Controls.Add(this.lstSize);
			this.Controls.Add(this.txtStyle);
			this.Controls.Add(this.txtFont);
			this.Controls.Add(this.lstStyle);
			this.Controls.Add(this.lstFonts);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFonts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Font";
			this.Load += new System.EventHandler(this.frmFonts_Load);
			this.grpEffects.ResumeLayout(false);
			this.grpSample.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// One style list entry: a font of the given family, size and style, built once in the
		/// constructor.
		/// </summary>
		public class FontStyleItem
		{
			public readonly Font m_Font = null ;
			public readonly FontStyle m_FontStyle ;
			public FontStyleItem( string strFontFamily, float fSize, FontStyle eFontStyle )
			{
				// new FontFamily throws for an unknown name, which lands in the family handler's
				// catch.
				m_Font = new Font( new FontFamily( strFontFamily ), fSize, eFontStyle );
				m_FontStyle = eFontStyle ;
			}

			public override string ToString()
			{
				// Returns the style name, which lstStyle.FindString and txtStyle are compared
				// against.
				return this.m_FontStyle.ToString();
			}

		}

		/// <summary>
		/// Sequential layout matches the Win32 RECT passed by reference to DrawFrameControl.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
			public RECT(int left_, int top_, int right_, int bottom_)
			{
				Left = left_;
				Top = top_;
				Right = right_;
				Bottom = bottom_;
			}
			public int Height
			{ 
				// The edges count as inclusive: RECT(0, 0, 9, 4) has Height 5 and Width 10.
				get { return Bottom - Top + 1;} 
			}
			public int Width
			{
				get { return Right - Left + 1;} 
			}
			public Rectangle ToRectangle()
			{ 
				return new Rectangle(Left, Top, Width, Height); 
			}

			public static RECT FromRectangle(Rectangle rectangle)
			{
				// Rectangle.Right and Bottom are X + Width and Y + Height, passed straight through
				// as edges.
				return new RECT(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
			}
			public override int GetHashCode()
			{
				// Each pair of shifts adds up to 32 bits (13 + 19, 26 + 6, 7 + 25), spreading Top,
				// Width and Height across the hash.
				return Left ^ ((Top << 13) | (Top >> 0x13))
					^ ((Width << 0x1a) | (Width >> 6))
					^ ((Height << 7) | (Height >> 0x19));
			}

			#region Operator overloads
			/// <summary>
			/// These implicit conversions let RECT and Rectangle be passed wherever the other is
			/// expected.
			/// </summary>
			public static implicit operator Rectangle(RECT rect)
			{
				return rect.ToRectangle();
			}

			public static implicit operator RECT(Rectangle rect)
			{
				return RECT.FromRectangle(rect);
			}

			#endregion
		}

		/// <summary>
		/// Cute Combobox with fonts and colors.
		/// </summary>
		private class ColorFontCombo : ComboBox
		{
			#region APIAndStructure

			/// <summary>
			/// Win32 API
			/// </summary>
			[System.Runtime.InteropServices.DllImport("user32.dll")]
			private static extern bool DrawFrameControl(IntPtr hdc, [System.Runtime.InteropServices.In]
				ref RECT lprc, uint uType, uint uState);

			/// <summary>
			/// Draw WindowButtonType
			/// </summary>
			private const int DFC_CAPTION = 1;
			private const int DFC_MENU = 2;
			private const int DFC_SCROLL = 3;
			private const int DFC_BUTTON = 4;

			/// <summary>
			/// Button type
			/// </summary>
			private const int DFCS_BUTTONCHECK = 0x0000;
			private const int DFCS_BUTTONRADIOIMAGE = 0x0001;
			private const int DFCS_BUTTONRADIOMASK = 0x0002;
			private const int DFCS_BUTTONRADIO = 0x0004;
			private const int DFCS_BUTTON3STATE = 0x0008;
			private const int DFCS_BUTTONPUSH = 0x0010;

			/// <summary>
			/// ScrollBar type
			/// </summary>
			private const int DFCS_SCROLLDOWN = 0x0001;

			/// <summary>
			/// Additional type
			/// </summary>
			private const int DFCS_TRANSPARENT = 0x0800;
			private const int DFCS_HOT = 0x1000;
			private const int DFCS_ADJUSTRECT = 0x2000;
			private const int DFCS_FLAT = 0x4000;
			private const int DFCS_MONO = 0x8000;

			#endregion
			
			#region Constructor

			public ColorFontCombo()
			{
			}

			#endregion

			#region Method

			/// <summary>
			/// Override method
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				// Draw combobox
				this.DrawColorComboItem(this.SelectedIndex, e.Graphics, DrawItemState.ComboBoxEdit);
			}

			/// <summary>
			/// Draw combobox item
			/// </summary>
			public void DrawColorComboItem(int nIndex, Graphics g, DrawItemState itemState)
			{
				// The whole control area and this.Text are drawn, not the indexed item or its
				// bounds, so every row shows the current text.
				Brush brush = null;

				// Draw background
				if((itemState & DrawItemState.Selected) == DrawItemState.Selected)
				{
					brush = SystemBrushes.FromSystemColor(SystemColors.Highlight);
				}
				else
				{
					brush = SystemBrushes.FromSystemColor(SystemColors.Window);
				}
				// The fill covers the control's full width and one extra pixel of height.
				g.FillRectangle(brush,
					0
					,0
					,this.Width
					,this.Height + 1);

				// Rendering
				if((itemState & 
					DrawItemState.Selected) == DrawItemState.Selected)
				{
					brush = SystemBrushes.FromSystemColor(SystemColors.Window);
				}
				else
				{
					brush = SystemBrushes.FromSystemColor(SystemColors.WindowText);
				}

				SizeF m_size = g.MeasureString(this.Text, this.Font);

				#region Draw item

				// The text is drawn twice: at (1, 1), and right-aligned and vertically centred.
				// With Width 136, Height 21 and text 40 × 13, the second copy lands at (93, 4).
				g.DrawString(this.Text, this.Font, brush, 1.0F, 1.0F);
				g.DrawString(this.Text, this.Font, brush, 
					System.Convert.ToInt32(this.Width - m_size.Width - 3)
					,System.Convert.ToInt32((this.Height - m_size.Height) / 2 ));

				#endregion

				#region Draw Focus Rectangle

				// The focus rectangle is one pixel smaller in each direction so it stays inside
				// the control.
				if((itemState & DrawItemState.Focus) == DrawItemState.Focus)
				{
					g.DrawRectangle(new Pen(SystemBrushes.FromSystemColor(SystemColors.WindowText)), 
						0
						,0
						,this.Width - 1
						,this.Height - 1);
				}
				
				#endregion
			}

			#endregion
		}
	}
}
