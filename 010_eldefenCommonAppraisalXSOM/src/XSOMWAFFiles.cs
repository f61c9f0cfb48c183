#region

using System;
using System.Windows.Forms;
using Helper;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>
    /// This class contains wrapper for WAF (StandAlone) generation
    /// </summary>
    public class XSOMWAFFiles
    {
        /// <summary>
        /// Generates a WAF file using XSOM.dll and prompts
        /// for tile location path.
        /// </summary>
        /// <param name="strCustomerNumber">XSOM Customer Number</param>
        /// <param name="strCompanyName">Company Name</param>
        /// <returns>XSOM API return code</returns>
        public int PromptAndGenerateWAFFile( String strCustomerNumber, String strCompanyName )
        {
            // Stays MSE_Success when the user cancels the dialog, so a success code does not mean
            // a file was written.
            var retVal = (int)MseCode.MSE_Success;

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "XSOM Authorization Files (*.waf)|*.waf|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if( saveFileDialog.ShowDialog() == DialogResult.OK )
            {
                retVal = GenerateWAFFile( strCustomerNumber, strCompanyName, saveFileDialog.FileName );
            }

            return retVal;
        }

        /// <summary>
        /// Returns whatever CreateOfflineRegisterFile reports; the initial MSE_Success is always
        /// overwritten.
        /// </summary>
        public int GenerateWAFFile( String strCustomerNumber, String strCompanyName, String strFileLocation )
        {
            var retVal = (int)MseCode.MSE_Success;

            var wafFiles = new EldefenLibrary.cWAFFiles( strCustomerNumber, strCompanyName );
            retVal = wafFiles.CreateOfflineRegisterFile( strFileLocation );

            return retVal;
        }

    }
}
