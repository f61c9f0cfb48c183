using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using ReportLibrary.Engines.Controllers;

namespace eldefen.Mercury.Common
{
    /// <summary>
    /// The table of contents of an .xrv review package (Contents.xml at the package's top): whether the review
    /// found errors, the review rules' version and the report forms the review looked at, each with its
    /// supporting pages. Written and read with the XmlSerializer:
    /// &lt;CONTENTS HasError="true" RosettaReviewVersion="…"&gt;&lt;FORM FormCode="…" SecurityFile="00"&gt;&lt;ADDENDUM FormCode="…"/&gt;…
    /// </summary>
    [XmlRoot("CONTENTS")]
    public class ContentsInfo
    {
        [XmlAttribute]
        public bool HasError { get; set; }

        [XmlAttribute]
        public string RosettaReviewVersion { get; set; }

        [XmlElement("FORM")]
        public List<XrvFormInfo> InvolvedForms { get; set; } = new List<XrvFormInfo>();

        public static ContentsInfo LoadXml(string strPath)
        {
            using (FileStream stream = File.OpenRead(strPath))
                return (ContentsInfo)new XmlSerializer(typeof(ContentsInfo)).Deserialize(stream);
        }

        public void SaveXml(string strPath)
        {
            using (FileStream stream = File.Create(strPath))
                new XmlSerializer(typeof(ContentsInfo)).Serialize(stream, this);
        }
    }

    /// <summary>A form the review looked at: its code, its security file ("00" for the master forms) and number.</summary>
    public class XrvFormInfo : ISeekFormIdentifier
    {
        [XmlAttribute]
        public string SecurityFile { get; set; } = "00";

        [XmlElement("ADDENDUM")]
        public AddendumForm[] SupportingPage { get; set; }
    }

    /// <summary>A supporting page (addendum) of an involved form.</summary>
    public class AddendumForm
    {
        [XmlAttribute]
        public string FormCode { get; set; }
    }
}
