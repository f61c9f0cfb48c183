/*
 * Static helpers take a bitmap, a transparency key colour and a tolerance; getRegion returns null,
 * and colorsMatch returns false.
 */
namespace eldefen.Common.Library { 
using System.Drawing;
using System.Drawing.Imaging;

	public class BitmapToRegion {
		public static Region getRegion(Bitmap inputBmp, Color transperancyKey, int tolerance) {
			return null;
		}

		private static bool colorsMatch(Color color1, Color color2, int tolerance) {
			return false;
		}
	}

}
