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
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public long GeoCodeCount {
            get {
                return this.geoCodeCountField;
            }
            set {
                this.geoCodeCountField = value;
            }
        }
        
        public bool InUse {
            get {
                return this.inUseField;
            }
            set {
                this.inUseField = value;
            }
        }
        
        public int InUseTime {
            get {
                return this.inUseTimeField;
            }
            set {
                this.inUseTimeField = value;
            }
        }
        
        public int FailCount {
            get {
                return this.failCountField;
            }
            set {
                this.failCountField = value;
            }
        }
        
        public string StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
    }
}
