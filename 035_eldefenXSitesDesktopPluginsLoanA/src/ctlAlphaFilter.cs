/*
 * Shows an "All" link and a link for each letter A to Z, laid out in four rows. Clicking one
 * raises AlphaChangedEvent with a single string. The letter links share one handler, which sends
 * the clicked label's own Text, so each label's Text is the value listeners receive. "All" has its
 * own handler and sends an empty string, which listeners can treat as "no letter filter". Nothing
 * is raised when there are no subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// Summary description for ctlAlphaFilter.
	/// </summary>
	public class ctlAlphaFilter : XSitesDesktop.UI.Controls.XSDPodBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.LinkLabel lnkD;
		private System.Windows.Forms.LinkLabel lnkC;
		private System.Windows.Forms.LinkLabel lnkB;
		private System.Windows.Forms.LinkLabel lnkA;
		private System.Windows.Forms.LinkLabel lnkAll;
		private System.Windows.Forms.LinkLabel lnkP;
		private System.Windows.Forms.LinkLabel lnkO;
		private System.Windows.Forms.LinkLabel lnkN;
		private System.Windows.Forms.LinkLabel lnkM;
		private System.Windows.Forms.LinkLabel lnkL;
		private System.Windows.Forms.LinkLabel lnkK;
		private System.Windows.Forms.LinkLabel lnkJ;
		private System.Windows.Forms.LinkLabel lnkI;
		private System.Windows.Forms.LinkLabel lnkH;
		private System.Windows.Forms.LinkLabel lnkG;
		private System.Windows.Forms.LinkLabel lnkF;
		private System.Windows.Forms.LinkLabel lnkE;
		private System.Windows.Forms.LinkLabel lnkW;
		private System.Windows.Forms.LinkLabel lnkV;
		private System.Windows.Forms.LinkLabel lnkU;
		private System.Windows.Forms.LinkLabel lnkT;
		private System.Windows.Forms.LinkLabel lnkS;
		private System.Windows.Forms.LinkLabel lnkQ;
		private System.Windows.Forms.LinkLabel lnkR;
		private System.Windows.Forms.LinkLabel lnkZ;
		private System.Windows.Forms.LinkLabel lnkY;
		private System.Windows.Forms.LinkLabel lnkX;
		#region Event Delegate
		/// <summary>
		/// The argument is one uppercase letter, or an empty string for "All".
		/// </summary>
		public delegate void AlphaChanged( string strLetter );
		public event AlphaChanged AlphaChangedEvent;
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lnkAll = new System.Windows.Forms.LinkLabel();
            this.lnkD = new System.Windows.Forms.LinkLabel();
            this.lnkC = new System.Windows.Forms.LinkLabel();
            this.lnkB = new System.Windows.Forms.LinkLabel();
            this.lnkA = new System.Windows.Forms.LinkLabel();
            this.lnkP = new System.Windows.Forms.LinkLabel();
            this.lnkO = new System.Windows.Forms.LinkLabel();
            this.lnkN = new System.Windows.Forms.LinkLabel();
            this.lnkM = new System.Windows.Forms.LinkLabel();
            this.lnkL = new System.Windows.Forms.LinkLabel();
            this.lnkK = new System.Windows.Forms.LinkLabel();
            this.lnkJ = new System.Windows.Forms.LinkLabel();
            this.lnkI = new System.Windows.Forms.LinkLabel();
            this.lnkH = new System.Windows.Forms.LinkLabel();
            this.lnkG = new System.Windows.Forms.LinkLabel();
            this.lnkF = new System.Windows.Forms.LinkLabel();
            this.lnkE = new System.Windows.Forms.LinkLabel();
            this.lnkW = new System.Windows.Forms.LinkLabel();
            this.lnkV = new System.Windows.Forms.LinkLabel();
            this.lnkU = new System.Windows.Forms.LinkLabel();
            this.lnkT = new System.Windows.Forms.LinkLabel();
            this.lnkS = new System.Windows.Forms.LinkLabel();
            this.lnkQ = new System.Windows.Forms.LinkLabel();
            this.lnkR = new System.Windows.Forms.LinkLabel();
            this.lnkZ = new System.Windows.Forms.LinkLabel();
            this.lnkY = new System.Windows.Forms.LinkLabel();
            this.lnkX = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lnkAll
            // 
            this.lnkAll.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkAll.Location = new System.Drawing.Point(0, 32);
            this.lnkAll.Name = "lnkAll";
            this.lnkAll.Size = new System.Drawing.Size(29, 13);
            this.lnkAll.TabIndex = 26;
            this.lnkAll.TabStop = true;
            this.lnkAll.Text = "All";
            this.lnkAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAll_LinkClicked);
            // 
            // lnkD
            // 
            this.lnkD.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkD.Location = new System.Drawing.Point(86, 32);
            this.lnkD.Name = "lnkD";
            this.lnkD.Size = new System.Drawing.Size(18, 13);
            this.lnkD.TabIndex = 25;
            this.lnkD.TabStop = true;
            this.lnkD.Text = "D";
            this.lnkD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkC
            // 
            this.lnkC.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkC.Location = new System.Drawing.Point(62, 32);
            this.lnkC.Name = "lnkC";
            this.lnkC.Size = new System.Drawing.Size(18, 13);
            this.lnkC.TabIndex = 24;
            this.lnkC.TabStop = true;
            this.lnkC.Text = "C";
            this.lnkC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkB
            // 
            this.lnkB.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkB.Location = new System.Drawing.Point(38, 32);
            this.lnkB.Name = "lnkB";
            this.lnkB.Size = new System.Drawing.Size(18, 13);
            this.lnkB.TabIndex = 23;
            this.lnkB.TabStop = true;
            this.lnkB.Text = "B";
            this.lnkB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkA
            // 
            this.lnkA.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkA.Location = new System.Drawing.Point(31, 32);
            this.lnkA.Name = "lnkA";
            this.lnkA.Size = new System.Drawing.Size(18, 13);
            this.lnkA.TabIndex = 22;
            this.lnkA.TabStop = true;
            this.lnkA.Text = "A";
            this.lnkA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkP
            // 
            this.lnkP.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkP.Location = new System.Drawing.Point(110, 45);
            this.lnkP.Name = "lnkP";
            this.lnkP.Size = new System.Drawing.Size(18, 13);
            this.lnkP.TabIndex = 21;
            this.lnkP.TabStop = true;
            this.lnkP.Text = "P";
            this.lnkP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkO
            // 
            this.lnkO.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkO.Location = new System.Drawing.Point(93, 45);
            this.lnkO.Name = "lnkO";
            this.lnkO.Size = new System.Drawing.Size(18, 13);
            this.lnkO.TabIndex = 20;
            this.lnkO.TabStop = true;
            this.lnkO.Text = "O";
            this.lnkO.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkN
            // 
            this.lnkN.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkN.Location = new System.Drawing.Point(76, 45);
            this.lnkN.Name = "lnkN";
            this.lnkN.Size = new System.Drawing.Size(18, 13);
            this.lnkN.TabIndex = 19;
            this.lnkN.TabStop = true;
            this.lnkN.Text = "N";
            this.lnkN.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkM
            // 
            this.lnkM.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkM.Location = new System.Drawing.Point(59, 45);
            this.lnkM.Name = "lnkM";
            this.lnkM.Size = new System.Drawing.Size(18, 13);
            this.lnkM.TabIndex = 18;
            this.lnkM.TabStop = true;
            this.lnkM.Text = "M";
            this.lnkM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkL
            // 
            this.lnkL.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkL.Location = new System.Drawing.Point(42, 45);
            this.lnkL.Name = "lnkL";
            this.lnkL.Size = new System.Drawing.Size(18, 13);
            this.lnkL.TabIndex = 17;
            this.lnkL.TabStop = true;
            this.lnkL.Text = "L";
            this.lnkL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkK
            // 
            this.lnkK.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkK.Location = new System.Drawing.Point(25, 45);
            this.lnkK.Name = "lnkK";
            this.lnkK.Size = new System.Drawing.Size(18, 13);
            this.lnkK.TabIndex = 16;
            this.lnkK.TabStop = true;
            this.lnkK.Text = "K";
            this.lnkK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkJ
            // 
            this.lnkJ.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkJ.Location = new System.Drawing.Point(8, 45);
            this.lnkJ.Name = "lnkJ";
            this.lnkJ.Size = new System.Drawing.Size(18, 13);
            this.lnkJ.TabIndex = 15;
            this.lnkJ.TabStop = true;
            this.lnkJ.Text = "J";
            this.lnkJ.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkJ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkI
            // 
            this.lnkI.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkI.Location = new System.Drawing.Point(110, 32);
            this.lnkI.Name = "lnkI";
            this.lnkI.Size = new System.Drawing.Size(18, 13);
            this.lnkI.TabIndex = 14;
            this.lnkI.TabStop = true;
            this.lnkI.Text = "I";
            this.lnkI.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkH
            // 
            this.lnkH.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkH.Location = new System.Drawing.Point(93, 32);
            this.lnkH.Name = "lnkH";
            this.lnkH.Size = new System.Drawing.Size(18, 13);
            this.lnkH.TabIndex = 13;
            this.lnkH.TabStop = true;
            this.lnkH.Text = "H";
            this.lnkH.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkG
            // 
            this.lnkG.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkG.Location = new System.Drawing.Point(76, 32);
            this.lnkG.Name = "lnkG";
            this.lnkG.Size = new System.Drawing.Size(18, 13);
            this.lnkG.TabIndex = 12;
            this.lnkG.TabStop = true;
            this.lnkG.Text = "G";
            this.lnkG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkG.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkF
            // 
            this.lnkF.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkF.Location = new System.Drawing.Point(59, 32);
            this.lnkF.Name = "lnkF";
            this.lnkF.Size = new System.Drawing.Size(18, 13);
            this.lnkF.TabIndex = 11;
            this.lnkF.TabStop = true;
            this.lnkF.Text = "F";
            this.lnkF.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkE
            // 
            this.lnkE.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkE.Location = new System.Drawing.Point(42, 32);
            this.lnkE.Name = "lnkE";
            this.lnkE.Size = new System.Drawing.Size(18, 13);
            this.lnkE.TabIndex = 10;
            this.lnkE.TabStop = true;
            this.lnkE.Text = "E";
            this.lnkE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkW
            // 
            this.lnkW.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkW.Location = new System.Drawing.Point(101, 19);
            this.lnkW.Name = "lnkW";
            this.lnkW.Size = new System.Drawing.Size(27, 13);
            this.lnkW.TabIndex = 9;
            this.lnkW.TabStop = true;
            this.lnkW.Text = "W";
            this.lnkW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkV
            // 
            this.lnkV.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkV.Location = new System.Drawing.Point(80, 19);
            this.lnkV.Name = "lnkV";
            this.lnkV.Size = new System.Drawing.Size(18, 13);
            this.lnkV.TabIndex = 8;
            this.lnkV.TabStop = true;
            this.lnkV.Text = "V";
            this.lnkV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkU
            // 
            this.lnkU.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkU.Location = new System.Drawing.Point(63, 19);
            this.lnkU.Name = "lnkU";
            this.lnkU.Size = new System.Drawing.Size(18, 13);
            this.lnkU.TabIndex = 7;
            this.lnkU.TabStop = true;
            this.lnkU.Text = "U";
            this.lnkU.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkU.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkT
            // 
            this.lnkT.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkT.Location = new System.Drawing.Point(46, 19);
            this.lnkT.Name = "lnkT";
            this.lnkT.Size = new System.Drawing.Size(18, 13);
            this.lnkT.TabIndex = 6;
            this.lnkT.TabStop = true;
            this.lnkT.Text = "T";
            this.lnkT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkS
            // 
            this.lnkS.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkS.Location = new System.Drawing.Point(29, 19);
            this.lnkS.Name = "lnkS";
            this.lnkS.Size = new System.Drawing.Size(18, 13);
            this.lnkS.TabIndex = 5;
            this.lnkS.TabStop = true;
            this.lnkS.Text = "S";
            this.lnkS.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkQ
            // 
            this.lnkQ.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkQ.Location = new System.Drawing.Point(12, 19);
            this.lnkQ.Name = "lnkQ";
            this.lnkQ.Size = new System.Drawing.Size(18, 13);
            this.lnkQ.TabIndex = 4;
            this.lnkQ.TabStop = true;
            this.lnkQ.Text = "Q";
            this.lnkQ.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkR
            // 
            this.lnkR.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkR.Location = new System.Drawing.Point(0, 19);
            this.lnkR.Name = "lnkR";
            this.lnkR.Size = new System.Drawing.Size(18, 13);
            this.lnkR.TabIndex = 3;
            this.lnkR.TabStop = true;
            this.lnkR.Text = "R";
            this.lnkR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkZ
            // 
            this.lnkZ.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkZ.Location = new System.Drawing.Point(106, 6);
            this.lnkZ.Name = "lnkZ";
            this.lnkZ.Size = new System.Drawing.Size(18, 13);
            this.lnkZ.TabIndex = 2;
            this.lnkZ.TabStop = true;
            this.lnkZ.Text = "Z";
            this.lnkZ.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkZ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkY
            // 
            this.lnkY.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkY.Location = new System.Drawing.Point(84, 6);
            this.lnkY.Name = "lnkY";
            this.lnkY.Size = new System.Drawing.Size(18, 13);
            this.lnkY.TabIndex = 1;
            this.lnkY.TabStop = true;
            this.lnkY.Text = "Y";
            this.lnkY.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkY.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lnkX
            // 
            this.lnkX.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkX.Location = new System.Drawing.Point(37, 6);
            this.lnkX.Name = "lnkX";
            this.lnkX.Size = new System.Drawing.Size(18, 13);
            this.lnkX.TabIndex = 0;
            this.lnkX.TabStop = true;
            this.lnkX.Text = "X";
            this.lnkX.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // ctlAlphaFilter
            // 
            this.Controls.Add(this.lnkAll);
            this.Controls.Add(this.lnkD);
            this.Controls.Add(this.lnkC);
            this.Controls.Add(this.lnkB);
            this.Controls.Add(this.lnkA);
            this.Controls.Add(this.lnkP);
            this.Controls.Add(this.lnkO);
            this.Controls.Add(this.lnkN);
            this.Controls.Add(this.lnkM);
            this.Controls.Add(this.lnkL);
            this.Controls.Add(this.lnkK);
            this.Controls.Add(this.lnkJ);
            this.Controls.Add(this.lnkI);
            this.Controls.Add(this.lnkH);
            this.Controls.Add(this.lnkG);
            this.Controls.Add(this.lnkF);
            this.Controls.Add(this.lnkE);
            this.Controls.Add(this.lnkW);
            this.Controls.Add(this.lnkV);
            this.Controls.Add(this.lnkU);
            this.Controls.Add(this.lnkT);
            this.Controls.Add(this.lnkS);
            this.Controls.Add(this.lnkQ);
            this.Controls.Add(this.lnkR);
            this.Controls.Add(this.lnkZ);
            this.Controls.Add(this.lnkY);
            this.Controls.Add(this.lnkX);
            this.Name = "ctlAlphaFilter";
            this.Size = new System.Drawing.Size(130, 60);
            this.ResumeLayout(false);

		}
		#endregion

		public ctlAlphaFilter()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}	// ctlAlphaFilter()

		/// <summary>
		/// Sends "" rather than "All", so listeners never see the label text for this link.
		/// </summary>
		private void lnkAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if( this.AlphaChangedEvent != null )
			{
				this.AlphaChangedEvent( "" );
			}
		}	// lnkAll_LinkClicked()

		/// <summary>
		/// Wired to every letter link except lnkAll; the sender tells which letter was clicked.
		/// </summary>
		private void lnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if( this.AlphaChangedEvent != null )
			{
				LinkLabel lnk = sender as LinkLabel;
				// The label's display text is the value sent, so renaming a label's Text changes
				// what listeners filter on.
				this.AlphaChangedEvent( lnk.Text );
			}			
		}	// lnk_LinkClicked()
	}
}
