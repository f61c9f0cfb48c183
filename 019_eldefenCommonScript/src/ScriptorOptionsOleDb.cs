/*
 * Loads scriptor input from an OLE DB source: PrepareLoad appends rows to the scriptor's Sources
 * and replaces its References and SourceFiles with the first column of three fixed tables.
 * Scriptor.LoadAndCompile calls it after clearing Sources, then compiles the result. Each query
 * opens its own connection through GetReader.
 */
using System;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Data;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace eldefen.Common.Script {
	/// <summary>
	/// Defines how to load source from OleDb data sources.
	/// </summary>
	[ToolboxBitmap(typeof(ScriptorOptionsOleDb), "Bitmap.ScriptorOptionsOleDb.bmp")]
	[ToolboxItem(true)]
	[CLSCompliant(true)]
	public class ScriptorOptionsOleDb : ScriptorOptionsBase {
		#region Fields

		private string _ConnectionString;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorOptionsOleDb() {
		}
		#endregion

		#region Properties

		public string ConnectionString {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _ConnectionString;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_ConnectionString = value;
			}
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareLoad(Scriptor scriptor) {
			// Sources is appended to, while References and SourceFiles overwrite anything set on
			// the scriptor; an empty table yields an empty array rather than null.
			FillSourcesFromDb(scriptor.Sources);
			scriptor.References = FillReferencesFromDb();
			scriptor.SourceFiles = FillSourceFilesFromDb();
		}

		#region Sources
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillSourcesFromDb(StringCollection strCol) {
			// Each row's first column is read as a string; every row becomes one separate
			// compilation unit.
			using (OleDbDataReader reader = GetReader("SELECT Source FROM ScriptorSources"))
				while (reader.Read())
					strCol.Add(reader.GetString(0));
		}

		#endregion

		#region References

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillReferencesFromDb() {
			List<string> values = new List<string>();
			using (OleDbDataReader reader = GetReader("SELECT Reference FROM ScriptorReferences"))
				while (reader.Read())
					values.Add(reader.GetString(0));
			return values.ToArray();
		}
		#endregion

		#region SourceFiles

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillSourceFilesFromDb() {
			List<string> values = new List<string>();
			using (OleDbDataReader reader = GetReader("SELECT SourceFile FROM ScriptorSourceFiles"))
				while (reader.Read())
					values.Add(reader.GetString(0));
			return values.ToArray();
		}
		#endregion

		#endregion

		#region Data

		[MethodImpl(MethodImplOptions.NoInlining)]
		private OleDbDataReader GetReader(string cmdText) {
			// A new connection is opened per query, so PrepareLoad opens three connections one
			// after another.
			OleDbConnection connection = new OleDbConnection(_ConnectionString);
			connection.Open();
			// CloseConnection ties the connection to the reader, so disposing the reader in the
			// callers' using blocks also closes the connection.
			return new OleDbCommand(cmdText, connection).ExecuteReader(CommandBehavior.CloseConnection);
		}

		#endregion
	}
}
