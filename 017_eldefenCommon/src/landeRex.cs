/*
 * License that keeps the key string it was built with, returns it as LicenseKey, and disposes
 * nothing.
 */
using System.ComponentModel;

namespace eldefen.Common
{
	class landeRex : License
	{
		private string _key;

		#region Interface Handlers

		public landeRex(string key)
		{
			_key = key;
		}

		public override string LicenseKey
		{
			get
			{
				return _key;
			}
		}

		public override void Dispose()
		{
		}
		#endregion
	}
}
