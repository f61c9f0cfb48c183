/*
 * Adds a file name to FieldDataValue and carries it through copying and XML. Copying pushes this
 * value's Filename into the given target. Reading takes the Filename attribute before the base
 * reads the rest. Writing appends a Filename attribute only when the name is not null.
 */
using System;
using System.Xml;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
    public class ImageFieldDataValue : FieldDataValue
    {
        private String m_strFilename = string.Empty;

        public string Filename
        {
            get { return m_strFilename; }
            set { m_strFilename = value; }
        }

        public ImageFieldDataValue()
        {
        }
        
        //--------------------------------------------------------------------------------
        protected override bool CreateCopyHelper(FieldDataValue a_FieldDataValue)
        {
            // Stays false when the target is not an ImageFieldDataValue, so copying into another
            // FieldDataValue type fails as a whole.
            bool bRetVal = false;

            if (a_FieldDataValue is ImageFieldDataValue)
            {
                bRetVal = base.CreateCopyHelper(a_FieldDataValue);
                if (bRetVal)
                {// We are take the sauce and making it marinara...
                    // The direction is from this instance into the argument, which is the copy
                    // being filled.
                    ImageFieldDataValue ar_theImageFieldDataValue =
                        a_FieldDataValue as ImageFieldDataValue;

                    //Do the appropriate specialized assignments...
                    ar_theImageFieldDataValue.Filename = Filename;
                }
            }

            return bRetVal;
        }
        //--------------------------------------------------------------------------------
        protected override bool FromXmlNodeHelper(XmlNode a_XmlNode, BaseFieldCommand a_FieldCommand)
        {
            bool bRetVal = false;

            // Set before the base helper runs; the method's result is the base result alone.
            Filename = a_XmlNode.ParseStringAttribute("Filename");

            bRetVal = base.FromXmlNodeHelper(a_XmlNode, a_FieldCommand);

            return bRetVal;
        }
        //--------------------------------------------------------------------------------
        protected override bool ToXmlNodeHelper(ref XmlNode ar_XmlNode, BaseFieldCommand a_FieldCommand)
        {
            bool bRetVal = false;

            // An empty string is still written as an empty attribute; only null skips it and
            // returns false.
            if (Filename != null)
            {
                XmlAttribute xmlAttribute = ar_XmlNode.OwnerDocument.CreateAttribute("Filename");
                xmlAttribute.Value = Filename;
                ar_XmlNode.Attributes.Append(xmlAttribute);

                bRetVal = true;
            }

            return bRetVal;
        }
    }
}
