using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Collections;


namespace eldefen.Appraisal.Legacy
{
  /// <summary>
  /// This class provides encapsulation and loading of a SuperX INI variable containing file
  /// </summary>
  public class SuperXDataReader
  {
    //-------------------------------------------------------------
    //    m_strSuperX       --> File name of the superX XML data file
    //    m_htSections      --> Hash table containing all of the loaded SuperX data
    //    m_eLogProduct     --> Identifier of the logging product (mainly for error checking)
    //-------------------------------------------------------------
    private string m_strSuperX;
    private Hashtable m_htSections;
    private eldefen.Common.Library.Logging.eLogProducts m_eLogProduct;

    //----------------------------------------------------------------
    //      Constructor          
    //----------------------------------------------------------------
    public SuperXDataReader(string strSuperXFile, eldefen.Common.Library.Logging.eLogProducts eProduct)
    {
      m_strSuperX = strSuperXFile;
      m_eLogProduct = eProduct;

      // Any nonzero load code becomes a FileLoadException, so a constructed reader always holds a
      // loaded table.
      int result = LoadSuperXFile();

      if (result != 0)
      {
        throw new FileLoadException("Condition Adjustments Source File Cannot Be Loaded", m_strSuperX);
      }

    }

    //----------------------------------------------------------------
    //      Constructor          
    //----------------------------------------------------------------
    public SuperXDataReader(string strSuperXFile)
    {
      m_strSuperX = strSuperXFile;
      // With no product given, this overload uses eLogProducts.PH.
      m_eLogProduct = eldefen.Common.Library.Logging.eLogProducts.PH;

      int result = LoadSuperXFile();

      if (result != 0)
      {
        throw new FileLoadException("Condition Adjustments Source File Cannot Be Loaded", m_strSuperX);
      }

    }  

    //---------------------------------------------------------------------
    //		LoadSuperXFile  -- Load the SuperX Data File, parse it
    //								create a nested Collection of SuperX Data found within the file
    //---------------------------------------------------------------------
    int LoadSuperXFile()
    {
      XmlElement xeRoot = default(XmlElement);
      XmlDocument xdSuperXFile = new XmlDocument();
      // With no resolver set, the load does not fetch external DTDs or entities.
      xdSuperXFile.XmlResolver = null;

      //-------------------------------------------------------
      //   Verify that the file exists
      //-------------------------------------------------------
      if (System.IO.File.Exists(m_strSuperX) == false)
      {
        // cannot find file
        return 1;
      }

      // Malformed XML throws from Load and passes out of the constructor unchanged.
      xdSuperXFile.Load(m_strSuperX);

      //-------------------------------------------------------
      //   Now look for the root node <SuperX>
      //-------------------------------------------------------
      XPathNavigator xSearch = xdSuperXFile.CreateNavigator();
      if (xSearch == null)
      {
        return 3;
      }
      // The root element must be named SuperX with no namespace. Otherwise the code is 4.
      if (xSearch.MoveToChild("SuperX", "") == false)
      {
        //Bad!  This isn't a super X file at all!
        return 4;
      }
      xeRoot = (XmlElement)xSearch.UnderlyingObject;
      //---------------------------------------------------------------
      //  Now render the entire contents of SuperX into m_htSections
      //    array as another Hash Table of keyword/value pairs
      //---------------------------------------------------------------
      m_htSections = new Hashtable();
      // Every child of SuperX and of each section must be an element. A comment there makes the
      // foreach cast throw InvalidCastException.
      foreach (XmlElement xSection in xeRoot.ChildNodes)
      {
        string strSection = xSection.Name;
        foreach (XmlElement xKey in xSection.ChildNodes)
        {
          string strKey = xKey.Name;
          // InnerText joins all nested text. For example, <Report><Width>10</Width></Report>
          // stores "10" under Report/Width.
          object strValue = xKey.InnerText;
          // A section with no keys never gets a table, so GetValue returns the default for it.
          // Repeated section names merge into one table.
          if (m_htSections.ContainsKey(strSection) == false)
          {
            //  Create the new hash table and enter the first value
            Hashtable htValues = new Hashtable();
            htValues.Add(strKey, strValue);
            m_htSections.Add(strSection, htValues);
          }
          else
          {
            //  Otherwise, just add the new key value
            ((Hashtable)m_htSections[strSection]).Add(strKey, strValue);
          }
        }
      }

      return 0;

    }

    //*****************************************************************************
    //		GetValue -- Simple routine to fetch a value from the SuperX data collection
    //    strSection  - The name of the section to look in
    //    strKey      - Variable to fetch
    //    strDefValue - Value to return if not found (rather than generate an error)
    //*****************************************************************************
    public string GetValue(string strSection, string strKey, string strDefValue)
    {

      // Lookups are case-sensitive on both the section and the key.
      if (m_htSections.ContainsKey(strSection) == false)
      {
        return strDefValue;
      }

      if (((Hashtable)m_htSections[strSection]).ContainsKey(strKey) == false)
      {
        return strDefValue;
      }

      return (string)((Hashtable)m_htSections[strSection])[strKey];

    }

  }
}
