namespace eldefen.XSitesDesktop.Plugins.Chat.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://webqa.vendor.example/shopping/shoppingcart/addtocart.aspx?code=$ProductCo" +
            "de#&cn=$CustomerNumber#")]
        public string URL_License_Purchase {
            get {
                return ((string)(this["URL_License_Purchase"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.vendor.example/videos/MtgXSites/XSDCollab")]
        public string URL_License_Learn {
            get {
                return ((string)(this["URL_License_Learn"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://wbsvctest.vendor.example/passport/passportpublic.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_XSitesDesktop_Plugins_Chat_wsPassport_PassportPublic {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Plugins_Chat_wsPassport_PassportPublic"]));
            }
        }
    }
}
