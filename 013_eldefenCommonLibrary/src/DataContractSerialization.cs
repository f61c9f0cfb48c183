using System.Web.Services;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public static class DataContractSerialization
    {
        /// <summary>
        /// The class constraint lets the read methods return null for a reference type.
        /// </summary>
        public static void WriteFile<T> (T objectGraph, string filePath) where T : class
        {
        }

        public static T ReadFile<T> (string filePath) where T : class
        {
            return null;
        }

        /// <summary>
        /// The binary pair is separate from WriteFile/ReadFile. A file written by one pair is read
        /// back by the same pair.
        /// </summary>
        public static void WriteBinaryFile<T> (T objectGraph, string filePath) where T : class
        {
        }

        public static T ReadBinaryFile<T> (string filePath) where T : class
        {
            return null;
        }
    }
}
