/*
 * Holds one spreadsheet link definition: field name, cell address with its parsed row and column,
 * link type, form and section codes, the three first numbers, sheet, workbook, value and a flag.
 * An item can be built from explicit values, copied from another item, or read from an XML node.
 * Save writes attributes under the same names the XML constructor reads, so an item can be saved
 * and loaded again. ToString gives a similar single-quoted text form. ColToInt and IntToCol
 * convert between column letters and column numbers.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// This is a container for holding the fields of the spreadsheet of each comp UAD 
    /// </summary>
    public class SpreadsheetItem
    {
        /// <summary>
        /// Holds the sheet name with its brackets removed. Only the XML constructor sets it, and no
        /// property exposes it.
        /// </summary>
        private string m_strSheetIndex;

        public SpreadsheetItem() { }

        /// <summary>
        /// strCell and strSheetIndex must not be null, since their Length is read.
        /// </summary>
        public SpreadsheetItem(string strFieldName, string strCell, string strLinkType, string strFormName, string strFormCode, string strSecCode, int nFirstComp, int nFirstListing, int nFirstRental, string strSheetIndex, bool bMajor)
        {
            // Workbook, Value and LegacySecKey are not set here, so they stay null.
            FieldName = strFieldName;
            ParseCell(strCell);
            FormName = strFormName;
            FormCode = strFormCode;
            SecCode = strSecCode;
            FirstComp = nFirstComp;
            FirstListing = nFirstListing;
            FirstRental = nFirstRental;
            LinkType = strLinkType;
            Sheet = "";
            // A non-empty index is wrapped in brackets, so "2" becomes "[2]". An empty index
            // leaves Sheet as "".
            if (strSheetIndex.Length > 0)
                Sheet = "[" + strSheetIndex + "]";
            Cell = strCell;
            Major = bMajor;
        }

        /// <summary>
        /// Only FieldName, Cell and Value are copied. ParseCell is not called, so Row and Column
        /// stay 0, and every other field keeps its default.
        /// </summary>
        public SpreadsheetItem(SpreadsheetItem item)
        {
            FieldName = item.FieldName;
            Cell = item.Cell;
            Value = item.Value;

        }

        /// <summary>
        /// Constructor for SpreadsheetItem
        /// </summary>
        /// <param name="xNode">XmlDocument with elements for SpreadsheetItem</param>
        public SpreadsheetItem(XmlNode xNode, string strWorkbook)
        {
            // FieldName, Cell, LinkType, FormCode, SecCode, FirstComp, FirstListing and
            // FirstRental are required. A missing one throws NullReferenceException, and a
            // non-integer First value throws FormatException.
            m_strFieldName = (xNode.Attributes["FieldName"].InnerText);
            m_strCell = (xNode.Attributes["Cell"].InnerText);
            m_strLinkType = (xNode.Attributes["LinkType"].InnerText);
            // Optional attributes that are absent stay null. Sheet is the exception and defaults
            // to "".
            if (xNode.Attributes["FormName"] != null)
                m_strFormName = (xNode.Attributes["FormName"].InnerText);
            m_strFormCode = (xNode.Attributes["FormCode"].InnerText);
            m_strSecCode = (xNode.Attributes["SecCode"].InnerText);
            m_nFirstComp = (int.Parse(xNode.Attributes["FirstComp"].InnerText));
            m_nFirstListing = (int.Parse(xNode.Attributes["FirstListing"].InnerText));
            m_nFirstRental = (int.Parse(xNode.Attributes["FirstRental"].InnerText));
            m_strSheet = "";
            if (xNode.Attributes["Sheet"] != null)
                m_strSheet = (xNode.Attributes["Sheet"].InnerText);
            if (xNode.Attributes["Workbook"] != null)
                m_strWorkbook = (xNode.Attributes["Workbook"].InnerText);
            if (xNode.Attributes["LegacySecKey"] != null)
                m_strLegacySecKey = (xNode.Attributes["LegacySecKey"].InnerText);
            if (xNode.Attributes["Value"] != null)
                m_strValue = (xNode.Attributes["Value"].InnerText);
            if (xNode.Attributes["Major"] != null)
                bool.TryParse(xNode.Attributes["Major"].InnerText, out m_bMajor);
            // This removes the brackets written around the index, so "[2]" becomes "2".
            m_strSheetIndex = m_strSheet.Replace("[", "");
            m_strSheetIndex = m_strSheetIndex.Replace("]", "");

            ParseCell(m_strCell);
        }

        /// <summary>
        /// Reads a cell address such as "B12" or "AB3" into Column (A is 1) and Row; a part that is
        /// missing leaves its value 0.
        /// </summary>
        private void ParseCell(string strCell)
        {
            int nLetters = 0;
            // Counts the leading letters that make up the column part of the address.
            while (nLetters < strCell.Length && char.IsLetter(strCell[nLetters]))
                nLetters++;
            // The letters are upper-cased, so "ab3" reads like "AB3": nLetters is 2, and
            // ColToInt("AB") returns 28.
            m_nColumn = nLetters > 0 ? ColToInt(strCell.Substring(0, nLetters).ToUpperInvariant()) : 0;
            // The rest of the address becomes the row. "AB" leaves "" and "3x" fails to parse, and
            // both give row 0.
            int.TryParse(strCell.Substring(nLetters), out m_nRow);
        }

        /// <summary>
        /// Save the SpreadsheetItem to XmlNode
        /// </summary>
        /// <param name="xNode">XmlNode which to save the SpreadsheetItem</param>
        public void Save(ref XmlNode xNode)
        {
            // Attributes are appended in a fixed order. FormName and LegacySecKey are skipped when
            // null, which matches the null checks in the XML constructor. Sheet, Workbook and
            // Value are always written.
            XmlAttribute xAttribute;
            xAttribute = xNode.OwnerDocument.CreateAttribute("FieldName");
            xAttribute.InnerText = m_strFieldName;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("Cell");
            xAttribute.InnerText = m_strCell;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("LinkType");
            xAttribute.InnerText = m_strLinkType;
            xNode.Attributes.Append(xAttribute);
            if (m_strFormName != null)
            {
                xAttribute = xNode.OwnerDocument.CreateAttribute("FormName");
                xAttribute.InnerText = m_strFormName;
                xNode.Attributes.Append(xAttribute);
            }
            xAttribute = xNode.OwnerDocument.CreateAttribute("FormCode");
            xAttribute.InnerText = m_strFormCode;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("SecCode");
            xAttribute.InnerText = m_strSecCode;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("FirstComp");
            xAttribute.InnerText = m_nFirstComp.ToString();
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("FirstListing");
            xAttribute.InnerText = m_nFirstListing.ToString();
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("FirstRental");
            xAttribute.InnerText = m_nFirstRental.ToString();
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("Sheet");
            xAttribute.InnerText = m_strSheet;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("Workbook");
            xAttribute.InnerText = m_strWorkbook;
            xNode.Attributes.Append(xAttribute);
            if (m_strLegacySecKey != null)
            {
                xAttribute = xNode.OwnerDocument.CreateAttribute("LegacySecKey");
                xAttribute.InnerText = m_strLegacySecKey;
                xNode.Attributes.Append(xAttribute);
            }
            xAttribute = xNode.OwnerDocument.CreateAttribute("Value");
            xAttribute.InnerText = m_strValue;
            xNode.Attributes.Append(xAttribute);
            xAttribute = xNode.OwnerDocument.CreateAttribute("Major");
            // bool.ToString gives "True" or "False", and the XML constructor's TryParse reads
            // either back.
            xAttribute.InnerText = m_bMajor.ToString();
            xNode.Attributes.Append(xAttribute);
        }

        #region Properties

        private string m_strFieldName;
        public string FieldName
        {
            get { return m_strFieldName; }
            set { m_strFieldName = value; }
        }

        private string m_strCell;
        public string Cell
        {
            get { return m_strCell; }
            set { m_strCell = value; }
        }



        /// <summary>
        /// This method converts a character string that represents a column letter to it's corresponding index value
        /// </summary>
        /// <param name="colAdress">A character string containing a column letter (i.e. A or AB)</param>
        public static int ColToInt(string colAdress)
        {
            int[] digits = new int[colAdress.Length];
            for (int i = 0; i < colAdress.Length; ++i)
            {
                // Subtracting 64 maps 'A' (65) to 1 and 'Z' to 26. Only upper-case A to Z give
                // digits in that range.
                digits[i] = Convert.ToInt32(colAdress[i]) - 64;
            }
            int mul = 1; int res = 0;
            // Reads the digits in base 26 from right to left. For "AB", position 1 adds 2*1 and
            // position 0 adds 1*26, giving 28.
            for (int pos = digits.Length - 1; pos >= 0; --pos)
            {
                res += digits[pos] * mul;
                mul *= 26;
            }
            return res;
        }

        /// <summary>
        /// This method converts a column number to it's cooresponding letter
        /// </summary>
        /// <param name="nCol">An integer containing the number that represents a column</param>
        public static string IntToCol(int nCol)
        {

            // Only 1 to 26 map to a letter, and any other number returns "". This means it
            // reverses ColToInt only for single-letter columns.
            string strCol = "";
            switch (nCol)
            {
                case 1:
                    strCol = "A";
                    break;
                case 2:
                    strCol = "B";
                    break;
                case 3:
                    strCol = "C";
                    break;
                case 4:
                    strCol = "D";
                    break;
                case 5:
                    strCol = "E";
                    break;
                case 6:
                    strCol = "F";
                    break;
                case 7:
                    strCol = "G";
                    break;
                case 8:
                    strCol = "H";
                    break;
                case 9:
                    strCol = "I";
                    break;
                case 10:
                    strCol = "J";
                    break;
                case 11:
                    strCol = "K";
                    break;
                case 12:
                    strCol = "L";
                    break;
                case 13:
                    strCol = "M";
                    break;
                case 14:
                    strCol = "N";
                    break;
                case 15:
                    strCol = "O";
                    break;
                case 16:
                    strCol = "P";
                    break;
                case 17:
                    strCol = "Q";
                    break;
                case 18:
                    strCol = "R";
                    break;
                case 19:
                    strCol = "S";
                    break;
                case 20:
                    strCol = "T";
                    break;
                case 21:
                    strCol = "U";
                    break;
                case 22:
                    strCol = "V";
                    break;
                case 23:
                    strCol = "W";
                    break;
                case 24:
                    strCol = "X";
                    break;
                case 25:
                    strCol = "Y";
                    break;
                case 26:
                    strCol = "Z";
                    break;
            }
            return strCol;
        }

        private string m_strValue;
        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }



        private string m_strSheet;
        public string Sheet
        {
            get { return m_strSheet; }
            set { m_strSheet = value; }
        }

        private string m_strWorkbook;
        public string Workbook
        {
            get { return m_strWorkbook; }
            set { m_strWorkbook = value; }
        }

        private string m_strLinkType;
        public string LinkType
        {
            get { return m_strLinkType; }
            // The setter is private because LinkType is the dictionary key in SpreadsheetData, so
            // only the constructors can set it.
            private set { m_strLinkType = value; }
        }

        private string m_strFormName;
        public string FormName
        {
            get { return m_strFormName; }
            set { m_strFormName = value; }
        }

        private string m_strFormCode;
        public string FormCode
        {
            get { return m_strFormCode; }
            set { m_strFormCode = value; }
        }

        private string m_strSecCode;
        public string SecCode
        {
            get { return m_strSecCode; }
            set { m_strSecCode = value; }
        }

        private int m_nFirstComp;
        public int FirstComp
        {
            get { return m_nFirstComp; }
            set { m_nFirstComp = value; }
        }

        private int m_nFirstListing;
        public int FirstListing
        {
            get { return m_nFirstListing; }
            set { m_nFirstListing = value; }
        }

        private int m_nFirstRental;
        public int FirstRental
        {
            get { return m_nFirstRental; }
            set { m_nFirstRental = value; }
        }

        private string m_strLegacySecKey;
        public string LegacySecKey
        {
            get { return m_strLegacySecKey; }
            set { m_strLegacySecKey = value; }
        }

        private int m_nRow;
        public int Row
        {
            get { return m_nRow; }
            set { m_nRow = value; }
        }

        private int m_nColumn;
        public int Column
        {
            get { return m_nColumn; }
            set { m_nColumn = value; }
        }

        private bool m_bMajor;
        public bool Major
        {
            get { return m_bMajor; }
            set { m_bMajor = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// String version of SpreadsheetItem
        /// </summary>
        public override string ToString()
        {
            // Produces element-like text with single-quoted values in a different order from Save.
            // Null fields append nothing.
            StringBuilder sb = new StringBuilder();

            sb.Append("<SpreadsheetItem FieldName='");
            sb.Append(m_strFieldName);
            sb.Append("' Cell='");
            sb.Append(m_strCell);
            sb.Append("' LinkType='");
            sb.Append(m_strLinkType);
            sb.Append("' FormName='");
            sb.Append(m_strFormName);
            sb.Append("' FormCode='");
            sb.Append(m_strFormCode);
            sb.Append("' SecCode='");
            sb.Append(m_strSecCode);
            sb.Append("' FirstComp='");
            sb.Append(m_nFirstComp.ToString());
            sb.Append("' FirstListing='");
            sb.Append(m_nFirstListing.ToString());
            sb.Append("' FirstRental='");
            sb.Append(m_nFirstRental.ToString());
            sb.Append("' Value='");
            sb.Append(m_strValue);
            sb.Append("' Sheet='");
            sb.Append(m_strSheet);
            sb.Append("' Workbook='");
            sb.Append(m_strWorkbook);
            sb.Append("' LegacySecKey='");
            sb.Append(m_strLegacySecKey);
            sb.Append("' Major='");
            sb.Append(m_bMajor.ToString());
            sb.Append("'/>");

            return sb.ToString();
        }

        #endregion
    }
}
