namespace eldefen.XSitesDesktop.Plugins.Appraiser.Properties {
    
    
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
        [global::System.Configuration.DefaultSettingValueAttribute("/apps/eldefenlogin/login.aspx?GUID=[guid]&RURL=/BusinessMgt/BusinessMgt.aspx?Load=Orders")]
        public string OpenOrders {
            get {
                return ((string)(this["OpenOrders"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/apps/eldefenlogin/login.aspx?GUID=[guid]&RURL=/BusinessMgt/BusinessMgt.aspx?Load=Orders&Show=7")]
        public string NewOrders {
            get {
                return ((string)(this["NewOrders"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/apps/eldefenlogin/login.aspx?GUID=[guid]&RURL=/BusinessMgt/BusinessMgt.aspx?Load=Orders&Show=11")]
        public string DueToday {
            get {
                return ((string)(this["DueToday"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/apps/eldefenlogin/login.aspx?GUID=[guid]&RURL=/BusinessMgt/BusinessMgt.aspx?Load=Orders" +
            "&Show=21")]
        public string PastDue {
            get {
                return ((string)(this["PastDue"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://{0}.portal.example")]
        public string PortalUrl {
            get {
                return ((string)(this["PortalUrl"]));
            }
        }
    }
}
