/*
 * Supplies a scriptor's reference and source-file lists from two multi-string values under one
 * registry key, read from the current-user or local-machine hive per IsCurrentUser. Sources is
 * left untouched, so only explicit Source text and the listed files get compiled. Each list opens
 * the key on its own.
 */
using System;
using System.Drawing;
using Microsoft.Win32;
using System.ComponentModel;
// using eldefen.Common.Reflection: a namespace found nowhere; this file needs nothing from it.
using System.Runtime.CompilerServices;
// using eldefen.Common.Collections.Generic: likewise.

namespace eldefen.Common.Script {
	[ToolboxItem(true)]
	[CLSCompliant(true)]
	[ToolboxBitmap(typeof(ScriptorOptionsRegistry), "Bitmap.ScriptorOptionsRegistry.bmp")]
	public class ScriptorOptionsRegistry : ScriptorOptionsBase {
		#region Fields

		/// <summary>
		/// False selects the local-machine hive; true selects the current-user hive.
		/// </summary>
		private bool _IsCurrentUser;
		private string _Key;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorOptionsRegistry() {
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareLoad(Scriptor scriptor) {
			// If a value is absent, GetValue returns null and the property becomes null, which
			// LoadAndCompile treats as no references or no files.
			scriptor.References = FillReferencesFromRegistry();
			scriptor.SourceFiles = FillSourceFilesFromRegistry();
		}

		#endregion

		#region Properties

		public string Key {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _Key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_Key = value;
			}
		}

		public bool IsCurrentUser {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _IsCurrentUser;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_IsCurrentUser = value;
			}
		}

		#endregion

		#region References

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillReferencesFromRegistry() {
			// Multi-string (REG_MULTI_SZ) value "References" under Key.
			using (RegistryKey key = (_IsCurrentUser ? Registry.CurrentUser : Registry.LocalMachine).OpenSubKey(_Key))
				return (string[])key.GetValue("References");
		}
		#endregion

		#region SourceFiles

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillSourceFilesFromRegistry() {
			// The cast expects a multi-string value; the key is disposed when the method returns.
			using (RegistryKey key = (_IsCurrentUser ? Registry.CurrentUser : Registry.LocalMachine).OpenSubKey(_Key))
				return (string[])key.GetValue("SourceFiles");
		}
		#endregion
	}
}
