// The request type of the IDCService batch calls (GeoCodeBatch, GeoCodeBatchWithSource): one address to
// geocode, with the market key and listing id the batch callers set.
namespace eldefen.MapWiz.Geocoding
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    public class cProperty {

        private string addressField;

        private string cityField;

        private string stateField;

        private string zipField;

        private string marketKeyField;

        private string listServicePropertyIDField;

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

        public string MarketKey {
            get {
                return this.marketKeyField;
            }
            set {
                this.marketKeyField = value;
            }
        }

        public string ListServicePropertyID {
            get {
                return this.listServicePropertyIDField;
            }
            set {
                this.listServicePropertyIDField = value;
            }
        }
    }
}
