/*
 * Loads the destination list's favourite marks from PNG images embedded in the assembly, and each
 * property read decodes a new Image through Load.
 */
using System.Drawing;

namespace Mercury.Delivery.Properties
{
    /// <summary>The program's images: the favourite marks of the destination list (Resources/*.png, embedded).</summary>
    internal static class Resources
    {
        private static Image Load(string strName)
        {
            // The name goes between fixed parts, so icon_favorite_selected32 reads
            // Mercury.Delivery.Resources.icon_favorite_selected32.png.
            return Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("Mercury.Delivery.Resources." + strName + ".png"));
        }

        internal static Image icon_favorite_selected32
        {
            get { return Load("icon_favorite_selected32"); }
        }

        internal static Image icon_favorite_unselected32
        {
            get { return Load("icon_favorite_unselected32"); }
        }
    }
}
