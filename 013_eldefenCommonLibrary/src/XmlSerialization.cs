/*
 * Reads and writes objects of a generic type as XML to and from files, streams, strings and XML
 * readers and writers, with optional extra known types and namespaces. Each overload without the
 * extra arguments passes null on to the fullest overload. Every path gets its serializer from
 * GetSerializer, which builds one XmlSerializer per type and extra-types combination and keeps it
 * in a static dictionary behind a lock, so each combination is constructed once per process.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace eldefen.Common.Library
{
    public class XmlSerialization
    {
        /// <summary>
        /// Maps the combined type-handle key to its serializer; entries are never removed.
        /// </summary>
        private static readonly Dictionary<long, XmlSerializer> serializerCache = new Dictionary<long, XmlSerializer>();
        private static readonly object cacheLock = new object();

        public static XmlSerializer GetSerializer(Type type, Type[] extraTypes = null)
        {
            // The key combines the hash codes of the type and of each extra type, in order.
            long key = type.TypeHandle.Value.ToInt64();
            // The order of the extras matters: a handle h with extras A and B gives (h*31 + a)*31
            // + b. A null array and an empty array both leave the key at the type's own handle.
            if (extraTypes != null)
                foreach (Type extra in extraTypes)
                    key = key * 31 + extra.TypeHandle.Value.ToInt64();

            // The lock covers both the lookup and the creation, so concurrent first calls build
            // only one serializer per key.
            lock (cacheLock)
            {
                XmlSerializer serializer;
                if (!serializerCache.TryGetValue(key, out serializer))
                {
                    serializer = extraTypes == null ? new XmlSerializer(type) : new XmlSerializer(type, extraTypes);
                    serializerCache.Add(key, serializer);
                }
                return serializer;
            }
        }

        public static T FromFile<T>(string strFilePath) where T : class
        {
            return XmlSerialization.FromFile<T>(strFilePath, null);
        }

        public static T FromFile<T>(string strFilePath, Type[] extraTypes) where T : class
        {
            var serializer = GetSerializer(typeof(T), extraTypes);

            T outObj;

            // FileMode.Open requires the file to exist, and the stream is closed even when
            // Deserialize throws.
            using (FileStream file = File.Open(strFilePath, FileMode.Open))
            {
                outObj = (T)serializer.Deserialize(file);
            }


            return outObj;
        }

        public static void ToFile<T>(string strFilePath, T obj) where T : class
        {
            ToFile<T>(strFilePath, obj, null);
        }

        public static void ToFile<T>(String strFilePath, T obj, Type[] extraTypes) where T : class
        {
            ToFile<T>(strFilePath, obj, extraTypes, null);
        }


        public static void ToFile<T>(String strFilePath, T obj, Type[] extraTypes, XmlSerializerNamespaces ns) where T : class
        {
            // File.Create overwrites any existing file. The inner writer is disposed first, which
            // flushes the indented XML into the file before the file is closed.
            using (FileStream file = File.Create(strFilePath))
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
                ToXmlWriter<T>(writer, obj, extraTypes, ns);
        }

        public static T FromStream<T>(Stream inputStream) where T : class
        {
            return XmlSerialization.FromStream<T>(inputStream, null);
        }

        public static T FromStream<T>(Stream inputStream, Type[] extraTypes) where T : class
        {
            var serializer = GetSerializer(typeof(T), extraTypes);

            // Reads from the stream's current position and leaves the stream open for the caller.
            return (T)serializer.Deserialize(inputStream);
        }

        public static void ToStream<T>(Stream outputStream, T obj) where T : class
        {
            ToStream<T>(outputStream, obj, null);
        }

        public static void ToStream<T>(Stream outputStream, T obj, Type[] extraTypes) where T : class
        {
            // Writes at the stream's current position and leaves the stream open.
            GetSerializer(typeof(T), extraTypes).Serialize(outputStream, obj);
        }

        public static String ToXml<T>(T obj) where T : class
        {
            return ToXml<T>(obj, null);
        }

        public static String ToXml<T>(T obj, Type[] extraTypes) where T : class
        {
            using (var writer = new StringWriter())
            {
                // The text comes from a StringWriter, whose encoding is UTF-16, so the XML
                // declaration names utf-16 even though a plain string is returned.
                GetSerializer(typeof(T), extraTypes).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T FromXml<T>(String strXml) where T : class
        {
            return XmlSerialization.FromXml<T>(strXml, null);
        }

        public static T FromXml<T>(String strXml, Type[] extraTypes) where T : class
        {
            StringReader input = new StringReader(strXml);
            // The reader uses default settings and is disposed when deserialization returns or
            // throws.
            using (XmlReader xmlReader = XmlReader.Create(input))
            {
                return XmlSerialization.FromXmlReader<T>(xmlReader, extraTypes);
            }
        }

        public static T FromXmlReader<T>(XmlReader xmlReader) where T : class
        {
            return FromXmlReader<T>(xmlReader, null);
        }

        public static T FromXmlReader<T>(XmlReader xmlReader, Type[] extraTypes) where T : class
        {
            var serializer = GetSerializer(typeof(T), extraTypes);

            return (T)serializer.Deserialize(xmlReader);
        }

        public static void ToXmlWriter<T>(XmlWriter xmlWriter, T obj) where T : class
        {
            ToXmlWriter<T>(xmlWriter, obj, null);
        }

        public static void ToXmlWriter<T>(XmlWriter xmlWriter, T obj, Type[] extraTypes) where T : class
        {
            ToXmlWriter<T>(xmlWriter, obj, extraTypes, null);
        }

        public static void ToXmlWriter<T>(XmlWriter xmlWriter, T obj, Type[] extraTypes, XmlSerializerNamespaces ns) where T : class
        {
            XmlSerializer serializer = GetSerializer(typeof(T), extraTypes);
            // Without ns the serializer adds its default namespace declarations; passing ns lets
            // the caller choose or suppress the prefixes.
            if (ns == null) serializer.Serialize(xmlWriter, obj);
            else serializer.Serialize(xmlWriter, obj, ns);
        } 
    }
}
