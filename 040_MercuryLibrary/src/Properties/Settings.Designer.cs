namespace Mercury.Library.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://svcbeta.example/LegacyReviewScriptSvc/LegacyReviewScripts.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_LegacyReviewScriptSvc_LegacyReviewScripts {
            get {
                return ((string)(this["eldefen_Mercury_Library_LegacyReviewScriptSvc_LegacyReviewScripts"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://websvcbeta.example/MercuryNetwork/Application.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_MercuryNetworkApplicationSvc_Application {
            get {
                return ((string)(this["eldefen_Mercury_Library_MercuryNetworkApplicationSvc_Application"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://svcbeta.example/MercuryNetwork/Plugins.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_MercuryNetworkPluginSvc_Plugins {
            get {
                return ((string)(this["eldefen_Mercury_Library_MercuryNetworkPluginSvc_Plugins"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://svcqa.example/mercurydesktop/mercury.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_MercuryDesktopSvc_Mercury {
            get {
                return ((string)(this["eldefen_Mercury_Library_MercuryDesktopSvc_Mercury"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://svcqa.example/mercurydesktop/deliveryplugins.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_DeliveryPluginSvc_DeliveryPlugins {
            get {
                return ((string)(this["eldefen_Mercury_Library_DeliveryPluginSvc_DeliveryPlugins"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://websvc.example/eLogSVC/Logging.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string eldefen_Mercury_Library_eLogSvc_Logging {
            get {
                return ((string)(this["eldefen_Mercury_Library_eLogSvc_Logging"]));
            }
        }
    }
}
