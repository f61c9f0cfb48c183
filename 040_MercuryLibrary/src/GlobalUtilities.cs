using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>Helpers the Mercury views share: error messages and their embedded images.</summary>
    public static partial class GlobalUtilities
    {
        /// <summary>Tells the user of the error.</summary>
        public static void ShowMessage(Exception exc)
        {
            MessageBox.Show(exc.Message, "Mercury", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>A delivery that failed (DeliveryCore.DeliveryException): tells the user why.</summary>
        public static void Core_DeliveryException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ShowMessage(e.Exception);
        }

        /// <summary>
        /// An image embedded in the calling assembly, by its path in the project ("Images/x.gif" is the
        /// resource ending in "Images.x.gif"); null when it holds none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetEmbeddedImage(string strPath)
        {
            Assembly oAssembly = Assembly.GetCallingAssembly();
            string strSuffix = "." + strPath.Replace('/', '.').Replace('\\', '.');
            string strName = oAssembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(strSuffix, StringComparison.OrdinalIgnoreCase));
            if (strName == null)
                return null;
            using (Stream oStream = oAssembly.GetManifestResourceStream(strName))
                return new Bitmap(Image.FromStream(oStream));
        }
    }
}
