/*
 * Drop-down editor for a report field that shows either a list of values or a month calendar and
 * writes the user's pick back into its parent field command. The caller sets ParentCommand and
 * ListValues (or calls RefreshList), then toggles Visible. Visible shows the calendar when
 * ComboBoxMode is CalendarLink and the list otherwise. Typed-character, arrow-key and mouse-hover
 * moves change the list selection with InSelectChange raised, so the SelectedIndexChanged handler
 * treats them as browsing. A change made without that flag runs SetAndClose and hides the control,
 * and a picked calendar date is stored as the field value and closes the same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Library;

using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
	public class EditComboListControl : System.Windows.Forms.UserControl
	{
        private enum EditComboListControlMode
        {
            ListMode,
            CalendarMode
        }

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox m_lbxItems;
		private System.Windows.Forms.MonthCalendar m_Calendar;
		/// <summary>
		/// Field command this control edits and closes through; it must be set before
		/// SelectFirstItem, AutoLookup, RefreshList, SetHeight, a mouse click or any close path
		/// runs, since all of them read it directly.
		/// </summary>
		private ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand m_ParentCommand;
		/// <summary>
		/// Array last assigned through ListValues; the list box items are cleared and refilled from
		/// it on every assignment.
		/// </summary>
		private object[] m_strListValues;
		private bool m_bInSelectChange;
		private bool m_bReverseMode = false;
		/// <summary>
		/// Field row height supplied by the caller; SetHeight compares it with m_nMinItemHeight and
		/// with 27 to choose the list's row height and colour.
		/// </summary>
		private int m_nItemHeight;
		private int m_nMinItemHeight;
		private bool m_bAutoLookupContainsChars;
		/// <summary>
		/// Last mouse Y seen by either mouse-move handler; a move with the same Y returns at once,
		/// so purely horizontal movement never changes the selection.
		/// </summary>
		private int m_nLastMouseY;
		private bool m_bListFiltered = false;
		private bool m_bAutoComplete = false;
		private string m_strAutoLookupAlwaysInclude;
		private string m_strAutoLookupAlwaysExclude;
		private ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand.ComboBoxModes m_ComboBoxMode = ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand.ComboBoxModes.None;
		#region Constructors
        public EditComboListControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			this.m_lbxItems.TopIndex = 0;
		}
		#endregion
		#region Clean up
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lbxItems = new System.Windows.Forms.ListBox();
			this.m_Calendar = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// m_lbxItems
			// 
			this.m_lbxItems.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_lbxItems.Name = "m_lbxItems";
			this.m_lbxItems.Size = new System.Drawing.Size(208, 82);
			this.m_lbxItems.Visible = false;
			this.m_lbxItems.SelectedIndexChanged += new System.EventHandler(this.m_lbxItems_SelectedIndexChanged);
			this.m_lbxItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lbxItems_MouseMove);
			this.m_lbxItems.MouseClick += new MouseEventHandler(this.m_lbxItems_MouseClick);
			this.m_lbxItems.MouseUp += new MouseEventHandler(this.m_lbxItems_MouseUp);
			// 
			// m_Calendar
			// 
			this.m_Calendar.CalendarDimensions = new System.Drawing.Size(3, 1);
			this.m_Calendar.Location = new System.Drawing.Point(0, 0);
			this.m_Calendar.Name = "m_Calendar";
			this.m_Calendar.ShowToday = false;
			this.m_Calendar.ShowTodayCircle = false;
			this.m_Calendar.ShowWeekNumbers = true;
			this.m_Calendar.Visible = false;
			this.m_Calendar.DateSelected+= new System.Windows.Forms.DateRangeEventHandler(this.m_Calendar_DateSelected);
			// 
			// EditComboListControl
			// 
			this.Controls.Add(this.m_Calendar);
			this.Controls.Add(this.m_lbxItems);
			this.Name = "EditComboListControl";
			this.Size = new System.Drawing.Size(208, 82);
			this.ResumeLayout(false);

		}
		#endregion 
		#region Properties
		public string AutoLookupAlwaysExclude
		{
			get	
			{
				return this.m_strAutoLookupAlwaysExclude;
			}
			set
			{
				this.m_strAutoLookupAlwaysExclude = value;
			}
		}
		public string AutoLookupAlwaysInclude
		{
			get	
			{
				return this.m_strAutoLookupAlwaysInclude;
			}
			set
			{
				this.m_strAutoLookupAlwaysInclude = value;
			}
		}
		public bool AutoComplete
		{
			get	
			{
				return this.m_bAutoComplete;
			}
			set
			{
				this.m_bAutoComplete = value;
			}
		}
		public bool ListFiltered
		{
			get	
			{
				return this.m_bListFiltered;
			}
			set
			{
				this.m_bListFiltered = value;
			}
		}
		public ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand.ComboBoxModes ComboBoxMode
		{
			get	
			{
				return this.m_ComboBoxMode;
			}
			set
			{
				this.m_ComboBoxMode = value;
			}
		}
		public bool AutoLookupContainsChars
		{
			get	
			{
				return this.m_bAutoLookupContainsChars;
			}
			set
			{
				this.m_bAutoLookupContainsChars = value;
			}
		}
		public int ItemHeight
		{
			get	
			{
				return this.m_nItemHeight;
			}
			set
			{
				this.m_nItemHeight = value;
			}
		}
		public int ItemHeightMinimum
		{
			get	
			{
				return this.m_nMinItemHeight;
			}
			set
			{
				this.m_nMinItemHeight = value;
			}
		}
		public ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand ParentCommand
		{
			get	
			{
				return this.m_ParentCommand;
			}
			set
			{
				this.m_ParentCommand = value;
			}
		}
		public bool InSelectChange
		{
			get	
			{
				return this.m_bInSelectChange;
			}
			set
			{
				this.m_bInSelectChange = value;
			}
		}
		public bool ReverseMode
		{
			get	
			{
				return this.m_bReverseMode;
			}
			set
			{
				this.m_bReverseMode = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Hides Control.Visible: the setter changes only the child list and calendar, never the
		/// user control itself, and the getter reports true when either child is visible.
		/// </summary>
		new public bool Visible
		{
			get	
			{
				return (this.m_lbxItems.Visible || this.m_Calendar.Visible);
			}
			set
			{
				// Showing in CalendarLink mode shows the calendar and hides the list; every other
				// case, including any hide, hides the calendar and sets the list to the requested
				// value.
				if (value && this.ComboBoxMode == ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand.ComboBoxModes.CalendarLink)
				{
					// A filtered list gets a 140-pixel-high calendar, otherwise 190; the width
					// stays at 208 like the designer size.
					if (this.ListFiltered)
						this.m_Calendar.Size = new Size(208, 140);
					else
						this.m_Calendar.Size = new Size(208, 190);
					this.m_lbxItems.Visible = false;
					this.m_Calendar.Visible = value;
					// The calendar and the list share the same area, so the calendar is raised
					// above the list.
					this.m_Calendar.BringToFront();
				}
				else
				{
					this.m_Calendar.Visible = false;
					this.m_lbxItems.Visible = value;
				}
			}
		}
		/// <summary>
		/// Jumps to the first list item whose first character, upper-cased, equals a_Char and makes
		/// it the field value at once. a_Char itself is not upper-cased, so it must be upper-case
		/// to match a letter: 'B' matches "bank", while 'b' matches no item that starts with a
		/// letter.
		/// </summary>
		public void SelectFirstItem(char a_Char)
		{
			// A NUL character means there is no key to look up, so nothing changes.
			if (a_Char == '\0')
				return;

			if (this.ListValues != null)
			{
                for (int i = 0; i < this.m_lbxItems.Items.Count; i++)
                {
                    string v = Convert.ToString(this.m_lbxItems.Items[i]);

                    if (!string.IsNullOrEmpty(v) && a_Char.CompareTo(char.ToUpper(v[0])) == 0)
                    {
                        if (this.m_lbxItems.SelectedIndex != i)
                        {
                            // Raising InSelectChange before moving the selection makes the
                            // SelectedIndexChanged handler skip SetAndClose and clear the flag, so
                            // this move only highlights. The same pattern is used by every
                            // programmatic selection below.
                            this.InSelectChange = true;
                            this.m_lbxItems.SelectedIndex = i;
                        }

                        this.ParentCommand.Value = v;
                        break;
                    }
                }
			}	
		}
		/// <summary>
		/// Highlights the first item matching the typed text: by substring when
		/// AutoLookupContainsChars is set and by prefix otherwise, both ignoring case. For example,
		/// "an" finds "Bank" only in contains mode. When a_bAutoSelectIfEqual is set and that first
		/// match equals the text ignoring case, the item also becomes the field value. Only the
		/// first match is examined, so a later exact match is never committed.
		/// </summary>
		public void AutoLookup(string a_strValue, bool a_bAutoSelectIfEqual)
		{
            if (string.IsNullOrEmpty(a_strValue) || this.ListValues == null)
                return;

            for (int i = 0; i < this.m_lbxItems.Items.Count; i++)
            {
                string item = Convert.ToString(this.m_lbxItems.Items[i]);

                bool match = this.AutoLookupContainsChars
                    ? item.IndexOf(a_strValue, StringComparison.OrdinalIgnoreCase) >= 0
                    : item.StartsWith(a_strValue, StringComparison.OrdinalIgnoreCase);

                if (match)
                {
                    if (this.m_lbxItems.SelectedIndex != i)
                    {
                        this.InSelectChange = true;
                        this.m_lbxItems.SelectedIndex = i;
                    }

                    if (a_bAutoSelectIfEqual && string.Equals(item, a_strValue, StringComparison.OrdinalIgnoreCase))
                        this.ParentCommand.Value = item;

                    return;
                }
            }
		}
        /// <summary>
        /// Rebuilds the list from the parent command's ListViewValues for its current ListValue;
        /// when ListValue is null, the list keeps its previous items.
        /// </summary>
        public void RefreshList()
        {
            if (this.ParentCommand.ListValue != null)
            {
                this.ListValues = this.ParentCommand.ListViewValues(this.ParentCommand.ListValue);
            }
        }
		public object[] ListValues
		{
			get	
			{
				return this.m_strListValues;
			}
			set
			{
				// The array is stored before the list box is refilled; a null array is stored and
				// then reaches AddRange, which rejects null.
				this.m_strListValues = value;

				this.m_lbxItems.Items.Clear();

				this.m_lbxItems.Items.AddRange(value);
			}
		}
		public System.Windows.Forms.ListBox ListBox
		{
			get	
			{
				return this.m_lbxItems;
			}
		}
		/// <summary>
		/// Chooses the list's row height and background. Rows are 17 pixels on RGB(230,239,255)
		/// when the field height is at or below the minimum or the editor isn't in PrintMain.
		/// Otherwise rows are 42 pixels for field heights up to 27 and 57 above that, on
		/// GreenYellow. For example, ItemHeight 30 with a minimum of 20 in PrintMain gives 57.
		/// </summary>
		internal void SetHeight()
		{
			if (this.ItemHeight <= this.m_nMinItemHeight || this.ParentCommand.RenderingState.EditorMode != eldefen.Library.ReportingControls.RollEditMode.PrintMain)
			{
				this.m_lbxItems.ItemHeight = 17;
				this.m_lbxItems.BackColor = System.Drawing.Color.FromArgb(230, 239, 255);
			}
			else
			{
				if (this.ItemHeight <= 27)
					this.m_lbxItems.ItemHeight = 42;
				else
					this.m_lbxItems.ItemHeight = 57;

				this.m_lbxItems.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.GreenYellow);
			}
		}
		internal int SelectedIndex
		{
			get	
			{
				return this.m_lbxItems.SelectedIndex;
			}
		}

		/// <summary>
		/// A change made without InSelectChange counts as a pick: the edit controller closes the
		/// control and both children are hidden. The flag is cleared either way, so each raise
		/// suppresses exactly one change event.
		/// </summary>
		private void m_lbxItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.InSelectChange == false)
			{
				this.SetAndClose();
				this.Visible = false;
			}
			this.InSelectChange = false;
		}
		/// <summary>
		/// Hover over the control's own surface: Y divided by the list's row height gives the row,
		/// with no TopIndex offset. For example, Y 40 with 17-pixel rows selects row 2.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.m_nLastMouseY == e.Y)
				return;
			else
				this.m_nLastMouseY = e.Y;

			int nIndex = e.Y / this.ListBox.ItemHeight;
			if (nIndex >= 0 && nIndex < this.ListBox.Items.Count && nIndex != this.ListBox.SelectedIndex)
			{
				this.InSelectChange = true;
				this.ListBox.SelectedIndex = nIndex;
			}
		}
		/// <summary>
		/// Same hover selection for moves over the list box itself, but TopIndex is added so a
		/// scrolled list maps to the visible row. For example, TopIndex 5, Y 40 and 17-pixel rows
		/// select item 7.
		/// </summary>
		private void m_lbxItems_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.m_nLastMouseY == e.Y)
				return;
			else
				this.m_nLastMouseY = e.Y;

			int nIndex = this.ListBox.TopIndex + e.Y / this.ListBox.ItemHeight;
			if (nIndex >= 0 && nIndex < this.ListBox.Items.Count && nIndex != this.ListBox.SelectedIndex)
			{
				this.InSelectChange = true;
				this.ListBox.SelectedIndex = nIndex;
			}
		}
		/// <summary>
		/// Closing goes through the parent command's edit controller; callers in this class set
		/// Visible to false right after.
		/// </summary>
		public void SetAndClose()
		{
            this.ParentCommand.RenderingState.EditController.CloseComboBoxControl(this, false);
		}
		/// <summary>
		/// Moves the list selection for navigation keys without closing the control: Down and Up
		/// move by one, PageDown and PageUp by five, and Home and End jump to the ends. Returns
		/// false for any other key so the caller can handle it. With no selection (-1), Down lands
		/// on 0 and Up clamps to 0.
		/// </summary>
		public bool ProcessArrowKey(Keys a_Key)
		{
			bool bKeyProcessed = true;
			int nIndex = this.SelectedIndex;

			switch(a_Key)
			{
				case Keys.Down:
				{
					nIndex += 1;
					break;
				}
				case Keys.Up:
				{
					nIndex -= 1;
					break;
				}
				case Keys.PageUp:
				{
					nIndex -= 5;
					break;
				}
				case Keys.PageDown:
				{
					nIndex += 5;
					break;
				}
				case Keys.Home:
				{
					nIndex = 0;
					break;
				}
				case Keys.End:
				{
					nIndex = this.ListBox.Items.Count - 1;
					break;
				}
				default:
				{
					bKeyProcessed = false;
					break;
				}
			}

			// The target is clamped into the list; for example, index 3 plus PageDown in a 6-item
			// list becomes 5. On an empty list, navigation keys still report handled but change
			// nothing.
			if (bKeyProcessed && this.ListBox.Items.Count > 0)
			{
				nIndex = Math.Max(0, Math.Min(nIndex, this.ListBox.Items.Count - 1));
				if (nIndex != this.ListBox.SelectedIndex)
				{
					this.InSelectChange = true;
					this.ListBox.SelectedIndex = nIndex;
				}
			}

			return bKeyProcessed;
		}

		#endregion
		/// <summary>
		/// A click on the list also calls the edit controller's SetCommand(false), separately from
		/// the close path run by the selection-change handler.
		/// </summary>
		private void m_lbxItems_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            this.ParentCommand.RenderingState.EditController.SetCommand(false);
		}
		private void m_lbxItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void m_Calendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// The picked day becomes the field's value and the calendar closes.
			this.ParentCommand.Value = e.Start.ToShortDateString();
			this.SetAndClose();
			this.Visible = false;
		}
	}
}
