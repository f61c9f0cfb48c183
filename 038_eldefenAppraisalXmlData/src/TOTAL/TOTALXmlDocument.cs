/*
 * Parses an XML string whose root is Xap and pulls a fixed set of report values out of its Field
 * elements: the root's version attribute, the subject address parts, the appraiser name, a date
 * and a seven-character form prefix. Only FromXap fills these values. It turns each Field into a
 * TotalXmlField and matches it by name against a chain of cases; names outside that chain are
 * ignored.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace eldefen.Appraisal.XmlData.TOTAL
{
    public class TOTALXmlDocument
    {
        private XmlDocument xmlDocument;
        private string version, reportDescription, subjectAddress, subjectCity, subjectState, subjectZip, appraiserName, majorForm;
        private DateTime? effectiveDate;

        public XmlDocument XmlDocument { get { return xmlDocument; } }
        public string Version { get { return version; } }
        public string ReportDescription { get { return reportDescription; } }
        public string SubjectAddress { get { return subjectAddress; } }
        public string SubjectCity { get { return subjectCity; } }
        public string SubjectState { get { return subjectState; } }
        public string SubjectZip { get { return subjectZip; } }
        public string AppraiserName { get { return appraiserName; } }
        public DateTime? EffectiveDate { get { return effectiveDate; } }
        public string MajorForm { get { return majorForm; } }

        /// <summary>
        /// Only stores the document; every extracted value stays null unless the instance comes
        /// from FromXap.
        /// </summary>
        public TOTALXmlDocument(XmlDocument xmlDocument) { this.xmlDocument = xmlDocument; }

        public static TOTALXmlDocument FromXap(string xap)
        {
            // With XmlResolver set to null, the parser does not fetch external DTDs or entities.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xap);
            TOTALXmlDocument tdoc = new TOTALXmlDocument(doc);
            // SelectSingleNode is relative to the document here, so the root element must be named
            // Xap; a differently named root or a missing version attribute makes this line throw a
            // NullReferenceException.
            tdoc.version = doc.SelectSingleNode("Xap").Attributes["version"].InnerText;
            // Field values are read from this document's Field elements (name and value
            // attributes, as TotalXmlField writes them); the last of a name wins.
            foreach (TotalXmlField field in doc.SelectNodes("Xap//Field").Cast<XmlElement>().Select(f => new TotalXmlField(f.GetAttribute("name"), f.GetAttribute("value"))))
                if (field.Name == "ReportDescription")
                    tdoc.reportDescription = field.Value;
                else if (field.Name == "Address")
                    tdoc.subjectAddress = field.Value;
                else if (field.Name == "City")
                    tdoc.subjectCity = field.Value;
                else if (field.Name == "State")
                    tdoc.subjectState = field.Value;
                else if (field.Name == "Zip")
                    tdoc.subjectZip = field.Value;
                else if (field.Name == "AppraiserName1")
                    tdoc.appraiserName = field.Value;
                else if (field.Name == "EstTotalValue")
                {
                    DateTime date;
                    // A value that does not parse leaves effectiveDate null rather than throwing;
                    // because CurrentCulture is passed, the '/' in the pattern matches that
                    // culture's date separator.
                    if (DateTime.TryParseExact(field.Value, "M/d/yyyy", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                        tdoc.effectiveDate = date;
                }
                else if (field.Name == "FormSection")
                {
                    // Keeps the first seven characters, so "ABCDEFGHIJ" gives "ABCDEFG"; a value
                    // shorter than seven characters throws ArgumentOutOfRangeException.
                    tdoc.majorForm = field.Value.Substring(0, 7);
                }
            return tdoc;
        }
    }
}
