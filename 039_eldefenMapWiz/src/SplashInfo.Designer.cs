using System.Runtime.CompilerServices;

namespace eldefen.MapWiz
{
    partial class SplashInfo
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkDoNotShow;
        private eldefen.MapWiz.Controls.MapButton btnBack;
        private System.Windows.Forms.LinkLabel lnkBase1;
        private System.Windows.Forms.LinkLabel lnkBase2;
        private System.Windows.Forms.LinkLabel lnkBase3;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la designer - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
