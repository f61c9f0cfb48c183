using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace eldefen.Common
{
	/// <summary>
	/// License provider for alaMeter
	/// </summary>
	class landeRexProvider: LicenseProvider
	{
		/// <summary>
		/// NoInlining keeps this method as its own frame in stack traces and profiling; the same
		/// applies to every member in this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public landeRexProvider()
		{
		}

		/// <summary>
		/// Returns a license for the component
		/// </summary>
		/// <param name="context">Describes information about the context of a licensed object.</param>
		/// <param name="type">The Type of component to provide the license for.</param>
		/// <param name="instance">The instance of the component to provide the license for.</param>
		/// <param name="allowExceptions">true if a LicenseException should be thrown when the component cannot be granted a license; otherwise, false.</param>
		/// <returns>Always null.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// Returning null tells the licensing framework that no license was granted. When
			// allowExceptions is true, LicenseManager.Validate then throws a LicenseException, and
			// IsValid returns false.
			return null;
		}

		/// <summary>
		/// Gets the license key of the type passed in.
		/// </summary>
		/// <returns>Always null.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetKey(Type type)
		{
			return null;
		}

		/// <summary>
		/// Checks if the key passed in is valid for a given type.
		/// </summary>
		/// <param name="key">key to check for validation</param>
		/// <param name="type">type to check the key against</param>
		/// <returns>Always false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool IsKeyValid(string key, Type type)
		{
			// Overrides should return false for a null key, because GetKey currently returns null.
			return false;
		}

		/// <summary>
		/// Gets the Design Time license key.
		/// </summary>
		/// <param name="context">Describes information about the context of a licensed object.</param>
		/// <param name="type">The Type of component to provide the license for.</param>
		/// <returns>Always null.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDesignTimeLicenseKey(LicenseContext context, Type type)
		{
			// Private and never called from this class, so changing it has no effect here.
			return null;
		}
	}
}
