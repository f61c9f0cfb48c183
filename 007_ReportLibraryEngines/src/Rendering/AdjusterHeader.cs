/*
 * A header drawn above the side-by-side adjuster, with a title, instructions, adjustment and
 * threshold labels, a photo and four image buttons. The buttons route all their work through the
 * stored ReportEngineControl: show help, clear every edit value, save the current set to a file,
 * or load a set. Clearing and saving run only once the status can be set to Busy, and a finally
 * block always returns it to Idle. Loading runs a report-select loop, matches the chosen report
 * filename against the .zip files in the adjustment set directory, then unzips the match and loads
 * it.
 */
#region	Namespaces.
using ReportLibrary.Engines.Rendering.UserComponents;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
#endregion

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// A header to go with the <see cref="SideBySideAdjuster"/>
	/// </summary>
	public partial class AdjusterHeader : UserComponent, ISideBySideHeader
	{
		#region Fields.
		private ImageUserComponent adjusterPhoto;
		private ImageUserComponent loadAdjustmentSetButton;
		private ImageUserComponent saveAdjustmentSetButton;
		private ImageUserComponent clearAdjustmentsButton;
		private ImageUserComponent helpButton;
		private LabelUserComponent titleLabel;
		private LabelUserComponent instructionsLabel;
		private LabelUserComponent adjustment1Label;
		private LabelUserComponent adjustment2Label;
		private LabelUserComponent threshold1Label;
		private LabelUserComponent threshold2Label;

		// lookup for how we are drawing the title of the header.
		private Font labelFont;
		private Font headerFont;
		private Font header2Font;
		#endregion

		#region Public properties.
		/// <summary>
		/// The market-area, price and address members return an empty string and discard any value
		/// set; only Image is backed by a child component.
		/// </summary>
		public string MarketArea
		{
			get { return String.Empty; }
			set { }
		}

		public Image Image
		{
			// Reads and writes the photo component's image directly; it stays null until assigned,
			// because InitializeComponent sets it to null.
			get { return this.adjusterPhoto.Image; }
			set { this.adjusterPhoto.Image = value; }
		}

		public string Price
		{
			get { return String.Empty; }
			set { }
		}

		public string Address
		{
			get { return String.Empty; }
			set { }
		}
		#endregion

		#region Constructors.

		/// <summary>
		/// Creates the adjuster header
		/// </summary>
		public AdjusterHeader(ReportEngineControl reportEngineControl)
			: base(null)
		{
			// Stored before the children are built; every click handler below goes through this
			// control.
			this.ReportEngineControl = reportEngineControl;
			this.InitializeComponent();
		}
		#endregion

		#region Public methods.

		/// <summary>
		/// Gets a value indicating whether [market area focused].
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [market area focused]; otherwise, <c>false</c>.
		/// </returns>
		public Boolean GetMarketAreaFocused()
		{
			// Always reports unfocused, and SetMarketAreaFocus does nothing to match.
			return false;
		}

		/// <summary>
		/// Sets the market area focus.
		/// </summary>
		public void SetMarketAreaFocus()
		{
		}
		#endregion

		#region Protected methods.

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{            
			// The designer components are released only on an explicit dispose; base disposal runs
			// in both cases.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            
			base.Dispose(disposing);
		}

		/// <summary>
		/// OnSizeChanged
		/// </summary>
		protected override void OnSizeChanged()
		{
			// Fonts are recomputed from the current size at 12, 8 and 7 points, and each label's
			// line height is refreshed from its own font before the base handler runs.
			this.headerFont = Fonts.GetFont(Size, 12);
			this.labelFont = Fonts.GetFont(Size, 8);
			this.header2Font = Fonts.GetFont(Size, 7);
			titleLabel.LineHeight = this.titleLabel.GetLineHeightForFont(titleLabel.Font);
			instructionsLabel.LineHeight = this.instructionsLabel.GetLineHeightForFont(instructionsLabel.Font);
			adjustment1Label.LineHeight = this.adjustment1Label.GetLineHeightForFont(adjustment1Label.Font);
			adjustment2Label.LineHeight = this.adjustment1Label.GetLineHeightForFont(adjustment2Label.Font);
			threshold1Label.LineHeight = this.threshold1Label.GetLineHeightForFont(threshold1Label.Font);
			threshold2Label.LineHeight = this.threshold2Label.GetLineHeightForFont(threshold2Label.Font);
			base.OnSizeChanged();
		}
		#endregion

		#region Private methods.

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.helpButton = new ImageUserComponent(this);
			this.clearAdjustmentsButton = new ImageUserComponent(this);
			this.saveAdjustmentSetButton = new ImageUserComponent(this);
			this.loadAdjustmentSetButton = new ImageUserComponent(this);
			this.adjusterPhoto = new ImageUserComponent(this);
			this.instructionsLabel = new LabelUserComponent(this);
			this.threshold2Label = new LabelUserComponent(this);
			this.threshold1Label = new LabelUserComponent(this);
			this.adjustment2Label = new LabelUserComponent(this);
			this.adjustment1Label = new LabelUserComponent(this);
			this.titleLabel = new LabelUserComponent(this);
			this.SuspendLayout();
			// 
			// helpButton
			// 
			this.helpButton.AllowMouseClickToHandleFocus = false;
			this.helpButton.AutomationId = null;
			this.helpButton.BackColor = System.Drawing.Color.Transparent;
			this.helpButton.BottomLeftLock = true;
			this.helpButton.BottomRightLock = false;
			this.helpButton.Image = null;
			this.helpButton.Location = new System.Drawing.Point(272, 155);
			this.helpButton.MappedLayoutName = null;
			this.helpButton.MouseDownImage = null;
			this.helpButton.MouseOverImage = null;
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(33, 30);
			this.helpButton.SuppressTapFeedback = false;
			this.helpButton.TabStop = false;
			this.helpButton.TopLeftLock = true;
			this.helpButton.TopRightLock = true;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// clearAdjustmentsButton
			// 
			this.clearAdjustmentsButton.AllowMouseClickToHandleFocus = false;
			this.clearAdjustmentsButton.AutomationId = null;
			this.clearAdjustmentsButton.BackColor = System.Drawing.Color.Transparent;
			this.clearAdjustmentsButton.BottomLeftLock = true;
			this.clearAdjustmentsButton.BottomRightLock = false;
			this.clearAdjustmentsButton.Image = null;
			this.clearAdjustmentsButton.Location = new System.Drawing.Point(220, 155);
			this.clearAdjustmentsButton.MappedLayoutName = null;
			this.clearAdjustmentsButton.MouseDownImage = null;
			this.clearAdjustmentsButton.MouseOverImage = null;
			this.clearAdjustmentsButton.Name = "clearAdjustmentsButton";
			this.clearAdjustmentsButton.Size = new System.Drawing.Size(33, 30);
			this.clearAdjustmentsButton.SuppressTapFeedback = false;
			this.clearAdjustmentsButton.TabStop = false;
			this.clearAdjustmentsButton.TopLeftLock = true;
			this.clearAdjustmentsButton.TopRightLock = true;
			this.clearAdjustmentsButton.Click += new System.EventHandler(this.clearAdjustmentsButton_Click);
			// 
			// saveAdjustmentSetButton
			// 
			this.saveAdjustmentSetButton.AllowMouseClickToHandleFocus = false;
			this.saveAdjustmentSetButton.AutomationId = null;
			this.saveAdjustmentSetButton.BackColor = System.Drawing.Color.Transparent;
			this.saveAdjustmentSetButton.BottomLeftLock = true;
			this.saveAdjustmentSetButton.BottomRightLock = false;
			this.saveAdjustmentSetButton.Image = null;
			this.saveAdjustmentSetButton.Location = new System.Drawing.Point(170, 155);
			this.saveAdjustmentSetButton.MappedLayoutName = null;
			this.saveAdjustmentSetButton.MouseDownImage = null;
			this.saveAdjustmentSetButton.MouseOverImage = null;
			this.saveAdjustmentSetButton.Name = "saveAdjustmentSetButton";
			this.saveAdjustmentSetButton.Size = new System.Drawing.Size(33, 30);
			this.saveAdjustmentSetButton.SuppressTapFeedback = false;
			this.saveAdjustmentSetButton.TabStop = false;
			this.saveAdjustmentSetButton.TopLeftLock = true;
			this.saveAdjustmentSetButton.TopRightLock = true;
			this.saveAdjustmentSetButton.Click += new System.EventHandler(this.saveAdjustmentSetButton_Click);
			// 
			// loadAdjustmentSetButton
			// 
			this.loadAdjustmentSetButton.AllowMouseClickToHandleFocus = false;
			this.loadAdjustmentSetButton.AutomationId = null;
			this.loadAdjustmentSetButton.BackColor = System.Drawing.Color.Transparent;
			this.loadAdjustmentSetButton.BottomLeftLock = true;
			this.loadAdjustmentSetButton.BottomRightLock = false;
			this.loadAdjustmentSetButton.Image = null;
			this.loadAdjustmentSetButton.Location = new System.Drawing.Point(120, 155);
			this.loadAdjustmentSetButton.MappedLayoutName = null;
			this.loadAdjustmentSetButton.MouseDownImage = null;
			this.loadAdjustmentSetButton.MouseOverImage = null;
			this.loadAdjustmentSetButton.Name = "loadAdjustmentSetButton";
			this.loadAdjustmentSetButton.Size = new System.Drawing.Size(33, 30);
			this.loadAdjustmentSetButton.SuppressTapFeedback = false;
			this.loadAdjustmentSetButton.TabStop = false;
			this.loadAdjustmentSetButton.TopLeftLock = true;
			this.loadAdjustmentSetButton.TopRightLock = true;
			this.loadAdjustmentSetButton.Click += new System.EventHandler(this.loadAdjustmentSetButton_Click);
			// 
			// adjusterPhoto
			// 
			this.adjusterPhoto.AllowMouseClickToHandleFocus = false;
			this.adjusterPhoto.AutomationId = null;
			this.adjusterPhoto.BackColor = System.Drawing.Color.Transparent;
			this.adjusterPhoto.BottomLeftLock = true;
			this.adjusterPhoto.BottomRightLock = false;
			this.adjusterPhoto.Image = null;
			this.adjusterPhoto.Layout = this.Resources.GetLayoutByName("photo");
			this.adjusterPhoto.Location = new System.Drawing.Point(313, 185);
			this.adjusterPhoto.MappedLayoutName = null;
			this.adjusterPhoto.MouseDownImage = null;
			this.adjusterPhoto.MouseOverImage = null;
			this.adjusterPhoto.Name = "adjusterPhoto";
			this.adjusterPhoto.Size = new System.Drawing.Size(34, 30);
			this.adjusterPhoto.SuppressTapFeedback = false;
			this.adjusterPhoto.TabStop = false;
			this.adjusterPhoto.TopLeftLock = true;
			this.adjusterPhoto.TopRightLock = true;
			this.adjusterPhoto.Click += new System.EventHandler(this.adjusterPhoto_Click);
			// 
			// instructionsLabel
			// 
			this.instructionsLabel.AllowMouseClickToHandleFocus = false;
			this.instructionsLabel.AutomationId = null;
			this.instructionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.instructionsLabel.BottomLeftLock = true;
			this.instructionsLabel.BottomRightLock = false;
			this.instructionsLabel.DragClippingControl = null;
			this.instructionsLabel.Font = new System.Drawing.Font("Tahoma", 8F);
			this.instructionsLabel.Layout = this.Resources.GetLayoutByName("instructions");
			this.instructionsLabel.Location = new System.Drawing.Point(50, 217);
			this.instructionsLabel.MappedLayoutName = null;
			this.instructionsLabel.Name = "instructionsLabel";
			this.instructionsLabel.SuppressTapFeedback = false;
			this.instructionsLabel.TabIndex = 29;
			this.instructionsLabel.TabStop = false;
			this.instructionsLabel.Text = "Changing an adjustment for one subject will change the identical adjustment for " +
				"all subjects. Press the X next to an adjustment to clear the adjustment.";
			this.instructionsLabel.TopLeftLock = true;
			this.instructionsLabel.TopRightLock = true;
			// 
			// threshold2Label
			// 
			this.threshold2Label.AllowMouseClickToHandleFocus = false;
			this.threshold2Label.AutomationId = null;
			this.threshold2Label.BackColor = System.Drawing.Color.Transparent;
			this.threshold2Label.BottomLeftLock = true;
			this.threshold2Label.BottomRightLock = false;
			this.threshold2Label.DragClippingControl = null;
			this.threshold2Label.Font = new System.Drawing.Font("Verdana", 8F);
			this.threshold2Label.Layout = this.Resources.GetLayoutByName("userAdjustment2");
			this.threshold2Label.Location = new System.Drawing.Point(243, 123);
			this.threshold2Label.MappedLayoutName = null;
			this.threshold2Label.Name = "threshold2Label";
			this.threshold2Label.SuppressTapFeedback = false;
			this.threshold2Label.TabIndex = 32;
			this.threshold2Label.TabStop = false;
			this.threshold2Label.Text = "0";
			this.threshold2Label.TextAlignment = eldefen.Common.Controls.TextAlignments.MiddleCenter;
			this.threshold2Label.TopLeftLock = true;
			this.threshold2Label.TopRightLock = true;
			// 
			// threshold1Label
			// 
			this.threshold1Label.AllowMouseClickToHandleFocus = false;
			this.threshold1Label.AutomationId = null;
			this.threshold1Label.BackColor = System.Drawing.Color.Transparent;
			this.threshold1Label.BottomLeftLock = true;
			this.threshold1Label.BottomRightLock = false;
			this.threshold1Label.DragClippingControl = null;
			this.threshold1Label.Font = new System.Drawing.Font("Verdana", 8F);
			this.threshold1Label.Layout = this.Resources.GetLayoutByName("userAdjustment1");
			this.threshold1Label.Location = new System.Drawing.Point(129, 123);
			this.threshold1Label.MappedLayoutName = null;
			this.threshold1Label.Name = "threshold1Label";
			this.threshold1Label.SuppressTapFeedback = false;
			this.threshold1Label.TabIndex = 33;
			this.threshold1Label.TabStop = false;
			this.threshold1Label.Text = "0";
			this.threshold1Label.TextAlignment = eldefen.Common.Controls.TextAlignments.MiddleCenter;
			this.threshold1Label.TopLeftLock = true;
			this.threshold1Label.TopRightLock = true;
			// 
			// adjustment2Label
			// 
			this.adjustment2Label.AllowMouseClickToHandleFocus = false;
			this.adjustment2Label.AutomationId = null;
			this.adjustment2Label.BackColor = System.Drawing.Color.Transparent;
			this.adjustment2Label.BottomLeftLock = true;
			this.adjustment2Label.BottomRightLock = false;
			this.adjustment2Label.DragClippingControl = null;
			this.adjustment2Label.Font = new System.Drawing.Font("Verdana", 8F);
			this.adjustment2Label.Layout = this.Resources.GetLayoutByName("adjustment2");
			this.adjustment2Label.Location = new System.Drawing.Point(185, 123);
			this.adjustment2Label.MappedLayoutName = null;
			this.adjustment2Label.Name = "adjustment2Label";
			this.adjustment2Label.SuppressTapFeedback = false;
			this.adjustment2Label.TabIndex = 30;
			this.adjustment2Label.TabStop = false;
			this.adjustment2Label.Text = "Adjustment 2";
			this.adjustment2Label.TextAlignment = eldefen.Common.Controls.TextAlignments.MiddleCenter;
			this.adjustment2Label.TopLeftLock = true;
			this.adjustment2Label.TopRightLock = true;
			// 
			// adjustment1Label
			// 
			this.adjustment1Label.AllowMouseClickToHandleFocus = false;
			this.adjustment1Label.AutomationId = null;
			this.adjustment1Label.BackColor = System.Drawing.Color.Transparent;
			this.adjustment1Label.BottomLeftLock = true;
			this.adjustment1Label.BottomRightLock = false;
			this.adjustment1Label.DragClippingControl = null;
			this.adjustment1Label.Font = new System.Drawing.Font("Verdana", 8F);
			this.adjustment1Label.Layout = this.Resources.GetLayoutByName("adjustment1");
			this.adjustment1Label.Location = new System.Drawing.Point(70, 123);
			this.adjustment1Label.MappedLayoutName = null;
			this.adjustment1Label.Name = "adjustment1Label";
			this.adjustment1Label.SuppressTapFeedback = false;
			this.adjustment1Label.TabIndex = 31;
			this.adjustment1Label.TabStop = false;
			this.adjustment1Label.Text = "Adjustment 1";
			this.adjustment1Label.TextAlignment = eldefen.Common.Controls.TextAlignments.MiddleCenter;
			this.adjustment1Label.TopLeftLock = true;
			this.adjustment1Label.TopRightLock = true;
			// 
			// titleLabel
			// 
			this.titleLabel.AllowMouseClickToHandleFocus = false;
			this.titleLabel.AutomationId = null;
			this.titleLabel.BackColor = System.Drawing.Color.Transparent;
			this.titleLabel.BottomLeftLock = true;
			this.titleLabel.BottomRightLock = false;
			this.titleLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(215, 6);
			this.titleLabel.MappedLayoutName = null;
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(20, 20);
			this.titleLabel.SuppressTapFeedback = false;
			this.titleLabel.TabStop = false;
			this.titleLabel.Text = "User Adjustments";
			this.titleLabel.TextAlignment = eldefen.Common.Controls.TextAlignments.MiddleLeft;
			this.titleLabel.TopLeftLock = true;
			this.titleLabel.TopRightLock = true;
			// 
			// AdjusterHeader
			// 
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.clearAdjustmentsButton);
			this.Controls.Add(this.saveAdjustmentSetButton);
			this.Controls.Add(this.loadAdjustmentSetButton);
			this.Controls.Add(this.adjusterPhoto);
			this.Controls.Add(this.instructionsLabel);
			this.Controls.Add(this.threshold2Label);
			this.Controls.Add(this.threshold1Label);
			this.Controls.Add(this.adjustment2Label);
			this.Controls.Add(this.adjustment1Label);
			this.Controls.Add(this.titleLabel);
			this.Name = "AdjusterHeader";

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the adjustment help.
		/// </summary>
		private void helpButton_Click(object sender, System.EventArgs e)
		{
            // Help is shown by navigating backward to the adjustment-help field id.
            this.ReportEngineControl.NavigateBackwardWithDrawables(FieldCommandBase.AdjustmentHelpFieldId);
        }

		/// <summary>
		/// Clears all adjustments.
		/// </summary>
		private void clearAdjustmentsButton_Click(object sender, System.EventArgs e)
		{
			// Nothing happens unless the status switches to Busy; the finally resets it to Idle
			// even if clearing throws.
			if (this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Busy, null, true))
			{
				try
				{
                    var pd = this.ReportEngineControl.PageSet.PageDisplaySet;
					// Each page in the display set visits its commands and clears their edit
					// values; the page set is then marked dirty and the displays are redrawn so
					// the cleared values show.
					pd.ForEach(p => p.ForEachCommand(false, c => c.ClearEditValue(this.ReportEngineControl.Navigation)));
                    this.ReportEngineControl.PageSet.Dirty();
					this.ReportEngineControl.UpdateDisplays();
				}
				finally
				{
					this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Idle, null, true);
				}
			}
		}

		/// <summary>
		/// Saves the current adjustment set.
		/// </summary>
		private void saveAdjustmentSetButton_Click(object sender, System.EventArgs e)
		{
			if (this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Busy, null, true))
			{
				try
				{
					// Displays are refreshed and any active-edit status is hidden before the save
					// file is chosen.
					this.ReportEngineControl.UpdateDisplays();
                    this.ReportEngineControl.ApplicationStatus.FindAndHide(Application.Status.Type.ActiveEdit);
					string stackPath;
					string stackName;
					this.SelectStackFileToSave(out stackPath, out stackName);
					// An empty or null path skips saving; the status is still reset in the finally
					// block.
					if (!string.IsNullOrEmpty(stackPath))
					{
						this.ReportEngineControl.SaveAdjustment(stackPath);
					}
				}
				finally
				{
					this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Idle, null, true);
				}
			}
		}

		/// <summary>
		/// Loads an adjustment set.
		/// </summary>
		private void loadAdjustmentSetButton_Click(object sender, System.EventArgs e)
		{
		    // Every visible status is hidden before the LoadAdjustment status is shown.
		    this.ReportEngineControl.ApplicationStatus.FindAndHide(() => true);

			ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.LoadAdjustment);

            var stackFilename = string.Empty;
            var message = "There are no matching adjustment sets. Save a new adjustment set first and then try again.";
			// Only .zip files directly in the adjustment set directory are candidates; with none,
			// the first message is shown and the method ends.
			List<String> strAdjustmentSetFilenames = new List<String>(Directory.GetFiles(ReportPageView.AdjustmentSetDirectory, "*.zip"));

			if (strAdjustmentSetFilenames.Count > 0)
			{
                this.ReportEngineControl.ApplicationStatus.FindAndHide(() => true);
                this.ReportEngineControl.BeginReportSelect();
				// The loop runs while the page result is Finished or Select, and each pass ends by
				// starting another report select, so it exits only when that result becomes
				// something else, such as Cancel.
				while ((this.ReportEngineControl.PageResult == ReportPageView.Result.Finished
					|| this.ReportEngineControl.PageResult == ReportPageView.Result.Select)
					&& this.ReportEngineControl.PageResult != ReportPageView.Result.Cancel)
				{
					if (this.ReportEngineControl.PageResult == ReportPageView.Result.Finished)
					{
						try
						{
							if (this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Busy, null, true))
							{
                                // A false result from LoadUserAdjustment only refreshes the
                                // displays; processing continues.
                                if (!this.ReportEngineControl.LoadUserAdjustment(this.ReportEngineControl.ReportFilename, true))
                                {
                                    this.ReportEngineControl.UpdateDisplays();
                                }

								//if we were lucky and only one subject is in this adjustment, select this one and we are done.
								if (SideBySideAdjuster.GetSubjectCountForAdjustment(this.ReportEngineControl.ReportFilename) == 1)
								{
                                    // A set holding exactly one subject goes straight to data
                                    // entry; the finally block still resets the status to Idle
                                    // before the method returns.
                                    this.ReportEngineControl.BeginDataEntry();
									return;
								}
							}
						}
						finally
						{
							this.ReportEngineControl.ApplicationStatus.SetStatus(Application.Status.Type.Idle, null, true);
						}


						if (!String.IsNullOrEmpty(this.ReportEngineControl.ReportFilename))
						{
							foreach (String strFilename in strAdjustmentSetFilenames)
							{
								// A candidate matches when its name without extension equals the
								// report filename, e.g. "set1.zip" matches "set1". The first match
								// breaks the search, but a later pass of the outer loop can
								// replace it.
								if (this.ReportEngineControl.ReportFilename == Path.GetFileNameWithoutExtension(strFilename))
								{
									stackFilename = strFilename;
									break;
								}
							}
						}
					}

					this.ReportEngineControl.BeginReportSelect();
				}

				if (!string.IsNullOrEmpty(stackFilename))
				{
					ReportEngineControl.ApplicationStatus.Clear(false);
					// we are good to go - lets unzip and load
					FileSystemMethods.FileDelete(ReportEngineControl.UserAdjustment);
					// The existing user adjustment file is deleted first; entries whose names
					// start with "EOS" or have an image extension are skipped, and each other
					// entry is copied to its output path, overwriting any file there.
					ZipCompression.UnZip(stackFilename, null, filename => !filename.StartsWith("EOS") && !Utilities.IsImageExtension(Path.GetExtension(filename)), delegate(Stream input, String output)
					{
						using (Stream outStream = File.Open(output, FileMode.Create, FileAccess.Write))
							MiscUtilities.CopyStream(input, outStream);
					});

					// Data entry starts only if the subject adjustment loads; either way the
					// method returns without showing a message.
					if (ReportEngineControl.LoadSubjectAdjustment())
						ReportEngineControl.BeginDataEntry();
					return;
				}

                // With no matching set, subjects and adjustments are loaded directly; on failure
                // the displays are refreshed and statuses cleared without any message, and on
                // success the second message replaces the first.
                if (!this.ReportEngineControl.LoadSubjectsAndAdjustments())
                {
                    this.ReportEngineControl.UpdateDisplays();
                    ReportEngineControl.ApplicationStatus.Clear(false);
                    return;
                }

                message = "There are no adjustment sets with matching subjects. Select existing subjects first and then try again.";
			}

            // Statuses are hidden so the message box stands alone; this component's Text is used
            // as its caption.
            this.ReportEngineControl.ApplicationStatus.FindAndHide(() => true);
            this.ReportEngineControl.MessageBox(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Handles a click on the adjuster photo.
		/// </summary>
		private void adjusterPhoto_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
