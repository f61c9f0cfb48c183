using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    public partial class alaReport
    {
        /// <summary>The files attached to the report.</summary>
        public AttachmentManager AttachmentManager
        {
            get { return new AttachmentManager(this); }
        }
    }

    /// <summary>
    /// The files attached to a report: each is copied into the report package and listed in its
    /// /REPORT/ADDENDA/ATTACHMENTS as an ATTACHMENT of TYPE FILE (NUM, NAME, FILENAME), so it is saved with the report.
    /// A file is described as { name, size text, path of the copy in the package }.
    /// </summary>
    public class AttachmentManager
    {
        private const string AttachmentsXPath = "/REPORT/ADDENDA/ATTACHMENTS";
        private const string FileType = "FILE";
        private readonly alaReport m_oReport;

        internal AttachmentManager(alaReport oReport)
        {
            m_oReport = oReport;
        }

        private XmlDocument Document { get { return m_oReport.Data.XMLDocument; } }

        private string PackageFolder { get { return Path.GetDirectoryName(m_oReport.Data.SourceDataFile); } }

        private IEnumerable<XmlElement> Nodes
        {
            get { return Document.SelectNodes(AttachmentsXPath + "/ATTACHMENT[@TYPE='" + FileType + "']").OfType<XmlElement>(); }
        }

        /// <summary>A copy of the list of the attached files' descriptions.</summary>
        public List<string[]> AttachmentsDescriptor
        {
            get { return Nodes.Select(Describe).ToList(); }
        }

        private string[] Describe(XmlElement node)
        {
            string strPath = Path.Combine(PackageFolder, node["FILENAME"].InnerText);
            long lSize = File.Exists(strPath) ? new FileInfo(strPath).Length : 0;
            return new[] { node["NAME"].InnerText, lSize > 1024 ? (lSize / 1024) + " KB" : lSize + " bytes", strPath };
        }

        /// <summary>Copies the file into the report and lists it (a file of that name attached before is replaced).</summary>
        public void AttachExistingFile(string strFile)
        {
            string strName = Path.GetFileName(strFile);
            RemoveAttachment(Path.Combine(PackageFolder, strName));
            File.Copy(strFile, Path.Combine(PackageFolder, strName), true);

            XmlNode attachments = Document.SelectSingleNode(AttachmentsXPath);
            if (attachments == null)
            {
                XmlNode addenda = Document.SelectSingleNode("/REPORT/ADDENDA") ?? Document.DocumentElement.AppendChild(Document.CreateElement("ADDENDA"));
                attachments = addenda.AppendChild(Document.CreateElement("ATTACHMENTS"));
            }
            int nNum = 1 + attachments.SelectNodes("ATTACHMENT/@NUM").OfType<XmlAttribute>()
                .Select(a => { int n; return int.TryParse(a.Value, out n) ? n : 0; }).DefaultIfEmpty(0).Max();
            XmlElement node = Document.CreateElement("ATTACHMENT", Document.DocumentElement.NamespaceURI);
            node.SetAttribute("NUM", nNum.ToString());
            node.SetAttribute("TYPE", FileType);
            node.AppendChild(Document.CreateElement("NAME", node.NamespaceURI)).InnerText = strName;
            node.AppendChild(Document.CreateElement("FILENAME", node.NamespaceURI)).InnerText = strName;
            attachments.AppendChild(node);
            m_oReport.Data.AddFile(strName);
        }

        /// <summary>The description of an attached file, by the path it was attached from or by its copy's path (null when not attached).</summary>
        public string[] GetAttachment(string strFile)
        {
            XmlElement node = Find(strFile);
            return node == null ? null : Describe(node);
        }

        /// <summary>Takes the file (by its copy's path or the path it was attached from) off the report.</summary>
        public void RemoveAttachment(string strFile)
        {
            XmlElement node = Find(strFile);
            if (node == null)
                return;
            string strCopy = Path.Combine(PackageFolder, node["FILENAME"].InnerText);
            node.ParentNode.RemoveChild(node);
            m_oReport.Data.RemoveFile(node["FILENAME"].InnerText);
            if (File.Exists(strCopy))
                File.Delete(strCopy);
        }

        private XmlElement Find(string strFile)
        {
            string strName = Path.GetFileName(strFile);
            return Nodes.FirstOrDefault(n => string.Equals(n["FILENAME"].InnerText, strName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
