using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Reflection;

using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.XmlConstants;


namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    /// <summary>
    /// Converter utility that converts legacy data values to Xml documents.
    /// </summary>
    public class LegacyDataConverter
    {

        /// <summary>
        /// Converts a list of Legacy Data Conversion Item to an XmlDocument
        /// </summary>
        /// <param name="_list">list of Legacy Data Conversion Items 
        ///                     to be converted</param>
        /// 
        /// <returns>Converted XmlDocument from the input list rows. 
        ///          Nonclosed tags are escaped to be valid Xml content 
        ///          for the output XmlDocument</returns>
        public static XmlDocument ConvertToXmlDocument(List<LegacyDataConversionItem> _list)
        {
            XmlDocument l_doc = new XmlDocument();
            XmlNode l_decl = l_doc.CreateXmlDeclaration("1.0", "", "");

            XmlElement l_ele_root = l_doc.CreateElement("", "Document", "");
            // DocumentElement is still null here, so the declaration is simply placed first and
            // the root element follows it.
            l_doc.InsertBefore(l_decl, l_doc.DocumentElement);
            l_doc.AppendChild(l_ele_root);

            foreach (LegacyDataConversionItem l_ConversionItem in _list)
            {
                XmlElement l_ele_formData = l_doc.CreateElement("FormData");
                XmlAttribute l_attr;
                l_attr = l_doc.CreateAttribute("f_id");
                l_attr.Value = l_ConversionItem.FormID.ToString();
                l_ele_formData.Attributes.Append(l_attr);
                l_attr = l_doc.CreateAttribute("task_id");
                l_attr.Value = l_ConversionItem.TaskID.ToString();
                l_ele_formData.Attributes.Append(l_attr);

                foreach (LegacyDataField field in l_ConversionItem.DataFields)
                {
                    // DataCode becomes an element name, so it must be a valid XML name or
                    // CreateElement throws. Data is written as a text node, so markup characters
                    // in it are escaped when saved.
                    XmlElement l_ele_Data = l_doc.CreateElement(field.Name);
                    l_ele_Data.AppendChild(l_doc.CreateTextNode(field.DataString));

                    l_ele_formData.AppendChild(l_ele_Data);
                }
                l_ele_root.AppendChild(l_ele_formData);
            }

            return l_doc;
        }

        /// <summary>
        /// Converts a list of Legacy Data Conversion Item to an XmlDocument and saves it to a file
        /// </summary>
        /// <param name="_list">list of Legacy Data Conversion items to be converted</param>
        /// <param name="_fn">name of output file with converted Data</param>
        public static void ConvertToFile(List<LegacyDataConversionItem> _list, string _fn)
        {
            ConvertToXmlDocument(_list).Save(_fn);
        }


        //-------------------------------------------------------------
        /// <summary>
        /// Converts all data out of a data file into <ReportData /> that contain
        /// <ReportDataSeq /> the is converted from the form filename.
        /// </summary>
        /// <param name="a_strDataFilename"></param>
        /// <param name="a_strFormFilename"></param>
        /// <returns></returns>
        public static XmlDocument ConvertDataFileToXmlReportDocument(string a_strDataFilename,
                                                               string a_strFormFilename)
        {
            XmlDocument p_Document = new XmlDocument();
            XmlNode decl = p_Document.CreateXmlDeclaration("1.0", "", "");
            XmlElement ReportData = p_Document.CreateElement("", "ReportData", "");

            p_Document.InsertBefore(decl, p_Document.DocumentElement);
            p_Document.AppendChild(ReportData);

            // Load all the data from the data file
            List<string> Data = ReportEngine.ReadFromDataFile(a_strDataFilename);
            XmlDocument p_FormFile = new XmlDocument();
            p_FormFile.Load(a_strFormFilename);

            // Data holds a flat sequence. Each form takes a form ID and a task ID at iStartIndex
            // and iStartIndex+1, and its field values start at iStartIndex+2.
            int iStartIndex = 2;
            XmlNodeList FormNodes = p_FormFile.GetElementsByTagName(XmlString.FILE);
            foreach (XmlNode FormNode in FormNodes)
            {
                XmlElement p_ReportDataSeq = p_Document.CreateElement("", XmlString.REPORT_DATA_SEQ, "");

                XmlAttribute attr = p_Document.CreateAttribute(XmlString.A_FORM_ID);
                // Form and task IDs are read without the bounds check used for field values, so a
                // short data file throws here.
                attr.Value = (Data[iStartIndex]);
                p_ReportDataSeq.Attributes.Append(attr);

                attr = p_Document.CreateAttribute(XmlString.A_TASK_ID);
                attr.Value = (Data[iStartIndex + 1]);
                p_ReportDataSeq.Attributes.Append(attr);

                XmlNodeList FormDataNodes = ((XmlElement)FormNode).GetElementsByTagName(XmlString.LEGACY_DATA);
                foreach (XmlNode FormDataNode in FormDataNodes)
                {
                    XmlNode p_FormData = p_Document.CreateElement("", 
                                                ((XmlElement)FormDataNode).GetAttribute(XmlString.A_DATA_CODE), "");

                    // Running out of data returns the partial document. The sequence being built
                    // is not appended, so its fields are lost.
                    if (iStartIndex + 2 >= Data.Count)
                    {
                        Trace.WriteLine("Missing data index");
                        return p_Document;
                    }
                    
                    p_FormData.AppendChild(p_Document.CreateTextNode(Data[iStartIndex + 2]));
                    p_ReportDataSeq.AppendChild(p_FormData);

                    // Values sit two entries apart. Example: starting at 2, the fields read
                    // entries 4, 6 and 8.
                    iStartIndex += 2;
                }

                // After the last field, the index moves one more to reach the next form's ID.
                // Example: last field at 8, iStartIndex 8, next form starts at 9.
                iStartIndex += 1;

                ReportData.AppendChild(p_ReportDataSeq);
            }

            return p_Document;
        }

        /// <summary>
        /// Takes a .data file and converts it to an Xml report file.
        /// </summary>
        /// <param name="a_strDataFilename"></param>
        /// <param name="a_strFormFilename"></param>
        /// <param name="a_strReportFileName"></param>
        /// <returns></returns>
        public static bool ConvertDataFileToReportDataFile(string a_strDataFilename,
                                                           string a_strFormFilename,
                                                           string a_strReportFileName)
        {
            // Always returns true; failures surface only as exceptions from loading or saving.
            ConvertDataFileToXmlReportDocument(a_strDataFilename, a_strFormFilename).Save(a_strReportFileName);
            return true;
        }

        #region Local implementation

        /// <summary>
        /// The last maximum page
        /// </summary>
        private static int m_lastMaxPage;

        #endregion
    }
}
