using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Configuration;

namespace eldefen.Common.Script {
	/// <summary>
	/// Represents script options for loading scriptor data (source code etc...) 
	/// from a XML configuration file.
	/// </summary>
	[ToolboxBitmap(typeof(ScriptorOptionsConfig), "Bitmap.ScriptorOptionsConfig.bmp")]
	[CLSCompliant(true), ToolboxItem(true)]
	public class ScriptorOptionsConfig : ScriptorOptionsBase {
		#region Fields

		/// <summary>
		/// Configuration section read by PrepareLoad.
		/// </summary>
		private string _Section;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorOptionsConfig() {
		}
		#endregion

		#region Methods

		/// <summary>
		/// Reads references and source files from the configuration section named by Section.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareLoad(Scriptor scriptor) {
			scriptor.References = FillReferencesFromConfig();
			scriptor.SourceFiles = FillSourceFilesFromConfig();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets section name.
		/// </summary>
		[Description("Gets or sets section name.")]
		public string Section {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _Section;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_Section = value;
			}
		}
		#endregion

		#region References

		/// <summary>
		/// Returns an array, so the result can be assigned directly to Scriptor.References.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillReferencesFromConfig() {
			// The section is a NameValueSectionHandler section: one <add key="Reference" value="..."/> per reference.
			return ((NameValueCollection)ConfigurationManager.GetSection(_Section)).GetValues("Reference");
		}
		#endregion

		#region SourceFiles

		/// <summary>
		/// Returns an array, so the result can be assigned directly to Scriptor.SourceFiles.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillSourceFilesFromConfig() {
			return ((NameValueCollection)ConfigurationManager.GetSection(_Section)).GetValues("SourceFile");
		}
		#endregion
	}
}
