namespace eldefen.Appraisal.Report.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://receipts.example/Mercury/SecureReceiptsAP/WTAccounts.asmx")]
        public string eldefen_Appraisal_Report_SureDocsAccounts_Accounts {
            get {
                return ((string)(this["eldefen_Appraisal_Report_SureDocsAccounts_Accounts"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://receipts.example/Mercury/SecureReceiptsAP/WTReports.asmx")]
        public string eldefen_Appraisal_Report_SureDocsWeb_Reports {
            get {
                return ((string)(this["eldefen_Appraisal_Report_SureDocsWeb_Reports"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://idc-service.example/net/idc/idc.asmx")]
        public string eldefen_Appraisal_Report_eldefen_gdt_IDCService {
            get {
                return ((string)(this["eldefen_Appraisal_Report_eldefen_gdt_IDCService"]));
            }
        }
    }
}
