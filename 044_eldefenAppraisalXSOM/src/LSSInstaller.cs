using System;
using System.IO;
using System.Xml;
using eldefen.Common.Library;

namespace eldefen.Common
{
    /// <summary>
    /// The LSS (Mercury plug-in) products installed on this machine. Each installation is kept in
    /// LSSInstallations.xml in the suite's settings folder:
    /// &lt;Installations&gt;&lt;Installation Product="MERCURY" BaseDirectory="..."/&gt;&lt;/Installations&gt;.
    /// </summary>
    public static class LSSInstaller
    {
        public const string MERCURY = "MERCURY";
        public const string UAD = "UAD";
        public const string InstallationsFileName = "LSSInstallations.xml";

        /// <summary>The folder of the LSS products' own files (licence files under a product's folder).</summary>
        public static string LSS_Base_Path
        {
            get { return Path.Combine(CommonSettings.SettingsRoot, "LSS"); }
        }

        /// <summary>The installation of the product, or null when it is not installed.</summary>
        public static LSSInstallation FindInstallation(string strProduct)
        {
            string strFile = Path.Combine(CommonSettings.SettingsRoot, InstallationsFileName);
            if (!File.Exists(strFile))
                return null;

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(strFile);
            foreach (XmlElement xNode in xDoc.SelectNodes("Installations/Installation"))
            {
                if (String.Equals(xNode.GetAttribute("Product"), strProduct, StringComparison.OrdinalIgnoreCase) &&
                    xNode.GetAttribute("BaseDirectory").Length > 0)
                    return new LSSInstallation(strProduct, xNode.GetAttribute("BaseDirectory"));
            }
            return null;
        }
    }

    /// <summary>One installed LSS product.</summary>
    public class LSSInstallation
    {
        public LSSInstallation(string strProduct, string strBaseDirectory)
        {
            Product = strProduct;
            BaseDirectory = strBaseDirectory;
        }

        public string Product { get; private set; }

        public string BaseDirectory { get; private set; }
    }

    /// <summary>Where the LSS products' classes are installed.</summary>
    public static class ClassFactory
    {
        /// <summary>The installation folder of the product, or null when it is not installed.</summary>
        public static string GetInstalledPath(string strProduct)
        {
            LSSInstallation installation = LSSInstaller.FindInstallation(strProduct);
            return installation == null ? null : installation.BaseDirectory;
        }
    }

    /// <summary>The main window of the appraisal program that the XSOM plug-ins belong to.</summary>
    public static class Collaboration
    {
        public static System.Windows.Forms.Form AppraisalMainForm { get; set; }
    }
}

namespace eldefen.Common.ErrorHandling
{
    public static class ErrorHandler
    {
        /// <summary>Writes the error to the suite's log, naming where it happened.</summary>
        public static void LogError(Exception ex, string strSource)
        {
            Logging.Logger.LogError(strSource, ex, Logging.eLogProducts.WINTOTAL);
        }
    }
}

namespace LSS.Mercury
{
    public static class Constants
    {
        /// <summary>The name of the seat licence file in a product's LSS folder.</summary>
        public const string DefaultWAFFileName = "Mercury.waf";
    }
}
