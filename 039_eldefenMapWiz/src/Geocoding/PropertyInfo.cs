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
    public partial class PropertyInfo {
        
        private double latitudeField;
        
        private double longitudeField;
        
        private int matchTypeField;
        
        private string stateCountyFIPSField;

        private int logIDField;
        
        private string addressField;
        
        private string cityField;
        
        private string stateField;
        
        private string zipField;
        
        private string countyField;
        
        private string censusField;
        
        private string floodZoneField;
        
        private string sourceField;
        
        private string floodPanelField;
        
        private string floodPanelDateField;
        
        private string mSAField;
        
        private string blockGroupField;

        public double Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        public double Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        public int MatchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        public string StateCountyFIPS {
            get {
                return this.stateCountyFIPSField;
            }
            set {
                this.stateCountyFIPSField = value;
            }
        }
        
        public int LogID {
            get {
                return this.logIDField;
            }
            set {
                this.logIDField = value;
            }
        }
        
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string Zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        public string County {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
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
    }
}
