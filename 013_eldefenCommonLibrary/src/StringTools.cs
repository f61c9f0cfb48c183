namespace eldefen.Common.Library
{
    public static class StringTools
    {
        /// <summary>The value as a string; null (or DBNull) gives an empty string.</summary>
        public static string CStrSafe(object value)
        {
            return (value == null || value is System.DBNull) ? string.Empty : value.ToString();
        }
    }
}
