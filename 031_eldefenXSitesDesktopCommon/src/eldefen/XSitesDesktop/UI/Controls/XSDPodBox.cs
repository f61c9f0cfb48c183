using System;

using System.Xml.Serialization;
using System.Xml.XPath;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.Drawing;

namespace eldefen.XSitesDesktop.UI.Controls
{
    /// <summary>
    /// The fixed Guid keeps this control's COM identity stable, so changing it breaks anything that
    /// registered the old value.
    /// </summary>
    [Guid("35E3D200-949E-4a74-B12A-9593AACD3B68")]
    public class XSDPodBox : eldefen.Common.Controls.PodBox
    {
        /// <summary>
        /// Shared by the BottomCornerFactor DefaultValue attribute, so the attribute and any code
        /// using this constant stay in step.
        /// </summary>
        private const int kDefaultCornerFactor = 5;

        private System.ComponentModel.IContainer components;

        #region VisualStudio Designer Generated Code

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing){}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent(){}
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XSDPodBox(){}

        /// <summary>
        /// The designer writes a property into InitializeComponent only when its value differs from
        /// its DefaultValue, so each attribute here must match what the property really returns on
        /// a new instance. A mismatch makes the designer drop a value the user set, or write one
        /// they never chose.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(SystemColors), "ControlLightLight")]
        public override Color BackColor { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "LightGray")]
        public override Color BorderColor { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "DarkGray")]
        public override Color BorderGradientColor1 { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "LightGray")]
        public override Color BorderGradientColor2 { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        /// <summary>
        /// Must equal the corner factor the control really starts with, or designer-set corner
        /// values are lost or written needlessly.
        /// </summary>
        [System.ComponentModel.DefaultValue(kDefaultCornerFactor)]
        public override int BottomCornerFactor { [MethodImpl(MethodImplOptions.NoInlining)] get{return 0;}	[MethodImpl(MethodImplOptions.NoInlining)] set{} }

        /// <summary>
        /// The font string is parsed by the font type converter, so its family, size and style must
        /// match the font the control starts with.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Font),"Verdana, 8.25pt")]
        public override Font Font { [MethodImpl(MethodImplOptions.NoInlining)] get{return null;} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "DimGray")]
        public override Color ForeColor { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Font),"Verdana, 9.75pt, style=Bold")]
        public override Font HeaderFont { [MethodImpl(MethodImplOptions.NoInlining)] get{return null;} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "DarkGray")]
        public override Color HeaderGradientColor { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        /// <summary>
        /// A false default means only a header turned on by the user is saved by the designer.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool HeaderVisible { [MethodImpl(MethodImplOptions.NoInlining)] get{return false;} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(typeof(Color), "Silver")]
        public override Color HeaderLineColor { [MethodImpl(MethodImplOptions.NoInlining)] get{return new Color();} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        [System.ComponentModel.DefaultValue(false)]
        public override bool HeaderLineVisible { [MethodImpl(MethodImplOptions.NoInlining)] get{return false;} [MethodImpl(MethodImplOptions.NoInlining)] set{} }

        /// <summary>
        /// A zero default means any nonzero shadow offset is saved explicitly by the designer.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public override int ShadowOffset { [MethodImpl(MethodImplOptions.NoInlining)] get{return 0;} [MethodImpl(MethodImplOptions.NoInlining)] set{} }
    }
}
