using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// The product registration on this machine: customer number and product name, kept in the
    /// [Registration] section of eldefen.ini in the common settings folder.
    /// </summary>
    public class Registration
    {
        public const string INI_SECTION = "Registration";
        public Registration(bool bLoad, bool bReadOnly)
        {
            if (bLoad)
            {
                CustomerNumber = INIFile.GetEntry(INI_SECTION, "CustomerNumber", null, IniPath);
                ProductName = INIFile.GetEntry(INI_SECTION, "ProductName", null, IniPath);
            }
        }

        public static string IniPath
        {
            get { return Path.Combine(CommonSettings.SettingsRoot, "eldefen.ini"); }
        }

        public string CustomerNumber { get; set; }

        public string ProductName { get; set; }

        /// <summary>The registered product name (the same for single and multi-user installs).</summary>
        public string get_ProductName(bool bMultiUser)
        {
            return ProductName;
        }
    }
}
