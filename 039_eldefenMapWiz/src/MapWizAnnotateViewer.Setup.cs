using System;
using System.Drawing;
using System.Windows.Forms;
using Atalasoft.Annotate.UI;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The rest of the annotate viewer: its set-up, the map origin its coordinate conversions measure
	/// from, and the helpers its annotation methods call.
	/// </summary>
	public abstract partial class MapWizAnnotateViewer
	{
		/// <summary>The coordinate the map's pixel (0, 0) converts from and to, until a map sets it.</summary>
		protected double mgeoDefaultLatitude;
		protected double mgeoDefaultLongitude;

		/// <summary>Map pixels per converted unit.</summary>
		protected int explicit_pen_width = 1;

		private void InitializeComponent()
		{
			this.mcurDefault = Cursors.Default;
			this.mnVisibleLayers = LayerType.All;
			this.m_bEnableUpdates = true;
			this.BackColor = Color.White;
		}

		protected virtual void OnAddMoveModeChanged(EventArgs e)
		{
			if (this.AddMoveModeChanged != null)
				this.AddMoveModeChanged(this, e);
		}

		/// <summary>Balloons are callouts; their tips go with them.</summary>
		private bool CheckForCallout(AnnotationUI oAnnotation)
		{
			return oAnnotation is CalloutAnnotation;
		}
	}

	public class AnnoViewerMapViewChangedArgs : EventArgs
	{
	}
}
