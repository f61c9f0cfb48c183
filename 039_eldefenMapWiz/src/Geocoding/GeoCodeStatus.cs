namespace eldefen.MapWiz.Geocoding
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    public class GeoCodeStatus {
        
        private int serverIDField;
        
        private long max_GeoCodersField;
        
        private long max_GeoCode_InUseTimeField;
        
        private int max_Geocode_FailField;
        
        private GeoCoderStatus[] geocodersField;
        
        private string versionField;
        
        public int ServerID {
            get {
                return this.serverIDField;
            }
            set {
                this.serverIDField = value;
            }
        }
        
        public long Max_GeoCoders {
            get {
                return this.max_GeoCodersField;
            }
            set {
                this.max_GeoCodersField = value;
            }
        }
        
        public long Max_GeoCode_InUseTime {
            get {
                return this.max_GeoCode_InUseTimeField;
            }
            set {
                this.max_GeoCode_InUseTimeField = value;
            }
        }
        
        public int Max_Geocode_Fail {
            get {
                return this.max_Geocode_FailField;
            }
            set {
                this.max_Geocode_FailField = value;
            }
        }
        
        public GeoCoderStatus[] Geocoders {
            get {
                return this.geocodersField;
            }
            set {
                this.geocodersField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
