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
                return 0;
            }
            set {
            }
        }
        
        public long Max_GeoCoders {
            get {
                return 0L;
            }
            set {
            }
        }
        
        public long Max_GeoCode_InUseTime {
            get {
                return 0L;
            }
            set {
            }
        }
        
        public int Max_Geocode_Fail {
            get {
                return 0;
            }
            set {
            }
        }
        
        public GeoCoderStatus[] Geocoders {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string Version {
            get {
                    return null;
                }
            set {
            }
        }
    }
}
