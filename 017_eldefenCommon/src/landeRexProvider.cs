/*
 * Wraps the key saved for the requested type in a landeRex. At design time, a missing key or one
 * that IsKeyValid rejects throws LicenseException when allowExceptions is set; otherwise a license
 * is still returned. IsKeyValid here returns false for every key, so design time with
 * allowExceptions set throws unless a derived class overrides it.
 */
using System;
using System.ComponentModel;

namespace eldefen.Common
{
	class landeRexProvider : System.ComponentModel.LicenseProvider
	{
		public landeRexProvider()
		{
		}
		
		#region Interfaces

		/// <summary>
		/// At run time the saved key is wrapped without any check, and it is null when no key was
		/// saved.
		/// </summary>
		public override License GetLicense(LicenseContext context,Type type,object instance,bool allowExceptions)
		{
			License oLicense1 = null;
			bool bIsDT = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			if(bIsDT)
			{
				string sKey = GetDesignTimeLicenseKey(context,type);
				if(sKey == null)
				{
					if(allowExceptions)
					{
						throw(new LicenseException(type,instance,"Failed - No design time license key found."));
					}
				}
				else
				{
					if(!this.IsKeyValid(sKey,type))
					{
						LicenseException oException1 = new LicenseException(type,instance,"Failed - The license key is invalid.");
						if(allowExceptions)
						{
							throw(oException1);
						}
					}
				}
				oLicense1 = new landeRex(sKey);
			}
			else
			{
				oLicense1 = new landeRex((string)context.GetSavedLicenseKey(type,null));
			}
			return oLicense1;
		}
		
		#endregion

		#region User Procedures

		protected virtual string GetKey(Type type)
		{
			return (string)null;
		}

		protected virtual bool IsKeyValid(string key,Type type)
		{
			return false;
		}

		private string GetDesignTimeLicenseKey(LicenseContext context,Type type)
		{
			string LicenseKey = context.GetSavedLicenseKey(type,null);
			return LicenseKey;
		}
		
		#endregion
	}
}
