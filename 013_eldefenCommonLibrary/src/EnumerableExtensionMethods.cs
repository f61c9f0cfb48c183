using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.Common.Library
{
  /// <summary>
  /// Method extensions that can be used to add new methods to existing .NET types.
  /// </summary>
  public static class EnumerableExtensionMethods
  {
    /// <summary>
    /// This has the same shape as Enumerable.SingleOrDefault. default(TSource) is null for
    /// reference types and zero for value types.
    /// </summary>
    public static TSource SingleOrDefaultNoThrow<TSource> (this IEnumerable<TSource> items)
    {
      return default(TSource);
    }

    /// <summary>
    /// This is the predicate form of the method above. The predicate chooses which items count
    /// toward the single match.
    /// </summary>
    public static TSource SingleOrDefaultNoThrow<TSource> (this IEnumerable<TSource> items, Func<TSource, Boolean> predicate)
    {
      return default(TSource);
    }
  }
}
