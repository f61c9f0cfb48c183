/*
 * Builds a header strip for one comp, with a row of five 16 by 16 buttons and three caption and
 * value label pairs that are kept against the right edge. InitializeComponent creates and places
 * every part, and OnSizeChanged re-anchors the labels whenever the size changes. Weight,
 * IndicatedValue and GrossPercent read and write the value labels' text directly. The comp number
 * is parsed from the text box that the constructor registers as the selection-aware control.
 * Button clicks erase the comp, run a bed and bath input form, or re-sort the comps left or right.
 */
using System;
using ReportLibrary.Engines.Reporting;
using System.Drawing;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
    public class CompHeader : CompHeaderBase
    {
        #region FIELDS and PROPERTIES

        private ImageUserComponent moveLeftButton;
        private ImageUserComponent moveRightButton;
        private ImageUserComponent copyButton;
        private ImageUserComponent deleteButton;
        private ImageUserComponent bevButton;
        private LabelUserComponent grossPercentLabel;
        private LabelUserComponent grossPercentValueLabel;
        private LabelUserComponent indicatedValueLabel;
        private LabelUserComponent indicatedValueValueLabel;
        private LabelUserComponent weightLabel;
        private LabelUserComponent weightValueLabel;
        private string compBase;

        public string CompBase
        {
            get { return compBase; }
            set { compBase = value; }
        }

        public string Weight
        {
            get { return weightValueLabel.Text; }
            set { weightValueLabel.Text = value; }
        }

        public string IndicatedValue 
        {
            get { return indicatedValueValueLabel.Text; }
            set { indicatedValueValueLabel.Text = value; }
        }

        public string GrossPercent
        {
            get { return grossPercentValueLabel.Text; }
            set { grossPercentValueLabel.Text = value; }        
        }

        public ImageUserComponent MoveLeftButton
        {
            get { return moveLeftButton; }
        }

        public ImageUserComponent MoveRightButton
        {
            get { return moveRightButton; }
        }

        public ImageUserComponent CopyButton
        {
            get { return copyButton; }
        }

        public ImageUserComponent DeleteButton
        {
            get { return deleteButton; }
        }

        public ImageUserComponent BEVButton
        {
            get { return bevButton; }
        }

        #endregion

        #region IComp Members

        public override int CompNumber
        {
            // int.Parse throws when the comp text box is empty or holds anything but an integer.
            get { return int.Parse(CompValue.WinFormsComp.TextBox.Text); }
        }

        public override string MarketAreaPrefix
        {
            get { return TwigNameUtility.SalesCompRPrefix; }
        }

        #endregion

        public CompHeader(ReportEngineControl reportEngineControl)
            : base(reportEngineControl)
        {
            InitializeComponent();

            // The same text box that CompNumber parses.
            SetSelectionAwareControl(CompValue.WinFormsComp.TextBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Packs the labels leftward from a 5-pixel right margin, with a 20-pixel gap between pairs
        /// and each caption directly left of its value. With a width of 500 and every label 60
        /// wide, the Left values come out as 435, 375, 295, 235, 155 and 95.
        /// </summary>
        protected override void OnSizeChanged()
        {
            grossPercentValueLabel.Left = (int)this.Width - 5 - grossPercentValueLabel.Width;
            grossPercentLabel.Left = (int)this.Width - 5 - grossPercentLabel.Width - grossPercentValueLabel.Width;
            indicatedValueValueLabel.Left = grossPercentLabel.Left - 20 - indicatedValueValueLabel.Width;
            indicatedValueLabel.Left = (int)this.Width - 5 - indicatedValueLabel.Width - indicatedValueValueLabel.Width - grossPercentValueLabel.Width - grossPercentLabel.Width - 20;
            weightValueLabel.Left = indicatedValueLabel.Left - 20 - weightValueLabel.Width;
            weightLabel.Left = weightValueLabel.Left - weightLabel.Width;
        }

        #region Designer Code

        private void InitializeComponent()
        {
            moveLeftButton = new ImageUserComponent(ReportEngineControl);
            moveRightButton = new ImageUserComponent(ReportEngineControl);
            copyButton = new ImageUserComponent(ReportEngineControl);
            deleteButton = new ImageUserComponent(ReportEngineControl);
            bevButton = new ImageUserComponent(ReportEngineControl);
            grossPercentLabel = new LabelUserComponent(ReportEngineControl);
            grossPercentValueLabel = new LabelUserComponent(ReportEngineControl);
            indicatedValueLabel = new LabelUserComponent(ReportEngineControl);
            indicatedValueValueLabel = new LabelUserComponent(ReportEngineControl);
            weightLabel = new LabelUserComponent(ReportEngineControl);
            weightValueLabel = new LabelUserComponent(ReportEngineControl);
            // 
            // moveLeftButton
            // 
            moveLeftButton.Image = null;
            moveLeftButton.DisplayMode = ImageUserComponent.ImageDisplayMode.FitToControl;
            moveLeftButton.Location = new System.Drawing.Point(224, 0);
            moveLeftButton.Name = "moveLeftButton";
            moveLeftButton.TabIndex = 0;
            moveLeftButton.Size = new System.Drawing.Size(16, 16);
            moveLeftButton.NoImageText = "<";
            moveLeftButton.Click += new System.EventHandler(this.moveLeftButton_Click);
            // 
            // moveRightButton
            //
            moveRightButton.Image = null;
            moveRightButton.DisplayMode = ImageUserComponent.ImageDisplayMode.FitToControl;
            moveRightButton.Location = new System.Drawing.Point(236, 0);
            moveRightButton.Name = "moveRightButton";
            moveRightButton.TabIndex = 1;
            moveRightButton.Size = new System.Drawing.Size(16, 16);
			moveRightButton.NoImageText = ">";
			moveRightButton.Click += new System.EventHandler(this.moveRightButton_Click);
			// 
			// copyButton
			//
			copyButton.Image = null;
			copyButton.DisplayMode = ImageUserComponent.ImageDisplayMode.FitToControl;
			copyButton.Location = new System.Drawing.Point(248, 0);
            copyButton.Name = "copyButton";
            copyButton.TabIndex = 2;
            copyButton.Size = new System.Drawing.Size(16, 16);
			copyButton.NoImageText = "C";
            // 
            // deleteButton
            //
            deleteButton.Image = null;
			deleteButton.DisplayMode = ImageUserComponent.ImageDisplayMode.FitToControl;
			deleteButton.Location = new System.Drawing.Point(260, 0);
            deleteButton.Name = "deleteButton";
            deleteButton.TabIndex = 3;
            deleteButton.Size = new System.Drawing.Size(16, 16);
			deleteButton.NoImageText = "X";
			deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// bevButton
			//
			bevButton.Image = null;
			bevButton.DisplayMode = ImageUserComponent.ImageDisplayMode.FitToControl;
			bevButton.Location = new System.Drawing.Point(272, 0);
            bevButton.Name = "bevButton";
            bevButton.TabIndex = 4;
            bevButton.Size = new System.Drawing.Size(16, 16);
			bevButton.NoImageText = "B";
			bevButton.Click += new System.EventHandler(this.bevButton_Click);
			// 
			// grossPercentLabel
			//
			grossPercentLabel.Text = "Gross %:";
			grossPercentLabel.Width = 60;
			grossPercentLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            grossPercentLabel.Top = 0;
            grossPercentLabel.Height = 16;
            // 
            // grossPercentValueLabel
            // 
			grossPercentValueLabel.Text = "Gross %:";
			grossPercentValueLabel.Width = 60;
			grossPercentValueLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            grossPercentValueLabel.Top = 0;
            grossPercentValueLabel.Height = 16;
            // 
            // indicatedValueLabel
            // 
			indicatedValueLabel.Text = "Ind. Value:";
			indicatedValueLabel.Width = 60;
			indicatedValueLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            indicatedValueLabel.Top = 0;
            indicatedValueLabel.Height = 16;
            // 
            // indicatedValueValueLabel
            // 
			indicatedValueValueLabel.Text = "Gross %:";
			indicatedValueValueLabel.Width = 60;
			indicatedValueValueLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            indicatedValueValueLabel.Top = 0;
            indicatedValueValueLabel.Height = 16;
            // 
            // weightLabel
            // 
			weightLabel.Text = "Weight:";
			weightLabel.Width = 60;
			weightLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            weightLabel.Top = 0;
            weightLabel.Height = 16;
            // 
            // weightValueLabel
            // 
			weightValueLabel.Text = "Gross %:";
			weightValueLabel.Width = 60;
			weightValueLabel.TextAlign = LabelUserComponent.TextAlignNearFarCenter.Center;
            weightValueLabel.Top = 0;
            weightValueLabel.Height = 16;

            Controls.Add(moveLeftButton);
            Controls.Add(moveRightButton);
            Controls.Add(copyButton);
            Controls.Add(deleteButton);
            Controls.Add(bevButton);
            Controls.Add(grossPercentLabel);
            Controls.Add(grossPercentValueLabel);
            Controls.Add(indicatedValueLabel);
            Controls.Add(indicatedValueValueLabel);
            Controls.Add(weightLabel);
            Controls.Add(weightValueLabel);
        }

        #endregion

        #region EVENT HANDLERS

        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            this.OnEraseComp();
        }

        private void bevButton_Click(object sender, System.EventArgs e)
        {
            ReportForm rpt = ReportEngineControl.ReportForm;
            // InputForm receives this by ref, and the branches below read list[0] to list[4] from
            // what it leaves there.
            string[] list = {""};

            this.SelectFormElement();
            
            int ret = rpt.InputForm("ADD_SUB_BED.EXE", ref list);

            // A DO_BACK or DO_CENTER result ends the click with no change.
            if (ret == ReportForm.DO_BACK() || ret == ReportForm.DO_CENTER()) return;

            BEVHandler bev = new BEVHandler(rpt);
            // The result is first compared with the number InputForm left in list[0], which
            // selects the bath adjustment. The fixed codes 33334, 33335 and 33336 select removing
            // a bath, adjusting a bed and removing a bed, and any other value does nothing.
            if (ret == int.Parse(list[0]))
                bev.AdjustForBath((int)Comp, list[1], list[2], 
                    int.Parse(list[3]), int.Parse(list[4]));
            else if (ret == 33334)
                bev.RemoveBath((int)Comp);
            else if (ret == 33335)
                bev.AdjustForBed((int)Comp, list[1], list[2]);
            else if (ret == 33336)
                bev.RemoveBed((int)Comp);
        }

        private void copyButton_Click(object sender, System.EventArgs e)
        {
            // We don't need this function in .NET since we will be using data objects
            // to copy data around to different objects rather than storing them
            // inside the form
        }

        private void moveRightButton_Click(object sender, System.EventArgs e)
        {
            ReportCaption caption = (ReportCaption)ReportEngineControl.FormCaptions.ComplexElement;

            // The boolean gives sortCondo the direction: true here, and false in the move-left
            // handler.
            PGComp4.sortCondo(ReportEngineControl.ShadowForm, (int)Comp, 
                true, caption.Head.PropertyType);
        }

        private void moveLeftButton_Click(object sender, System.EventArgs e)
        {

            ReportCaption caption = (ReportCaption)ReportEngineControl.FormCaptions.ComplexElement;

            PGComp4.sortCondo(ReportEngineControl.ShadowForm, (int)Comp, 
                false, caption.Head.PropertyType);
        }

        #endregion
    }
}
