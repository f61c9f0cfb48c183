/*
 * Stateless static helpers that take System.Drawing values: a Graphics surface, a Font or an
 * Image. The methods share no fields and need no call order, so each can be called on its own. In
 * the code shown, none of them reads its arguments, draws anything or builds a result from its
 * input.
 */
namespace eldefen.Common.Library
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public static class GraphicsUtilities
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRoundedRectangle(Graphics gfx, RectangleF rectangle, float cornerRadius, float outlineThickness, Color outlineColor, Color fillColor)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DescribeFontFriendly(Font f)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeFont(Font fnt)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Font DeserializeFont(string strFont)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetMajorColor(Image img)
        {
            return Color.Empty;
        }
    }
}
