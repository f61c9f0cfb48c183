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
    public class FloodInfoEx {
        
        private string stateCountyFIPSField;
        
        private string floodZoneField;
        
        private string sourceField;
        
        private string floodPanelField;
        
        private string floodPanelDateField;
        
        private string mSAField;
        
        private string blockGroupField;
        
        private string fEMASpecialFloodHazardAreaField;
        
        private string censusField;
        
        public string StateCountyFIPS {
            get {
                return this.stateCountyFIPSField;
            }
            set {
                this.stateCountyFIPSField = value;
            }
        }
        
        public string FloodZone {
            get {
                return this.floodZoneField;
            }
            set {
                this.floodZoneField = value;
            }
        }
        
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public string FloodPanel {
            get {
                return this.floodPanelField;
            }
            set {
                this.floodPanelField = value;
            }
        }
        
        public string FloodPanelDate {
            get {
                return this.floodPanelDateField;
            }
            set {
                this.floodPanelDateField = value;
            }
        }
        
        public string MSA {
            get {
                return this.mSAField;
            }
            set {
                this.mSAField = value;
            }
        }
        
        public string BlockGroup {
            get {
                return this.blockGroupField;
            }
            set {
                this.blockGroupField = value;
            }
        }
        
        public string FEMASpecialFloodHazardArea {
            get {
                return this.fEMASpecialFloodHazardAreaField;
            }
            set {
                this.fEMASpecialFloodHazardAreaField = value;
            }
        }
        
        public string Census {
            get {
                return this.censusField;
            }
            set {
                this.censusField = value;
            }
        }
    }
}
