using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Script {
	/// <summary>
	/// Base for all scriptor options.
	/// </summary>
	/// <remarks><see cref="ScriptorOptionsBase"/> all scriptor options inherits from <see cref="ScriptorOptionsBase"/>. Make your scriptor options
	/// derive from this class if you want to support the <see cref="Scriptor"/> class with new
	/// features.</remarks>
	[ToolboxItem(false)]
	[CLSCompliant(true)]
	public class ScriptorOptionsBase : Component {
		/// <summary>
		/// Base options add no behaviour; derived classes override PrepareLoad.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScriptorOptionsBase() {
		}

		#region Methods

		/// <summary>
		/// Called with the scriptor about to load, so an override can fill its sources, references
		/// and source files.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void PrepareLoad(Scriptor scriptor) {
		}
		#endregion
	}
}
