using System;
using System.Collections.Generic;
using System.Xml;

using eldefen.Common.Library;


namespace eldefen.WinTOTAL.Print
{
    /// <summary>
    /// Class encapsulating Printer Profiles.
    /// </summary>
    public class PrinterProfiles
    {
        /// <summary>
        /// The last steps of PRINT_PROFILES and PRINT_PROFILE are these two node names, so renaming
        /// one of the four constants means changing the others to match.
        /// </summary>
        private const string PRINT_PROFILES_NODE = "PRINTPROFILES";
        private const string PRINT_PROFILE_NODE = "PRINTPROFILE";
        private const string PRINT_PROFILES = "SETTINGS/WINTOTAL/PRINTPROFILES";
        /// <summary>
        /// PRINT_PROFILE is PRINT_PROFILES plus one step, so as an XPath it matches every
        /// PRINTPROFILE child under PRINTPROFILES, not a single profile.
        /// </summary>
        private const string PRINT_PROFILE  = "SETTINGS/WINTOTAL/PRINTPROFILES/PRINTPROFILE";

        private XmlNodeList         m_ProfileNodeList;// To list the all printer profiles node
        private XmlNode             m_OldProfiles;// To store the old printer profile nodes list
        private XmlNode             m_Profiles;// To store the printer profile nodes list
        private XmlNode             m_ProfilesRestore;
        private XmlNode             m_Profile;// To store the current printer profile.
        private XmlDocument         m_Xml;// To store the xml document object.
        private CommonSettings      m_CommonSettings; //To store the object common settings.
        private List<string>        m_ProfileList;
        private string              m_strCurrentProfileName;
        private bool                m_bIsDirty;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_CommonSettings">Common settings.</param>
        public PrinterProfiles( CommonSettings a_CommonSettings )
        {
        }

        /// <returns></returns>
        public string GetDefaultPrinter() 
        {
            return null;
        }

        private void CreateDefaultProfile() 
        {
        }

        public List<string> ProfileList
        {
            get {return null;} 
        }

        public XmlNodeList ProfileNodeList
        {
            get {return null;} 
        }

        #region ... Public Properties ... 

       public  XmlNode Profiles
       {
           get { return null; }
           set { }
       }

       public XmlNode Profile
       {
           get { return null; }
           set { }
       }

       public string CurrentProfileName
       {
           get { return null; }
           set 
           {
           }
       }    
   
        #endregion 

        #region ... Private Methods ... 

       /// <param name="a_Name"></param>
       public void DeleteProfile( string a_Name ) 
       {
       }

       /// <param name="a_Profile">
       /// The profile whose attributes are to be assigned.
       /// </param>
       /// <param name="a_Attribute">
       /// The attribute to be assigned
       /// </param>
       /// <param name="a_Value">
       /// The value to be assigned
       /// </param>
       public void SaveProfileSetting( XmlNode a_Profile, string a_Attribute, string a_Value ) 
       {
       }

        /// <param name="a_Xml">Xml documenta</param>
        /// <param name="a_Node">Node to assign attributes to</param>
        /// <param name="a_AttributeName">Attribute name</param>
        /// <param name="a_AttributeValue">Attribute value</param>
       private void AddAttribute( XmlDocument a_Xml, XmlNode a_Node, string a_AttributeName, string a_AttributeValue )
       {
       }


       private void CreatePrinterProfilesNode() 
       {
       }
 

        /// <param name="a_Name">Profile name</param>
        /// <param name="a_MainPrinter">Main printer name</param>
        /// <param name="a_MainScale">Main scale</param>
        /// <param name="a_MainLeftMargin">Main left margin</param>
        /// <param name="a_MainTopMargin">Main top margin</param>
        /// <param name="a_MainReverseOrder">Main reverse order</param>
        /// <param name="a_PhotoPrinter">Photo printer name</param>
        /// <param name="a_PhotoScale">Photo scale</param>
        /// <param name="a_PhotoLeftMargin">Photo left margin</param>
        /// <param name="a_PhotoTopMargin">Photo top margin</param>
        /// <param name="a_PhotoReverseOrder">Photo reverse order</param>
        /// <param name="a_PdfPrinter">Pdf printer name</param>
        /// <param name="a_PdfScale">Pdf scale</param>
        /// <param name="a_PdfLeftMargin">Pdf left margin</param>
        /// <param name="a_PdfTopMargin">Pdf top margin</param>
        public bool AddProfile(
            string a_Name,
            string a_MainPrinter,
            string a_MainScale,
            string a_MainLeftMargin,
            string a_MainTopMargin,
            string a_MainReverseOrder,
            string a_PhotoPrinter,
            string a_PhotoScale,
            string a_PhotoLeftMargin,
            string a_PhotoTopMargin,
            string a_PhotoReverseOrder,
            string a_PdfPrinter,
            string a_PdfScale,
            string a_PdfLeftMargin,
            string a_PdfTopMargin
            )
        {
            return false;
        }

        /// <param name="a_Name">Profile name to set as current</param>
       public void SetCurrentProfile( string a_Name ) 
       {
       }

       /// <returns></returns>
       public string GetCurrentProfile() 
       {
           return null;
       }

       /// <param name="a_Name">Profile name</param>
       public XmlNode GetProfileByName( string a_Name ) 
       {
           return null;
       }

       public void Save() 
       {
       }

       public void BeginTrans() 
       {
       }

       public void Restore() 
       {
       }

       public string Name
       {
           get 
           {
               return null;
           }
       }

       public string MainScale
       {
           get 
           {
               return null;
           }
       }

       public string MainLeftMargin
       {
           get 
           {
               return null;
           }
       }

       public string MainTopMargin
       {
           get 
           {
               return null;
           }
       }

       public string MainReverseOrder
       {
           get 
           {
               return null;
           }
       }

       public string PhotoPrinter
       {
           get 
           {
               return null;
           }
       }

       public string PhotoScale
       {
           get 
           {
               return null;
           }
       }

       public string PhotoLeftMargin
       {
           get 
           {
               return null;
           }
       }

       public string PhotoTopMargin
       {
           get 
           {
               return null;
           }
       }

       public string PhotoReverseOrder
       {
           get
           {
               return null;
           }
       }

       public string PdfPrinter
       {
           get 
           {
               return null;
           }
       }

       public string PdfScale
       {
           get 
           {
               return null;
           }
       }

       public string PdfLeftMargin
       {
           get 
           {
               return null;
           }
       }

       public string PdfTopMargin
       {
           get 
           {
               return null;
           }
       }

        public string MainPrinter
        {
            get 
            {
                return null;
            }
        }

        /// <param name="a_Attribute">Attribute name</param>
        private string GetAttributeValue( string a_Attribute ) 
        {
            return null;
        }


        #endregion

        #region ... Public Methods ...

        /// <param name="a_Value">
        /// The value to convert.
        /// </param>
        public int ConvertPrintMargin( string a_Value )
        {
            return 0;
        }

        #endregion

       
    }
}
