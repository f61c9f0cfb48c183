using System;
using System.Drawing;
using System.ComponentModel;
using eldefen.Common.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using stringex = eldefen.Common.StringEx;

namespace eldefen.Common.Script {
	/// <summary>
	/// Defines how to load source from Sql data sources.
	/// </summary>
	[ToolboxBitmap(typeof(ScriptorOptionsSql), "Bitmap.ScriptorOptionsSql.bmp")]
	[ToolboxItem(true)]
	[CLSCompliant(true)]
	public class ScriptorOptionsSql : ScriptorOptionsBase {
		#region Fields

		/// <summary>
		/// SQL Server connection string used for every query this object runs.
		/// </summary>
		private string _ConnectionString;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorOptionsSql() {
		}
		#endregion

		#region Properties

		public string ConnectionString {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return default(string);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Fills the scriptor from the database at ConnectionString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareLoad(Scriptor scriptor) {
		}

		#region Sources
		/// <summary>
		/// Adds to the collection passed in rather than returning a new one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillSourcesFromDb(StringCollection strCol) {
		}

		#endregion

		#region References

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillReferencesFromDb() {
			return default(string[]);
		}
		#endregion

		#region SourceFiles

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] FillSourceFilesFromDb() {
			return default(string[]);
		}
		#endregion

		#endregion

		#region Data

		/// <summary>
		/// The caller owns the returned reader and must close it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SqlDataReader GetReader(string cmdText) {
			return default(SqlDataReader);
		}

		#endregion
	}
}
