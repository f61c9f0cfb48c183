/*
 * Makes a pod box control with a fixed look: the constructor sets the border, header, font, color,
 * corner and shadow values. Each of those properties is overridden only to carry a DefaultValue
 * attribute naming the same value. The Windows Forms designer writes out only values that differ
 * from DefaultValue, and its Reset restores DefaultValue, so the constructor and the attributes
 * must be kept in step. Title is another name for Text.
 */
using System;

using System.Xml.Serialization;
using System.Xml.XPath;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.Drawing;

namespace eldefen.XSitesDesktop.UI.Controls
{
    [Guid("35E3D200-949E-4a74-B12A-9593AACD3B68")]
    public class XSDPodBox : eldefen.Common.Controls.PodBox
    {
        /// <summary>
        /// A const so it can be passed to the DefaultValue attribute on BottomCornerFactor as well
        /// as assigned in the constructor, which keeps both at 5.
        /// </summary>
        private const int kDefaultCornerFactor = 5;

        private System.ComponentModel.IContainer components;

        #region VisualStudio Designer Generated Code

        /// <summary>
        /// Disposes the owned components only on an explicit dispose with a container present, then
        /// always lets the base control free its own resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing){ if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent(){}
        #endregion

        /// <summary>Starts with the values the DefaultValue attributes below name.</summary>
        public XSDPodBox()
        {
            // Each assignment here matches the DefaultValue on the override below. Changing one
            // without the other makes the designer save or reset to the wrong value.
            BackColor = SystemColors.ControlLightLight;
            BorderColor = Color.LightGray;
            BorderGradientColor1 = Color.DarkGray;
            BorderGradientColor2 = Color.LightGray;
            BottomCornerFactor = kDefaultCornerFactor;
            // The Font(string, float) constructor measures in points, so 8.25F here equals the
            // "Verdana, 8.25pt" that FontConverter reads for the attribute.
            Font = new Font("Verdana", 8.25F);
            ForeColor = Color.DimGray;
            HeaderFont = new Font("Verdana", 9.75F, FontStyle.Bold);
            HeaderGradientColor = Color.DarkGray;
            HeaderVisible = false;
            HeaderLineColor = Color.Silver;
            HeaderLineVisible = false;
            ShadowOffset = 0;
        }

        /// <summary>The caption (the pod box's text).</summary>
        public string Title
        {
            // Title holds no value of its own; reading or writing it goes straight to Text.
            get { return Text; }
            set { Text = value; }
        }

        [System.ComponentModel.DefaultValue(typeof(SystemColors), "ControlLightLight")]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "LightGray")]
        public override Color BorderColor { get { return base.BorderColor; } set { base.BorderColor = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "DarkGray")]
        public override Color BorderGradientColor1 { get { return base.BorderGradientColor1; } set { base.BorderGradientColor1 = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "LightGray")]
        public override Color BorderGradientColor2 { get { return base.BorderGradientColor2; } set { base.BorderGradientColor2 = value; } }

        [System.ComponentModel.DefaultValue(kDefaultCornerFactor)]
        public override int BottomCornerFactor { get { return base.BottomCornerFactor; } set { base.BottomCornerFactor = value; } }

        [System.ComponentModel.DefaultValue(typeof(Font),"Verdana, 8.25pt")]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "DimGray")]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [System.ComponentModel.DefaultValue(typeof(Font),"Verdana, 9.75pt, style=Bold")]
        public override Font HeaderFont { get { return base.HeaderFont; } set { base.HeaderFont = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "DarkGray")]
        public override Color HeaderGradientColor { get { return base.HeaderGradientColor; } set { base.HeaderGradientColor = value; } }

        /// <summary>
        /// Both the header and the header line start hidden, so a designer that turns either on
        /// stores true for it.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool HeaderVisible { get { return base.HeaderVisible; } set { base.HeaderVisible = value; } }

        [System.ComponentModel.DefaultValue(typeof(Color), "Silver")]
        public override Color HeaderLineColor { get { return base.HeaderLineColor; } set { base.HeaderLineColor = value; } }

        [System.ComponentModel.DefaultValue(false)]
        public override bool HeaderLineVisible { get { return base.HeaderLineVisible; } set { base.HeaderLineVisible = value; } }

        [System.ComponentModel.DefaultValue(0)]
        public override int ShadowOffset { get { return base.ShadowOffset; } set { base.ShadowOffset = value; } }
    }
}
