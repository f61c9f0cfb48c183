// Methods: debug-build checks PopupCommand runs at the start and end of its methods.
using System.Diagnostics;

namespace ReportLibrary.Engines.Reporting.Commands
{
    internal static class Methods
    {
        /// <summary>True when every argument the method works on is given (not null).</summary>
        public static bool CanProcessMethod(params object[] a_Arguments)
        {
            foreach (object argument in a_Arguments)
                if (argument == null)
                    return false;
            return true;
        }

        /// <summary>Asserts that the method's arguments were usable.</summary>
        public static void EndMethod(bool a_bErrorOccured, object a_Result)
        {
            Debug.Assert(!a_bErrorOccured, "A method ran with a missing argument.");
        }
    }
}
