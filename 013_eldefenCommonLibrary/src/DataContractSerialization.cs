/*
 * Saves an object graph of type T to a file and loads it back using DataContractSerializer, in one
 * of two formats. WriteFile and ReadFile use text XML, and WriteBinaryFile and ReadBinaryFile use
 * binary XML. A file must be read with the method that matches the format it was written in. Each
 * call opens and disposes its own stream, so no state is shared between calls.
 */
using System.Web.Services;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public static class DataContractSerialization
    {
        /// <summary>
        /// File.Create truncates any existing file at filePath, so a write that throws leaves that
        /// file truncated or partial.
        /// </summary>
        public static void WriteFile<T> (T objectGraph, string filePath) where T : class
        {
            using (var stream = System.IO.File.Create(filePath))
                new System.Runtime.Serialization.DataContractSerializer(typeof(T)).WriteObject(stream, objectGraph);
        }

        public static T ReadFile<T> (string filePath) where T : class
        {
            using (var stream = System.IO.File.OpenRead(filePath))
                return (T)new System.Runtime.Serialization.DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        public static void WriteBinaryFile<T> (T objectGraph, string filePath) where T : class
        {
            // Binary XML (XmlDictionaryWriter) of the same data contract.
            using (var stream = System.IO.File.Create(filePath))
            using (var writer = System.Xml.XmlDictionaryWriter.CreateBinaryWriter(stream))
                new System.Runtime.Serialization.DataContractSerializer(typeof(T)).WriteObject(writer, objectGraph);
        }

        /// <summary>
        /// XmlDictionaryReaderQuotas.Max lifts the reader's size and depth limits, so large graphs
        /// are not rejected while reading.
        /// </summary>
        public static T ReadBinaryFile<T> (string filePath) where T : class
        {
            using (var stream = System.IO.File.OpenRead(filePath))
            using (var reader = System.Xml.XmlDictionaryReader.CreateBinaryReader(stream, System.Xml.XmlDictionaryReaderQuotas.Max))
                return (T)new System.Runtime.Serialization.DataContractSerializer(typeof(T)).ReadObject(reader);
        }
    }
}
