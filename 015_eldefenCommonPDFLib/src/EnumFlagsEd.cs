/*
 * Property-grid drop-down editor for flag enums. EditValue builds a panel with a checked list of
 * the enum's named values that carry a non-empty Description, and a label underneath that shows
 * the hovered item's description. An item starts checked when it shares any bit with the incoming
 * value. The editor service then shows the panel and waits. After it closes, each item's bits are
 * set or cleared in turn to form the returned int. Each call rebuilds the controls and the
 * CheckParent and keeps them in fields, so the mouse handlers can reach them.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// EnumFlags 지정 Flag 속성에 적용:Description 의 각 항목별 Description 설명을 화면 아래에 Displayed 함.
	/// </summary>
	internal class EnumFlagsEd : UITypeEditor
	{
		Panel listpanel;
		CheckedListBox checklist;
		Label description;

		// Helper class
		class CheckParent
		{
			/// <summary>
			/// Running flag value; EditValue reads its final result from here.
			/// </summary>
			internal int sel_value;
		}
		class CheckItem
		{
			CheckParent parent;
			internal string str;
			internal string hint;
			internal int value;

			public CheckItem(CheckParent parent, string str, int value, string hint)
			{
				this.str = str;
				this.hint = hint;
				this.value = value;
				this.parent = parent;
			}

			public override string ToString() { return this.str; }
		}

		CheckParent allparent;
		IWindowsFormsEditorService edSvc;
		string org_description;

		// Event Handling
		void listpanel_OnSizeChanged(object sender, EventArgs e)
		{
			// Keeps the list and the label as wide as the panel's client area when the panel is
			// resized.
			this.checklist.Width = this.listpanel.ClientSize.Width;
			this.description.Width = this.listpanel.ClientSize.Width;
		}

		void checklist_OnMouseMoved(object sender, MouseEventArgs e)
		{
			// IndexFromPoint returns -1 when the pointer is not over an item, and the label then
			// keeps its last hint.
			int idx = this.checklist.IndexFromPoint(new Point(e.X, e.Y));
			if (idx != -1)
			{
				this.description.Enabled = true;
				this.description.Text = (this.checklist.Items[idx] as CheckItem).hint;
			}
		}

		void checklist_OnMouseLeave(object sender, EventArgs e)
		{
			this.description.Enabled = false;
			this.description.Text = this.org_description;
		}
		#region UI 

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown makes the property grid show an arrow button and call EditValue when it is
			// pressed.
			return UITypeEditorEditStyle.DropDown;
		}

		static Panel CreatePanel()
		{
			Panel panel = new Panel();
			panel.Size = new System.Drawing.Size(160, 200);
			return panel;
		}
		static CheckedListBox CreateCheckedListBox()
		{
			CheckedListBox clist = new CheckedListBox();
			clist.Location = new Point(0, 0);
			clist.Size = new System.Drawing.Size(160, 160);
			clist.BorderStyle = BorderStyle.FixedSingle;
			clist.CheckOnClick = true;
			return clist;
		}
		static Label CreateLabel()
		{
			Label label = new Label();
			// The 160x40 label sits right under the 160x160 list, so together they fill the
			// 160x200 panel.
			label.Location = new Point(0, 160);
			label.Size = new System.Drawing.Size(160, 40);
			label.BorderStyle = BorderStyle.FixedSingle;
			label.BackColor = SystemColors.Control;
			label.ForeColor = SystemColors.ControlText;
			label.Font = new Font("Arial", 11);

			return label;
		}

		#endregion

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (edSvc != null)
			{
				// 유일한 Parent 객체
				this.allparent = new CheckParent();

				// Panel
				this.listpanel = EnumFlagsEd.CreatePanel();
				this.listpanel.SizeChanged += new EventHandler(this.listpanel_OnSizeChanged);

				// CheckedListBox
				this.checklist = EnumFlagsEd.CreateCheckedListBox();
				this.checklist.MouseMove += new MouseEventHandler(this.checklist_OnMouseMoved);
				listpanel.Controls.Add(this.checklist);

				// Label: Description
				this.description = EnumFlagsEd.CreateLabel();
				this.listpanel.Controls.Add(this.description);
				this.checklist.MouseLeave += new EventHandler(this.checklist_OnMouseLeave);

				Type enumType = context.PropertyDescriptor.PropertyType;
				foreach (string objValue in Enum.GetNames(enumType))
				{
					// 이전 버젼과의 호환성을 위해 숫자 문자열도 처리해 준다..
					int n;
					if (int.TryParse(objValue, out n)) continue;

					FieldInfo fi = enumType.GetField(objValue);
					DescriptionAttribute[] attr = fi.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

					// Add an item to the list
					// Description propert값이 없는 항목은 표시하지 않음: 참고 Enum 정의 참고
					if ((0 < attr.Length) && (attr[0].Description.Length > 0))
					{
						// The unboxing cast requires an enum whose underlying type is int.
						int lvalue = (int)Enum.Parse(enumType, objValue, false);

						// Is this item selected in the incoming flags?
						if ((Convert.ToInt32(value) & lvalue) != 0)
						{
							this.checklist.Items.Add(new CheckItem(this.allparent, objValue, lvalue, attr[0].Description));
							this.checklist.SetItemChecked(checklist.Items.Count - 1, true);

							// Update the incoming value
							value = Convert.ToInt32(value) | lvalue;
						}
						else
						{
							this.checklist.Items.Add(new CheckItem(this.allparent, objValue, lvalue, attr[0].Description));
						}
					}
				}

				this.allparent.sel_value = Convert.ToInt32(value);

				// Blocks until the user closes the drop-down.
				edSvc.DropDownControl(listpanel);

				// Apply the user's check marks to the selected value
				foreach (CheckItem item in this.checklist.Items)
				{
					// Items are applied in list order, so overlapping values interact: with A=1
					// checked and a later B=3 unchecked, A sets bit 0 and B clears it again.
					if (this.checklist.CheckedItems.Contains(item))
						this.allparent.sel_value |= item.value;
					else
						this.allparent.sel_value &= ~item.value;
				}
			}

			// Returned as a boxed int, not as the enum type.
			return this.allparent.sel_value;
		}

	}
}
