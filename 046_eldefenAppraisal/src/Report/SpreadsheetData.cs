/*
 * Reads a set of spreadsheet link definitions from an XML file into a dictionary keyed by each
 * item's LinkType, and writes the dictionary back out as XML. LoadDataFile must run before
 * SaveDataFile, because until then the dictionary is null and saving fails. Both methods trace any
 * exception and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    public class SpreadsheetData
    {
        private string m_strFile;

        private XmlDocument m_Xml;

        private Dictionary<string, SpreadsheetItem> m_Items;
        /// <summary>
        /// The dictionary with all the items of the spreadsheet
        /// </summary>
        public Dictionary<string, SpreadsheetItem> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// The workbook loaded from spreadsheetinfo data
        /// </summary>
        private string m_strWorkbook;
        public string Workbook
        {
            get { return m_strWorkbook; }
            set { m_strWorkbook = value; }
        }

        /// <summary>
        /// Loads the spreadsheet items from the given file
        /// </summary>
        /// <param name="strFile">file to load info from</param>
        /// <returns></returns>
     
        public bool LoadDataFile(string strFile)
        {
            m_strFile = strFile;

            // The dictionary is replaced before parsing starts. If a load fails, Items holds only
            // the items added before the error.
            m_Items = new Dictionary<string, SpreadsheetItem>();

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With a null resolver, external entities and DTDs named in the file are not
                // fetched.
                xDoc.XmlResolver = null;
                xDoc.Load(strFile);
                m_Xml = xDoc;
                XmlNodeList xNodes = xDoc.SelectNodes("SpreadsheetInfo/SpreadsheetItem");
                // The root element must carry a Workbook attribute. If it is missing, a
                // NullReferenceException is caught below and the method returns false.
                m_strWorkbook = xDoc.SelectSingleNode("SpreadsheetInfo").Attributes["Workbook"].InnerText;
                foreach (XmlNode xNode in xNodes)
                {
                    SpreadsheetItem item = new SpreadsheetItem(xNode, m_strWorkbook);
                    // Add throws on a duplicate LinkType, and that ends the whole load with false.
                    m_Items.Add(item.LinkType, item);
                }

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error loading file: \n" + e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save the file rom a given string
        /// </summary>
        /// <param name="strFile">file to save info to</param>
        /// <returns></returns>
        public bool SaveDataFile(string strFile)
        {
            m_strFile = strFile;

            try
            {
                XmlDocument xDoc = new XmlDocument();

                xDoc.LoadXml("<SpreadsheetInfo/>");
                // The Workbook value written to the root comes from the item keyed "FormName".
                // Without such a key, KeyNotFoundException is caught and no file is written.
                xDoc.DocumentElement.SetAttribute("Workbook", m_Items["FormName"].Workbook);
                foreach (KeyValuePair<string, SpreadsheetItem> pair in m_Items)
                {
                    XmlNode xSheetItemNode = xDoc.CreateElement("SpreadsheetItem");
                    // Each item appends its own attributes to a new, empty element.
                    pair.Value.Save(ref xSheetItemNode);
                    xDoc.SelectSingleNode("SpreadsheetInfo").AppendChild(xSheetItemNode);
                }
                // The file is written only after every node has been built, so an error earlier in
                // the method leaves any existing file untouched.
                xDoc.Save(m_strFile);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error saving file: \n" + e.ToString());
                return false;
            }			return true;
        }
    }
}
