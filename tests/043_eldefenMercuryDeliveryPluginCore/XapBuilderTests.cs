/*
 * Builds a small zipped report, holding the report XML from the Data038 folder and a PDF entry.
 * XapBuilder, working over a TotalXmlData opened on that zip, then adds an addendum PDF, review
 * results and client questions, and saves. The reopened archive must list three attachments
 * numbered in the order they were added, hold each added file's content, and keep the original PDF
 * and report fields. A second PrepareForDelivery, given a missing review file and a request for
 * MISMO, must return both failure flags combined instead of throwing.
 */
extern alias corelib;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary;
using eldefen.Appraisal.XmlData.TOTAL;
using Mercury.DeliveryPlugin.Common;
using Xunit;

namespace eldefen.Tests
{
    public class XapBuilderTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "xap043_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void PrepareForDelivery_AddsTheFilesAndTheirAttachmentsToTheSavedXap()
        {
            Directory.CreateDirectory(m_dir);
            string xap = Path.Combine(m_dir, "submitXAP.zip");
            // 038's example report (a 1004UAD of 12 Elm Street, no attachments yet) with its PDF.
            using (ZipArchive zip = ZipFile.Open(xap, ZipArchiveMode.Create))
            {
                // Copied from Data038 under the test's base directory, so that file must be
                // deployed with the tests.
                zip.CreateEntryFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data038", "Report.xml"), "Report.xml");
                using (var w = new StreamWriter(zip.CreateEntry("Report.PDF").Open()))
                    w.Write("%PDF-1.4 report");
            }
            string invoice = Path.Combine(m_dir, "invoice.pdf");
            File.WriteAllText(invoice, "%PDF-1.4 invoice");
            string xrv = Path.Combine(m_dir, "review.xrv");
            File.WriteAllText(xrv, "review results");

            using (TotalXmlData report = new TotalXmlData(xap))
            using (XapBuilder builder = new XapBuilder(report))
            {
                // AddAddendaFile returns the name the file gets inside the archive. Only its
                // extension is checked here, and the full name is read back later from the
                // attachment list.
                string addendum = builder.AddAddendaFile(new AddendaFile(invoice, "Invoice", "ADDITIONALPDF", "1", true));
                Assert.EndsWith(".pdf", addendum);
                Assert.Equal(DeliveryReturnFlags.XapBuilderReturns.Success,
                    builder.PrepareForDelivery(DeliveryReportOptions.IncludeReviewResults, null, xrv, "<QUESTIONS><Q>Is the subject vacant?</Q></QUESTIONS>"));
                Assert.Equal(DeliveryReturnFlags.XapBuilderReturns.FailedToAddReviewResults | DeliveryReturnFlags.XapBuilderReturns.FailedToGenerateMismoXml,
                    builder.PrepareForDelivery(DeliveryReportOptions.IncludeReviewResults | DeliveryReportOptions.IncludeMismo, null, Path.Combine(m_dir, "none.xrv")));
                // Save writes the changes into the zip. The using blocks then release the builder
                // and the report before the archive is reopened for reading.
                builder.Save();
            }

            using (ZipArchive zip = ZipFile.OpenRead(xap))
            {
                var doc = new XmlDocument();
                using (Stream s = zip.GetEntry("Report.xml").Open()) doc.Load(s);
                var attachments = doc.SelectNodes("/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT").Cast<XmlElement>()
                    .Select(a => a.GetAttribute("NUM") + " " + a.GetAttribute("TYPE") + " " + a["FILENAME"].InnerText).ToArray();
                // Three attachments are expected: the invoice as 1, the questions saved as
                // ADDQUESTIONS.XML as 2, and the review file under its own name as 3. The failed
                // second call adds none.
                Assert.Equal(3, attachments.Length);
                Assert.StartsWith("1 ADDITIONALPDF ", attachments[0]);
                Assert.Equal("2 CLIENTQUESTIONS ADDQUESTIONS.XML", attachments[1]);
                Assert.Equal("3 APPRAISALREVIEW review.xrv", attachments[2]);
                // Removes the "1 ADDITIONALPDF " prefix to leave the generated entry name of the
                // invoice.
                string invoiceName = attachments[0].Substring("1 ADDITIONALPDF ".Length);
                using (var r = new StreamReader(zip.GetEntry(invoiceName).Open())) Assert.Equal("%PDF-1.4 invoice", r.ReadToEnd());
                using (var r = new StreamReader(zip.GetEntry("review.xrv").Open())) Assert.Equal("review results", r.ReadToEnd());
                using (var r = new StreamReader(zip.GetEntry("ADDQUESTIONS.XML").Open())) Assert.Contains("Is the subject vacant?", r.ReadToEnd());
                Assert.NotNull(zip.GetEntry("Report.PDF"));
                // The report's own form fields must survive the rewrite.
                Assert.Equal("12 Elm Street", doc.SelectSingleNode("/REPORT/FORMS/FORM[@ID='1004']/FIELD[@NAME='Address']").InnerText);
            }
        }
    }
}
