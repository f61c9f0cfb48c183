using System.Runtime.CompilerServices;

namespace eldefen.MapWiz.Library
{
	partial class MessageBox
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox chkDontShow;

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
