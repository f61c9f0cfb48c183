/*
 * Header component built on CompHeaderBase that reports a fixed MarketAreaPrefix of "S" and
 * CompNumber 1, and adds a suggested-value area to the base's userComponent. The area holds an
 * italic caption label, a dark red value label and a down-arrow image button. Setting
 * SuggestedPrice updates the value label and calls ResizeLabelBySuggestion, and each size change
 * of that label moves the button to sit after it. Clicks on the button are forwarded to
 * OnSuggestedButtonClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Library;


namespace ReportLibrary.Engines.Rendering
{
	public partial class SubjectHeader : ReportLibrary.Engines.Rendering.CompHeaderBase
	{
        private ReportLibrary.Engines.Rendering.UserComponents.ImageUserComponent suggestedButton;
        private ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent suggestedLabel;
        private ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent suggestedValueLabel;

        private Font labelValueFont;

        /// <summary>
        /// SubjectPrefix goes through base.MarketAreaPrefix, so it reads and writes the base
        /// class's value, while MarketAreaPrefix on this class always returns "S".
        /// </summary>
        public string SubjectPrefix { get { return base.MarketAreaPrefix; } set { base.MarketAreaPrefix = value; } }

        string m_SuggestedPrice;
        /// <summary>
        /// The chained assignment stores the value and puts it in the value label in one step,
        /// before the label is resized.
        /// </summary>
        public string SuggestedPrice { get { return this.m_SuggestedPrice; } set { this.suggestedValueLabel.Text = this.m_SuggestedPrice = value; this.ResizeLabelBySuggestion(); } }

        internal Rendering.UserComponents.ImageUserComponent SuggestedButton { get { return this.suggestedButton; } }

        public override string MarketAreaPrefix { get { return "S"; } }
        public override int CompNumber { get { return 1; } }

		public SubjectHeader(ReportEngineControl reportEngineControl) : base(reportEngineControl)
		{
            // This call is required by the Windows.Forms Form Designer.
            this.InitializeComponent();

            this.userComponent.SetUserComponentAttribute(eldefen.Common.PDFLib.PDFUserComponentAttribute.UserEvents, true);
            // User events are always enabled; a header without a scrollableControl is made
            // Focusable, and one with it is made Scrollable.
            this.userComponent.SetUserComponentAttribute(this.scrollableControl == null ? eldefen.Common.PDFLib.PDFUserComponentAttribute.Focusable : eldefen.Common.PDFLib.PDFUserComponentAttribute.Scrollable, true);
        }

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.suggestedLabel = new ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent(this.reportEngineControl)
            {
                AlignmentStyle = ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent.LabelAlignmentStyle.Left,
                GroupId = this.GroupId,
                IdString = "suggestedLabel",
                Rectangle = new System.Drawing.Rectangle(436, 0, 112, 14),
                Text = "Suggested Value:"
            };

            this.suggestedLabel.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Italic);

            this.userComponent.AddUserComponent(this.suggestedLabel);


            this.suggestedValueLabel = new ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent(this.reportEngineControl)
            {
                AlignmentStyle = ReportLibrary.Engines.Rendering.UserComponents.LabelUserComponent.LabelAlignmentStyle.Left,
                GroupId = this.GroupId,
                IdString = "suggestedValueLabel",
                Rectangle = new System.Drawing.Rectangle(436, 14, 112, 14),
                Text = this.SuggestedPrice,
                TextColor = System.Drawing.Color.DarkRed
            };

            this.labelValueFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Italic);
            this.suggestedValueLabel.Font = this.labelValueFont;
            this.suggestedValueLabel.SizeChanged += new System.EventHandler(this.suggestedValueLabel_SizeChanged);

            this.userComponent.AddUserComponent(this.suggestedValueLabel);


            this.suggestedButton = new ReportLibrary.Engines.Rendering.UserComponents.ImageUserComponent(this.reportEngineControl)
            {
                IdString = "suggestedButton",
                Image = ReportLibrary.Engines.Rendering.Resources.DownArrow,
                Rectangle = new System.Drawing.Rectangle(436 + 112, 14 + (int)this.suggestedValueLabel.Height - 20, 16, 16),
                ImageStyle = ReportLibrary.Engines.Rendering.UserComponents.ImageUserComponent.ImageStyles.Stretch
            };

            this.suggestedButton.Clicked += new System.EventHandler(this.suggestedButton_Click);

            this.userComponent.AddUserComponent(this.suggestedButton);
		}
		#endregion

        private void suggestedButton_Click(object sender, System.EventArgs e)
        {
            this.OnSuggestedButtonClicked(sender, e);
        }


        private void suggestedValueLabel_SizeChanged(object sender, System.EventArgs e)
        {
            // The button's left edge follows the label's right edge (436 plus width), and its top
            // sits 20 above the label's bottom (14 plus height). For example, a 112 by 14 label
            // puts the 16-pixel button at (548, 8).
            this.suggestedButton.Rectangle = new System.Drawing.Rectangle(436 + (int)this.suggestedValueLabel.Width, 14 + (int)this.suggestedValueLabel.Height - 20, 16, 16);
        }
	}
}
