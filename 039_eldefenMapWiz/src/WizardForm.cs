/*
 * Provides the base form for wizard steps, holding the shared MapWizData, NavigationInfo, step and
 * data state. Its virtual hooks default to permissive no-ops: navigation is allowed, validation
 * passes and Save reports success. SaveResults carries a success flag with lists of files to save
 * and delete.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace eldefen.MapWiz
{
	public partial class WizardForm : Form
	{
		public class SaveResults
		{
			public bool Success;
			public List<SaveFile> SaveFiles;
			public List<string> DeleteFiles;

			public SaveResults()
			{
			}

			/// <summary>
			/// The file lists are left null here and in the parameterless constructor, so callers
			/// must create them before adding.
			/// </summary>
			public SaveResults( bool Success)
			{
				this.Success = Success;
			}

			public class SaveFile
			{
				public SaveFile(string File)
				{
					this.File = File;
				}

				public SaveFile(string File, string IniKey)
				{
					this.File = File;
					this.IniKey = IniKey;
				}

				public SaveFile(string File, string IniKey, bool IsImageFile)
				{
					this.File = File;
					this.IniKey = IniKey;
					this.IsImageFile = IsImageFile;
				}

				public readonly string File;
				public readonly string IniKey;
				public readonly bool IsImageFile;
			}
		}

		public enum DataState { NotSet, Invalid, Valid }
		protected WizardMain.WizardStep mnThisFormsStep;
		/// <summary>
		/// Starts as NotSet, the enum's first member and default value.
		/// </summary>
		protected DataState mnDataState;
		protected MapWizData moMapWizData;
		protected NavigationInfo moNavigationInfo;
		protected bool mbInitialized;

		#region Constructors
		public WizardForm()
		{
			InitializeComponent();
		}
		public WizardForm( MapWizData oMapWizData, NavigationInfo oNavigationInfo)
		{
			InitializeComponent();
			moMapWizData = oMapWizData;
			moNavigationInfo = oNavigationInfo;
		}
		#endregion

		public WizardMain.WizardStep WizardFormStep { get { return mnThisFormsStep; } set { mnThisFormsStep = value; } }
		virtual internal bool AllowNavigation(bool bForward) { return true; }
		public DataState FormDataState { get { return mnDataState; } }
		virtual internal bool Initalized { get { return true; } }
		virtual public void LoadXml(XmlNode nodeParent) { }
		/// <summary>
		/// The default result reports success with both file lists null.
		/// </summary>
		virtual public SaveResults Save(XmlNode nodeParent) { return new SaveResults(true); }
		virtual public void ShowScreen() { }
		virtual public bool ValidateData() { return true; }
		virtual public void RefreshBalloonExtras() { }
		virtual public void ShowDashboard(bool bShow) { }
		virtual public void GetDirections()
		{
		}
	}
}
