/*
 * Holds a settings manager and a checking flag as shared static fields; every check method has an
 * empty body and returns at once.
 */
#region Using Directives

using eldefen.Common;
using eldefen.Common.Library;

#endregion

namespace eldefen.Common.Library
{
	public static class ProductContent
	{
		public static SettingsManager SettingsManager;

		public static bool IsChecking;

		public static void CheckforAlertandSnapshot(SettingsManager oSettingsManager, INet oINet)
		{
		}

		public static void CheckforAlertandSnapshot(SettingsManager oSettingsManager, INet oINet, SnapshotProduct product)
		{
		}

        /// <summary>
        /// bAlertOnly defaults to false.
        /// </summary>
        public static void CheckForContent(SnapshotProduct product,  INet oInet, bool bAlertOnly = false)
        {
        }
	}
}
