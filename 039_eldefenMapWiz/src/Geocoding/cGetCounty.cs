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
    public class cGetCounty {
        
        private string countyField;
        
        private string stateField;
        
        private string cityField;
        
        private string stateCountyFIPSField;
        
        private double latitudeField;
        
        private double longitudeField;
        
        private int timeZoneCodeField;
        
        public string County {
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
        
        public string City {
            get {
                    return null;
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
        
        public int TimeZoneCode {
            get {
                return 0;
            }
            set {
            }
        }
    }
}
