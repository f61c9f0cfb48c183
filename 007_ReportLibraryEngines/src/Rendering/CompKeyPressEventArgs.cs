using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Key press event that also carries the number of the comp it came from.
    /// </summary>
    public class CompKeyPressEventArgs : KeyPressEventArgs
    {
        private int _Comp;
        public int Comp
        {
            get { return _Comp; }
            private set { _Comp = value; }
        }

        public CompKeyPressEventArgs(int comp, char keyChar) 
            : base(keyChar) 
        { _Comp = comp; }

        /// <summary>The key of this key press, from the comp with this number.</summary>
        public CompKeyPressEventArgs(KeyPressEventArgs e, int comp)
            : this(comp, e.KeyChar)
        { }
    }
}
