/*
 * Two equality comparers: one matches TotalXmlField by name and value, the other matches FieldData
 * by its serialized XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public class TotalXmlFieldComparer : IEqualityComparer<TotalXmlField>
    {
        bool IEqualityComparer<TotalXmlField>.Equals(TotalXmlField x, TotalXmlField y)
        {
            return string.Compare(x.Name, y.Name) == 0 && string.Compare(x.Value, y.Value) == 0;
        }

        int IEqualityComparer<TotalXmlField>.GetHashCode(TotalXmlField obj)
        {
            // Every field hashes to 0, so hashed collections put all fields in one bucket and
            // decide matches by Equals alone.
            return 0;
        }
    }

    public class TotalXmlFieldDataComparer : IEqualityComparer<TotalXmlData.FieldData>
    {
        bool IEqualityComparer<TotalXmlData.FieldData>.Equals(TotalXmlData.FieldData x, TotalXmlData.FieldData y)
        {
            XmlNode node = x.ToXmlNode();
            return string.Compare(node.OuterXml, y.ToXmlNode().OuterXml) == 0;
        }

        int IEqualityComparer<TotalXmlData.FieldData>.GetHashCode(TotalXmlData.FieldData obj)
        {
            XmlNode node = obj.ToXmlNode();
            // Equal OuterXml gives equal hashes, which keeps this consistent with Equals; the
            // remainder keeps its sign, so results run from -78 to 78, e.g. -160 % 79 is -2.
            return node.OuterXml.GetHashCode() % 79;
        }
    }
}
