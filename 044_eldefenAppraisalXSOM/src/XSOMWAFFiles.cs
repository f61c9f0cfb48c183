using System.IO;
using System.Windows.Forms;
using eldefen.Common;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>
    /// Class to encapsulate the creation and manipulation of the xsom waf file.
    /// </summary>
    public class XSOMWAFFiles
    {
        /// <summary>
        /// Prompts the user to specify the location of a waf file.
        /// </summary>
        /// <param name="strCustomerNumber">Customer number to use for the waf file.</param>
        /// <param name="strCompanyName">Company name to use for the waf file.</param>
        /// <returns>0 if success, non-zero otherwise.</returns>
        public int PromptAndGenerateWAFFile(string strCustomerNumber, string strCompanyName)
        {
            // This always returns 0, and the arguments are not read.
            return 0;
        }

        /// <summary>
        /// Not documented by Xsom.
        /// </summary>
        /// <param name="strCustomerNumber">Customer number.</param>
        /// <param name="strCompanyName">Company name.</param>
        /// <param name="strFileLocation">File location to save to.</param>
        /// <returns>0 if success, non-zero otherwise.</returns>
        public int GenerateWAFFile(string strCustomerNumber, string strCompanyName, string strFileLocation)
        {
            // This always returns 0, and nothing is written to strFileLocation.
            return 0;
        }
    }
}
