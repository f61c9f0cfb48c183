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
    public class GeoCoderStatus {
        
        private long indexField;
        
        private string keyField;
        
        private long geoCodeCountField;
        
        private bool inUseField;
        
        private int inUseTimeField;
        
        private int failCountField;
        
        private string startTimeField;

        public long Index {
            get {
                return 0L;
            }
            set {
            }
        }
        
        public string Key {
            get {
                    return null;
                }
            set {
            }
        }
        
        public long GeoCodeCount {
            get {
                return 0L;
            }
            set {
            }
        }
        
        public bool InUse {
            get {
                return false;
            }
            set {
            }
        }
        
        public int InUseTime {
            get {
                return 0;
            }
            set {
            }
        }
        
        public int FailCount {
            get {
                return 0;
            }
            set {
            }
        }
        
        public string StartTime {
            get {
                    return null;
                }
            set {
            }
        }
    }
}
