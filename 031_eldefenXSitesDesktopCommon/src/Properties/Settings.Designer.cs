namespace eldefen.XSitesDesktop.Common.Properties {
    
    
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
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://wbsvctest.example/Guidkey/guidkey.asmx")]
        public string eldefen_XSitesDesktop_Common_wsGUIDKey_GUIDKey {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_wsGUIDKey_GUIDKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300000")]
        public int Testing_Timeout {
            get {
                return ((int)(this["Testing_Timeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xsd.qaservice.example")]
        public string Default_WebService_URL {
            get {
                return ((string)(this["Default_WebService_URL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/Account.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDAccount_Account {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDAccount_Account"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/Application.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDApplication_Application {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDApplication_Application"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/Chat.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDChat_Chat {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDChat_Chat"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/Dashboard.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDDashboard_Dashboard {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDDashboard_Dashboard"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/LoanApp.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDLoanApp_LoanApp {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDLoanApp_LoanApp"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/XSitesDesktopSVC/PIP.asmx")]
        public string eldefen_XSitesDesktop_Common_WebServices_wsXSDPIP_PIP {
            get {
                return ((string)(this["eldefen_XSitesDesktop_Common_WebServices_wsXSDPIP_PIP"]));
            }
        }
    }
}
