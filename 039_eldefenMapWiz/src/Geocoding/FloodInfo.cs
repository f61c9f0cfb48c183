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
    public class FloodInfo {
        
        private string stateCountyFIPSField;
        
        private string floodZoneField;
        
        private string sourceField;
        
        private string floodPanelField;
        
        private string floodPanelDateField;
        
        private string mSAField;
        
        private string blockGroupField;
        
        private string fEMASpecialFloodHazardAreaField;

        public string StateCountyFIPS {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string FloodZone {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string Source {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string FloodPanel {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string FloodPanelDate {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string MSA {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string BlockGroup {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string FEMASpecialFloodHazardArea {
            get {
                    return null;
                }
            set {
            }
        }
    }
}
