using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>
    /// The running Mercury program: StopExecution ends it (every window closed, every message loop
    /// ended) when its user cancels.
    /// </summary>
    public static class MercuryApp
    {
        public static bool StopExecution()
        {
            Application.Exit();
            return true;
        }
    }
}
