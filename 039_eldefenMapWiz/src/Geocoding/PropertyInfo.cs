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
    public class PropertyInfo {
        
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
                return 0D;
            }
            set {
            }
        }
        
        public double Longitude {
            get {
                return 0D;
            }
            set {
            }
        }
        
        public int MatchType {
            get {
                return 0;
            }
            set {
            }
        }
        
        public string StateCountyFIPS {
            get {
                    return null;
                }
            set {
            }
        }
        
        public int LogID {
            get {
                return 0;
            }
            set {
            }
        }
        
        public string Address {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string City {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string State {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string Zip {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string County {
            get {
                    return null;
                }
            set {
            }
        }
        
        public string Census {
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
    }
}
