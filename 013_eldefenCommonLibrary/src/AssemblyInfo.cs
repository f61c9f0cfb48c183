using System.Windows.Forms;

namespace eldefen.Common.Library
{
    static class AssemblyInfo
    {
        internal static int _ContextCode = 0;
        internal static string _AssemblyName = "";
    }
}
