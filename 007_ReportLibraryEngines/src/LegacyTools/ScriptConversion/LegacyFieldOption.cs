#region Namespaces.

using System;

#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
	/// <summary>
	/// A legacy field option
	/// </summary>
	public class LegacyFieldOption : LegacyOption
	{
		#region Constructors.

		/// <summary>
		/// Initializes a new instance of the <see cref="LegacyFieldOption"/> class.
		/// </summary>
		public LegacyFieldOption() : base() { }
		#endregion

		#region Public methods.

		/// <summary>
		/// Parses the content following the option name.
		/// </summary>
		/// <param name="ar_strPostOptionNameContent">The content remaining</param>
		/// <returns>
		/// 	<c>true</c> if [success]; otherwise, <c>false</c>.
		/// </returns>
		public override Boolean ParseHelper(ref string ar_strPostOptionNameContent)
		{
			//	if the content is not within a string, then it will be
			//	a field of some sort.
			if (!this.IsString || this.IsNull)
			{
				//	Add the field id as the first value				

				if( !this.ParseValue(ref ar_strPostOptionNameContent, false) )
				{
					return false;
				}
			}		

			// A non-null string option is accepted without consuming any content.
			return true;
		}
		#endregion
	}
}
