using System.IO;
using eldefen.Common.Library;

namespace eldefen.Appraisal.XmlData
{
    /// <summary>
    /// The rest of XmlTransformation: where its style sheet package (xtf) comes from.
    /// </summary>
    public partial class XmlTransformation
    {
        private Mismo.MismoDocument mismoDocument;

        /// <summary>
        /// Transformations of a MISMO document, on the TOTAL style sheet package.
        /// </summary>
        public XmlTransformation(Mismo.MismoDocument mismoDocument)
            : this(ProductInfo.Applications.TOTAL)
        {
            this.mismoDocument = mismoDocument;
        }

        private void SetInitialValuesForSingleXtfUsage(string strShortApp, string customXtfDir, string strVersion)
        {
            SetInitialValuesForSingleXtfUsage(strShortApp, null, customXtfDir, strVersion);
        }

        /// <summary>
        /// One package for the application, named Xtf&lt;short app&gt;.zip (XtfDefault.zip for none),
        /// from the XTF section of the redundancy file. The package carries no version of its own,
        /// so strVersion selects nothing.
        /// </summary>
        private void SetInitialValuesForSingleXtfUsage(string strShortApp, string fallbackXtfDir, string customXtfDir, string strVersion)
        {
            SetInitialValuesForDualXtfUsage(strShortApp, "Xtf" + strShortApp + ".zip", fallbackXtfDir, customXtfDir, "XTF");
        }

        /// <summary>
        /// The package xtfFileName, downloaded into the settings folder's Xtf folder from the
        /// redundancy file's alaRedunXtfSection, falling back to fallbackXtfDir; single style sheets
        /// in customXtfDir take the place of the package's.
        /// </summary>
        private void SetInitialValuesForDualXtfUsage(string strShortApp, string xtfFileName, string fallbackXtfDir, string customXtfDir, string alaRedunXtfSection)
        {
            this.fileUpdate = new WebZipFileUpdate(xtfFileName, alaRedunXtfSection, Path.Combine(CommonSettings.SettingsRoot, "Xtf"),
                                                   fallbackXtfDir, customXtfDir, ProductInfo.GetAppFromName(strShortApp));
            this.fileUpdate.XmlResolver = new XmlResourceResolver(this.fileUpdate);
        }
    }
}
