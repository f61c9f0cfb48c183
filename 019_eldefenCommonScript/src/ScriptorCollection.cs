/*
 * Caches compiled scriptors by a SHA-256 digest of the script's content, so the same source, as
 * file bytes or as UTF-8 text, is compiled once and then reused. GetScriptor hashes the script,
 * then under a lock either returns the cached Scriptor or builds, compiles and stores a new one.
 * Each cached scriptor's compile errors are re-raised through the collection's own CompilerErrors
 * event. Dispose unhooks and disposes every cached scriptor and empties the cache.
 */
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
		/// Lock object for scriptorLookup; both GetScriptor and Dispose take it before touching the
		/// dictionary.
		/// </summary>
		private object syncRoot;
		/// <summary>
		/// Keyed by the Base64 digest from GetScriptFileHash, not by path or name.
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
			syncRoot = new object();
			scriptorLookup = new Dictionary<string, Scriptor>();
		}

		/// <summary>
		/// Tells GetScriptor whether script is a file path or the source text itself.
		/// </summary>
		public enum ScriptType : int {
			SourceFile = 0,
			SourceCode = 1
		}

		/// <summary>
		/// The return value of LoadAndCompile is ignored, so a scriptor that failed to compile is
		/// cached too, and later calls return it with HasErrors true. References and language only
		/// apply when the entry is first created. Because a file is hashed by its bytes, two paths
		/// with identical contents share one scriptor, whose SourceFiles names the first path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Scriptor GetScriptor(string script, ScriptType scriptType, string[] references, Language language = Language.Autodetect) {
			// Hashing runs outside the lock; for a source file this reads the whole file.
			string hash = GetScriptFileHash(script, scriptType);
			lock (syncRoot) {
				Scriptor scriptor;
				if (!scriptorLookup.TryGetValue(hash, out scriptor)) {
					scriptor = new Scriptor();
					scriptor.References = references;
					scriptor.Language = language;
					if (scriptType == ScriptType.SourceFile)
						scriptor.SourceFiles = new string[] { script };
					else
						scriptor.Source = new string[] { script };
					// Subscribed before compiling so that errors raised during LoadAndCompile
					// reach this collection's handlers.
					scriptor.CompilerErrors += Scriptor_CompilerErrors;
					scriptor.LoadAndCompile();
					scriptorLookup.Add(hash, scriptor);
				}
				return scriptor;
			}
		}
		#endregion
		#region IDisposable Members

		protected bool IsDisposed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return isDisposed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				isDisposed = value;
			}
		}

		/// <summary>
		/// A second call returns early; scriptors are released only when disposing is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing) {
			if (IsDisposed)
				return;
			if (disposing) {
				lock (syncRoot) {
					foreach (Scriptor scriptor in scriptorLookup.Values) {
						scriptor.CompilerErrors -= Scriptor_CompilerErrors;
						scriptor.Dispose();
					}
					scriptorLookup.Clear();
				}
			}
			IsDisposed = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCompilerErrors(object sender, CompilerErrorsEventArgs e) {
			CompilerErrors?.Invoke(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetScriptFileHash(string script, ScriptType scriptType) {
			return GetScriptFileHash(scriptType == ScriptType.SourceFile ? System.IO.File.ReadAllBytes(script) : System.Text.Encoding.UTF8.GetBytes(script));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetScriptFileHash(byte[] data) {
			// A 32-byte SHA-256 digest encodes to a 44-character Base64 key.
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(data));
		}

		/// <summary>
		/// Passes the originating Scriptor as sender, not this collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Scriptor_CompilerErrors(object sender, CompilerErrorsEventArgs e) {
			OnCompilerErrors(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
