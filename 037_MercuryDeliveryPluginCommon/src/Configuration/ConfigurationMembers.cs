using System;
using System.IO;
using System.Reflection;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    public partial class MismoXtfKey
    {
        public string Section { get; set; }
        public string Value { get; set; }
    }

    public partial class MismoForm
    {
        public string Code { get; set; }
        public string EFolderNumber { get; set; }
        public string EFolderName { get; set; }
        public string EFolderDescription { get; set; }
        public string EFolderFilename { get; set; }
    }

    public partial class PageButton
    {
        /// <summary>A button setting that changes nothing.</summary>
        public static readonly PageButton Noop = new PageButton();
    }

    public partial class PluginConfiguration
    {
        private static string s_strDeliveryProcessPath;

        /// <summary>
        /// The delivery program's executable; AvailablePlugins.xml lies in its folder. Defaults to the
        /// program that runs.
        /// </summary>
        public static string DeliveryProcessPath
        {
            get { return s_strDeliveryProcessPath ?? (Assembly.GetEntryAssembly() ?? typeof(PluginConfiguration).Assembly).Location; }
            set { s_strDeliveryProcessPath = value; }
        }

        /// <summary>The plug-in's own logo (its LogoPath), if it names one.</summary>
        public string CustomLogo
        {
            get { return LogoPath; }
        }
    }

    /// <summary>
    /// Whether the Mercury user is signed in; the program sets it after signing in. Until then
    /// the available plug-ins are not written out.
    /// </summary>
    public class AuthenticationManager
    {
        private static readonly AuthenticationManager s_instance = new AuthenticationManager();

        public static AuthenticationManager Instance { get { return s_instance; } }

        public bool IsValid { get; set; }
    }
}
