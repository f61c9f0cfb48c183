// KeyMap Naming tool
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ReportLibrary.Engines.LegacyTools.KeyMapConversion
{
	/// <summary>
	/// Reads .kpound key files into key information lists
	/// </summary>
	public class KeyMapConverter
	{
		
		public KeyMapConverter()
		{
		}

		#region static functions

		/// <summary>
		/// Skips one header line, then reads six-line records until a number line is missing:
		/// number, name, description, unsigned value and two discarded lines. An empty or
		/// header-only file gives an empty list.
		/// </summary>
		static public List<KeyInfo> ReadKPoundFile( string _fn )
		{
			StreamReader sr = File.OpenText( _fn );
			List<KeyInfo> lines = new List<KeyInfo>();
			
			string s = sr.ReadLine();  // throw out first line.
			while (s != null)
			{
				KeyInfo ki = new KeyInfo();
				
				s = sr.ReadLine();

				if (s == null)
					break;

				ki.num = Convert.ToDouble( s );
				s = sr.ReadLine();
				ki.name = s;
				// The description's first character is dropped, and a missing description line
				// throws here.
				s = sr.ReadLine().Substring(1);
				ki.description = s;
				s = sr.ReadLine();
				ki.udf = Convert.ToUInt32( s );
				s = sr.ReadLine();
				s = sr.ReadLine();

				lines.Add( ki );
			}

			sr.Close();

			return lines;
		}

		#endregion
	}
}
