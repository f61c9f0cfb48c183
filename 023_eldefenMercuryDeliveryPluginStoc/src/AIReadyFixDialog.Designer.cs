namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    partial class AIReadyFixDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        private eldefen.Common.Controls.GlassButton btnButton2;
        private eldefen.Common.Controls.GlassButton btnCancelDelivery;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        public eldefen.Common.Controls.alaHtmlLabel lblSecondaryMessage;
        public eldefen.Common.Controls.alaHtmlLabel lblPrimaryMessage;
        public eldefen.Common.Controls.alaHtmlLabel alaHtmlLabel1;
        public eldefen.Common.Controls.alaHtmlLabel alaHtmlLabel2;
    }
}
