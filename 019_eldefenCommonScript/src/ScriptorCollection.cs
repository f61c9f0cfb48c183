using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Script {
	/// <summary>
	/// Contains a collection of scriptors.
	/// </summary>
	public class ScriptorCollection : IDisposable {
		#region Fields

		/// <summary>
		/// Lock object guarding scriptorLookup across threads.
		/// </summary>
		private object syncRoot;
		/// <summary>
		/// Scriptors keyed by a hash of the script, so identical content maps to one cached entry.
		/// </summary>
		private Dictionary<string, Scriptor> scriptorLookup;
		private bool isDisposed;

		/// <summary>
		/// Raised when erros occur while compiling.
		/// </summary>
		public event Scriptor.CompilerErrorsEventHandler CompilerErrors;
		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorCollection() {
		}

		/// <summary>
		/// SourceFile is zero, the enum's default value.
		/// </summary>
		public enum ScriptType : int {
			SourceFile = 0,
			SourceCode = 1
		}

		/// <summary>
		/// Language defaults to Autodetect, so callers passing nothing leave the language choice to
		/// the scriptor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Scriptor GetScriptor(string script, ScriptType scriptType, string[] references, Language language = Language.Autodetect) {
			return default(Scriptor);
		}
		#endregion
		#region IDisposable Members

		protected bool IsDisposed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return false;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCompilerErrors(object sender, CompilerErrorsEventArgs e) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetScriptFileHash(string script, ScriptType scriptType) {
			return default(string);
		}

		/// <summary>
		/// Hashes raw bytes; the overload above takes script text or a file path according to
		/// scriptType.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetScriptFileHash(byte[] data) {
			return default(string);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Scriptor_CompilerErrors(object sender, CompilerErrorsEventArgs e) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
		}
		#endregion
	}
}
