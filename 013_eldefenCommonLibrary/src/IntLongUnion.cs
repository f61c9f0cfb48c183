/*
 * Overlays a 64-bit value with its two 32-bit halves, which share the same eight bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace eldefen.Common.Library
{
  [StructLayoutAttribute(LayoutKind.Explicit)]
  public struct IntLongUnion
  {
    [FieldOffset(0)]
    public Int64 LongValue;
    [FieldOffset(0)]
    public int IntValueLow;
    [FieldOffset(4)]
    public int IntValueHigh;
  }
}
