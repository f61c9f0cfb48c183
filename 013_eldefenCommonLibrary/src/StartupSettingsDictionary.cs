/*
 * A string-keyed dictionary that writes itself to XML and reads itself back. Each entry becomes an
 * Item element holding the key as a serialized string, a Type element, and a Value element
 * serialized with that type. Reading adds each Item's entry to whatever entries the dictionary
 * already holds, so it does not start from an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Schema ;
using System.Xml.Serialization ;
using System.Xml ;


namespace eldefen.Common.Library
{
    public class StartupSettingsDictionary : Dictionary<string, object>, IXmlSerializable
    {

        #region Implementation
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            // An empty element has no items, so the reader has only moved past it and nothing is
            // added.
            if(wasEmpty == true)
                return;
            while(reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("Item");
                var keySerializer = new XmlSerializer(typeof(string));
                var key = (string)keySerializer.Deserialize(reader);
                string typeName = reader.ReadElementString("Type");
                // A value is a string or a primitive (a switch, a number) of the core library; no other
                // type that the input names is resolved.
                var valueType = typeof(string).Assembly.GetType(typeName.Split(',')[0].Trim());
                if(valueType == null || (valueType != typeof(string) && !valueType.IsPrimitive))
                    throw new InvalidOperationException("Unsupported setting type: " + typeName);
                reader.ReadStartElement("Value");
                var valueSerializer = new XmlSerializer(valueType);
                object value = valueSerializer.Deserialize(reader);
                // A repeated key does not throw: the later Item overwrites the earlier one.
                this[key] = value;
                reader.ReadEndElement();
                reader.ReadEndElement();
                // This skips whitespace, so the loop test sees either the next Item or the closing
                // element.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            try
            {
                var keySerializer = new XmlSerializer(typeof(string));
                var valueSerializer = default(XmlSerializer);
                foreach(KeyValuePair<string, object> kvp in this)
                {
                    writer.WriteStartElement("Item");
                    string key = kvp.Key;
                    keySerializer.Serialize(writer, key);
                    object Value = kvp.Value;
                    // A null value has no runtime type, so it is written as a string, and reading
                    // it back uses the string serializer.
                    var valueType = (Value != null) ? Value.GetType() : typeof(string);
                    writer.WriteElementString("Type", valueType.FullName + ", " + valueType.Assembly.GetName().Name);
                    writer.WriteStartElement("Value");
                    valueSerializer = new XmlSerializer(valueType);
                    valueSerializer.Serialize(writer, Value);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            catch(Exception)
            {
                throw;
            }
        }
        #endregion

        #region Dictionary<string, object>

        #endregion
    }
}
