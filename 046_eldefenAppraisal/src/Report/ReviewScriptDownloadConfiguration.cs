using System;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// Class that holds the data about script application version used for the ReviewScriptDownloadForm.
    /// </summary>
    public class ReviewScriptDownloadConfiguration
    {
        /// <summary>
        /// Enum type representing all ProductInfo applications that support scripting.
        /// </summary>
        private eldefen.Common.Library.ProductInfo.Applications m_application;

        /// <summary>
        /// The minimum compiled release version of the script file that eldefen is allowed to use.  Value is an integer representing either the branch version number of the script or 
        /// the integer value of the beta format version string.
        /// </summary>
        private int m_nMinimumUpdate;

        /// <summary>
        /// The minimum branch number of the script file that eldefen is allowed to use.
        /// </summary>
        private int m_nMinimumLiveUpdate;

        /// <summary>
        /// Supplied when a specific Beta compile release is allowed. Int of beta version. (for BateTesting Only!)
        /// </summary>
        private Nullable<int> m_nMinimumBetaIndex;

        /// <summary>
        /// The web folder that the script should be downloaded from.
        /// </summary>
        private string m_strWebFolder;

        /// <summary>
        /// Excluded from XML serialization, so the application is read and written only through
        /// ApplicationString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public eldefen.Common.Library.ProductInfo.Applications Application
        {
            get
            {
                return m_application;
            }
            set
            {
                m_application = value;
            }
        }

        public string ApplicationString
        {
            get
            {
                return m_application.ToString();
            }
            set
            {
                // Only these three exact, case-sensitive keys are recognized; any other string,
                // including null, sets UNKNOWN.
                switch (value)
                {
                    case "scmust_pad_2014":
                        m_application = eldefen.Common.Library.ProductInfo.Applications.SCMust;
                        break;
                    case "scout_pad_2014":
                        m_application = eldefen.Common.Library.ProductInfo.Applications.SCOut;
                        break;
                    case "scout_pla_pad_2014":
                        m_application = eldefen.Common.Library.ProductInfo.Applications.SCOut_PLA;
                        break;
                    default:
                        m_application = eldefen.Common.Library.ProductInfo.Applications.UNKNOWN;
                        break;
                }
            }
        }

        /// <summary>
        /// The minimum compiled release version of the script file that eldefen is allowed to use.  Obsolete, this property has been replaced by a combination of two others from this class
        /// MinimumLiveUpdate and MinimumBetaIndex,  This property will still function, if Minimum is between 90000 and 99999 then MinimumBetaIndex uses + 90000, any other value to Minimum Live Update.
        /// Kept for backwards compatibility.
        /// </summary>
        [Obsolete("This property kept for backwards compatibility and has been replaced with a combination of MinimumLiveUpdate & MinimumBetaIndex")]
        public int MinimumUpdate
        {
            get
            {
                // A beta index takes precedence whenever it is set, even if a live update value is
                // also held. For example, beta index 12 reads back as 90012.
                if(m_nMinimumBetaIndex != null)
                {
                    return (int)m_nMinimumBetaIndex + 90000;
                }
                return m_nMinimumLiveUpdate;
            }
            set
            {
                // Only values from 90000 through 99998 are treated as beta; 99999 and everything
                // else goes to the live update value.
                if (value >= 90000 && value < 99999)
                {
                    // Stores the offset from 90000, so 90012 becomes beta index 12. The live
                    // update value is left unchanged.
                    m_nMinimumBetaIndex = value - 90000;
                    return;
                }
                // Setting a live value does not clear a previously set beta index, so the getter
                // keeps returning the beta form until MinimumBetaIndex is set to null.
                m_nMinimumLiveUpdate = value;
            }
        }

        /// <summary>
        /// The minimum branch number of the script file that eldefen is allowed to use.
        /// </summary>
        public int MinimumLiveUpdate
        {
            get
            {
                return m_nMinimumLiveUpdate;
            }
            set
            {
                m_nMinimumLiveUpdate = value;
            }
        }

        /// <summary>
        /// A null value means no specific beta release is allowed.
        /// </summary>
        public Nullable<int> MinimumBetaIndex
        {
            get
            {
                return m_nMinimumBetaIndex;
            }
            set
            {
                m_nMinimumBetaIndex = value;
            }
        }

        /// <summary>
        /// The web folder that the script version file should be downloaded from.
        /// </summary>
        public string WebFolder
        {
            get
            {
                return m_strWebFolder;
            }
            set
            {
                m_strWebFolder = value;
            }
        }
    }
}
