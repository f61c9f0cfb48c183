using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using eldefen.Appraisal.XmlData.TOTAL;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// The report's pages as the sign dialog lists them: a group for each form of the report (its GUID is the form
    /// code, so a signature recorded in the file is matched again on the next opening), its pages in a section node.
    /// Signatures land in the report file under /REPORT/ADDENDA/ESIGNATURES: a SIGNEDPAGE element for each page
    /// signed and the signer's signature image as an ESIGNATURE file of the package.
    /// </summary>
    public partial class alaReport
    {
        internal const string SignedPageXPath = "/REPORT/ADDENDA/ESIGNATURES/SIGNEDPAGE";

        /// <summary>The forms of the report as sign groups, in the report's order.</summary>
        public List<ReportGroup> Groups
        {
            get { return m_dcForms.Select(kv => new ReportGroup(kv.Key, kv.Value)).ToList(); }
        }

        /// <summary>Every page of the report.</summary>
        public PageCollection Pages
        {
            get
            {
                PageCollection pages = new PageCollection();
                foreach (ReportGroup group in Groups)
                    pages.AddRange(group.SectionNode.Pages);
                return pages;
            }
        }

        /// <summary>The reports this file holds (a TOTAL package holds one).</summary>
        public List<alaReport> ReportsCollection
        {
            get { return m_oData == null ? new List<alaReport>() : new List<alaReport> { this }; }
        }

        /// <summary>The signatures recorded in the report (its SIGNEDPAGE elements).</summary>
        public SignatureInfo GetSignatureInfo()
        {
            SignatureInfo info = new SignatureInfo();
            foreach (XmlElement node in m_oData.XMLDocument.SelectNodes(SignedPageXPath))
                info.AddColumn(SignatureInfoColumn.FromXml(node));
            return info;
        }

        /// <summary>
        /// Signs the report as the dialog recorded: each column's page is marked signed (or not) in the engine and in
        /// the file, and the signature and seal images (when given) are kept in the package as the signer's
        /// ESIGNATURE (APPRAISER, or SUPERVISOR for bSupervisor). The report is then saved.
        /// </summary>
        public void Sign(SignatureInfo oSigInfo, Image oSignature, Image oSeal, bool bSupervisor)
        {
            XmlDocument doc = m_oData.XMLDocument;
            XmlNode signatures = doc.SelectSingleNode("/REPORT/ADDENDA/ESIGNATURES");
            if (signatures == null)
            {
                XmlNode addenda = doc.SelectSingleNode("/REPORT/ADDENDA") ?? doc.DocumentElement.AppendChild(doc.CreateElement("ADDENDA"));
                signatures = addenda.AppendChild(doc.CreateElement("ESIGNATURES"));
            }
            foreach (XmlNode old in doc.SelectNodes(SignedPageXPath))
                signatures.RemoveChild(old);

            for (int i = 0; i < oSigInfo.Count; i++)
            {
                SignatureInfoColumn col = (SignatureInfoColumn)oSigInfo[i];
                signatures.AppendChild(col.ToXml(doc));
                FormCommand form;
                if (m_dcForms.TryGetValue(col.GroupGUID ?? "", out form))
                {
                    Page page = new ReportGroup(col.GroupGUID, form).SectionNode.Pages.FirstOrDefault(p => p.GUID == col.PageGUID);
                    if (page != null)
                        page.Command.Signed = col.Signed != 0;
                }
            }

            string strFolder = Path.GetDirectoryName(m_oData.SourceDataFile);
            TotalXmlData.SignatureTypes eType = bSupervisor ? TotalXmlData.SignatureTypes.Supervisor : TotalXmlData.SignatureTypes.Appraiser;
            if (oSignature != null)
            {
                string strFile = (bSupervisor ? "supervisor" : "appraiser") + "_signature.png";
                oSignature.Save(Path.Combine(strFolder, strFile), ImageFormat.Png);
                m_oData.TrySetSignature(eType, strFile);
            }
            if (oSeal != null)
                oSeal.Save(Path.Combine(strFolder, (bSupervisor ? "supervisor" : "appraiser") + "_seal.png"), ImageFormat.Png);
            Save(SaveOptions.None);
        }
    }

    /// <summary>A form of the report as the sign dialog groups pages: GUID is the form code.</summary>
    public class ReportGroup
    {
        public ReportGroup(string strGUID, FormCommand oForm)
        {
            GUID = strGUID;
            SectionNode = new alaSectionNode(strGUID, oForm);
        }

        public string GUID { get; private set; }

        public alaSectionNode SectionNode { get; private set; }
    }

    /// <summary>A form's pages (GUID: form code and page number) with the images drawn of them.</summary>
    public class alaSectionNode : ICloneable
    {
        private readonly PageCollection m_oPages = new PageCollection();
        private readonly PageImageCollection m_oImages = new PageImageCollection();

        public alaSectionNode(string strGroupGUID, FormCommand oForm)
        {
            int n = 0;
            foreach (PageCommand command in oForm.GetPages())
            {
                n++;
                string strTitle = (oForm.Title ?? strGroupGUID) + (oForm.GetPages().Count() > 1 ? " page " + n : "");
                m_oPages.Add(new Page(strGroupGUID + "#" + n, strTitle, command));
            }
        }

        private alaSectionNode() { }

        public PageCollection Pages { get { return m_oPages; } }

        public PageImageCollection PageImages { get { return m_oImages; } }

        /// <summary>A copy of the node: its own page list and images, on the same page commands.</summary>
        public object Clone()
        {
            alaSectionNode copy = new alaSectionNode();
            foreach (Page page in m_oPages)
                copy.m_oPages.Add(new Page(page.GUID, page.Title, page.Command));
            foreach (KeyValuePair<string, Image> kv in m_oImages)
                copy.m_oImages.Add(kv.Key, kv.Value);
            return copy;
        }
    }

    public class Page
    {
        public Page(string strGUID, string strTitle, PageCommand oCommand)
        {
            GUID = strGUID;
            Title = strTitle;
            Command = oCommand;
        }

        public string GUID { get; private set; }
        public string Title { get; private set; }
        public PageCommand Command { get; private set; }
    }

    public class PageCollection : List<Page> { }

    /// <summary>Page images by page GUID; a page without one gives null.</summary>
    public class PageImageCollection : Dictionary<string, Image>
    {
        public new Image this[string strGUID]
        {
            get { Image img; return TryGetValue(strGUID, out img) ? img : null; }
            set { base[strGUID] = value; }
        }
    }

    /// <summary>What the sign dialog records: a column for each page it signs (or, with sign flags, unsigns).</summary>
    public class SignatureInfo
    {
        private readonly List<SignatureInfoColumn> m_alColumns = new List<SignatureInfoColumn>();

        public int Count { get { return m_alColumns.Count; } }

        public object this[int nIndex] { get { return m_alColumns[nIndex]; } }

        /// <summary>The signer's contact: that of the last column recorded.</summary>
        public string ContactGUID
        {
            get { return m_alColumns.Count == 0 ? null : m_alColumns[m_alColumns.Count - 1].ContactGUID; }
        }

        /// <summary>Records a column; one recorded before for the same page is replaced.</summary>
        public void AddColumn(SignatureInfoColumn oCol)
        {
            m_alColumns.RemoveAll(c => c.PageGUID == oCol.PageGUID && c.GroupGUID == oCol.GroupGUID);
            m_alColumns.Add(oCol);
        }

        public bool IsPageSigned(string strPageGUID, string strGroupGUID)
        {
            return m_alColumns.Any(c => c.PageGUID == strPageGUID && c.GroupGUID == strGroupGUID && c.Signed != 0);
        }
    }

    /// <summary>A page's signature: who signed (Signed: 0 not signed, else the signing user), with what.</summary>
    public class SignatureInfoColumn
    {
        public string PageGUID { get; set; }
        public string GroupGUID { get; set; }
        public int Signed { get; set; }
        public string Signer { get; set; }
        public string ContactGUID { get; set; }
        public string SignatureColor { get; set; }
        public string SealColor { get; set; }
        public bool InsertDate { get; set; }
        public string SignDate { get; set; }
        public bool LockReportFromEdit { get; set; }
        public string SerialNumber { get; set; }
        public bool EscrowReport { get; set; }

        internal XmlElement ToXml(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("SIGNEDPAGE");
            node.SetAttribute("PAGE", PageGUID);
            node.SetAttribute("GROUP", GroupGUID);
            node.SetAttribute("SIGNED", Signed.ToString());
            node.SetAttribute("SIGNER", Signer ?? "");
            node.SetAttribute("CONTACT", ContactGUID ?? "");
            node.SetAttribute("SIGNATURECOLOR", SignatureColor ?? "");
            node.SetAttribute("SEALCOLOR", SealColor ?? "");
            node.SetAttribute("INSERTDATE", InsertDate.ToString());
            node.SetAttribute("DATE", SignDate ?? "");
            node.SetAttribute("LOCKED", LockReportFromEdit.ToString());
            node.SetAttribute("SERIAL", SerialNumber ?? "");
            node.SetAttribute("ESCROW", EscrowReport.ToString());
            return node;
        }

        internal static SignatureInfoColumn FromXml(XmlElement node)
        {
            int nSigned;
            int.TryParse(node.GetAttribute("SIGNED"), out nSigned);
            return new SignatureInfoColumn
            {
                PageGUID = node.GetAttribute("PAGE"), GroupGUID = node.GetAttribute("GROUP"), Signed = nSigned,
                Signer = node.GetAttribute("SIGNER"), ContactGUID = node.GetAttribute("CONTACT"),
                SignatureColor = node.GetAttribute("SIGNATURECOLOR"), SealColor = node.GetAttribute("SEALCOLOR"),
                InsertDate = node.GetAttribute("INSERTDATE") == bool.TrueString, SignDate = node.GetAttribute("DATE"),
                LockReportFromEdit = node.GetAttribute("LOCKED") == bool.TrueString, SerialNumber = node.GetAttribute("SERIAL"),
                EscrowReport = node.GetAttribute("ESCROW") == bool.TrueString
            };
        }
    }

    /// <summary>The signed pages recorded in a report file on disk.</summary>
    public class SignInfoCollection : List<SignatureInfoColumn> { }

    /// <summary>Reads a report file's signature record (its SIGNEDPAGE elements) without opening it in the engine.</summary>
    public class SignContract
    {
        private readonly string m_strFile;

        public SignContract(string strFile)
        {
            m_strFile = strFile;
        }

        public SignInfoCollection GetSignedPages()
        {
            SignInfoCollection col = new SignInfoCollection();
            using (TotalXmlData data = new TotalXmlData(m_strFile, true))
                foreach (XmlElement node in data.XMLDocument.SelectNodes(alaReport.SignedPageXPath))
                {
                    SignatureInfoColumn c = SignatureInfoColumn.FromXml(node);
                    if (c.Signed != 0)
                        col.Add(c);
                }
            return col;
        }
    }
}
