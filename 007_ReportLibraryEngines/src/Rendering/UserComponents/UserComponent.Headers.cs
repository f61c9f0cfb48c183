using System;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
	/// <summary>
	/// The designer-style members the side-by-side headers set on their parts: names and tab
	/// order, ids, the Clicked/Controls names of Click/Components, and the component attributes
	/// a header part is exported with.
	/// </summary>
	public partial class UserComponent
	{
		private readonly HashSet<eldefen.Common.PDFLib.PDFUserComponentAttribute> m_Attributes = new HashSet<eldefen.Common.PDFLib.PDFUserComponentAttribute>();

		public string Name { get; set; }

		public int TabIndex { get; set; }

		public bool TabStop { get; set; }

		/// <summary>Id of the part within its header.</summary>
		public string IdString { get; set; }

		/// <summary>Group of parts that belong together (a header and its labels).</summary>
		public string GroupId { get; set; }

		public event EventHandler Clicked
		{
			add { Click += value; }
			remove { Click -= value; }
		}

		/// <summary>The child parts (Components under its designer name).</summary>
		public ComponentCollection Controls
		{
			get { return Components; }
		}

		/// <summary>Layout settings the header designer writes on each part (kept with the part).</summary>
		public bool AllowMouseClickToHandleFocus { get; set; }
		public string AutomationId { get; set; }
		public bool TopLeftLock { get; set; }
		public bool TopRightLock { get; set; }
		public bool BottomLeftLock { get; set; }
		public bool BottomRightLock { get; set; }
		public string MappedLayoutName { get; set; }
		public bool SuppressTapFeedback { get; set; }
		public System.Windows.Forms.Control DragClippingControl { get; set; }

		/// <summary>The named layout the part follows.</summary>
		public ComponentLayout Layout { get; set; }

		/// <summary>The control of a part made inside another part (Image/LabelUserComponent(parent)).</summary>
		internal ReportEngineControl EngineControl
		{
			get { return ReportEngineControl; }
		}

		/// <summary>Parts are laid out as they are set; these only bracket the designer code.</summary>
		public void SuspendLayout()
		{
		}

		public void ResumeLayout(bool a_bPerformLayout)
		{
			if (a_bPerformLayout) OnComponentCollectionChanged();
		}

		public void AddUserComponent(UserComponent a_Component)
		{
			Components.Add(a_Component);
		}

		public void SetUserComponentAttribute(eldefen.Common.PDFLib.PDFUserComponentAttribute a_Attribute, bool a_bSet)
		{
			if (a_bSet) m_Attributes.Add(a_Attribute);
			else m_Attributes.Remove(a_Attribute);
		}

		public bool HasUserComponentAttribute(eldefen.Common.PDFLib.PDFUserComponentAttribute a_Attribute)
		{
			return m_Attributes.Contains(a_Attribute);
		}
	}

	/// <summary>A named layout of a header part.</summary>
	public class ComponentLayout
	{
		public ComponentLayout(string a_strName)
		{
			Name = a_strName;
		}

		public string Name { get; private set; }
	}

	/// <summary>The layouts of a header's parts, by name.</summary>
	public class LayoutResources
	{
		private readonly Dictionary<string, ComponentLayout> m_Layouts = new Dictionary<string, ComponentLayout>();

		public ComponentLayout GetLayoutByName(string a_strName)
		{
			ComponentLayout layout;
			if (!m_Layouts.TryGetValue(a_strName, out layout))
				m_Layouts[a_strName] = layout = new ComponentLayout(a_strName);
			return layout;
		}
	}
}
