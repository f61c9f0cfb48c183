namespace eldefen.MapWiz.Geocoding {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IDCServiceSoap", Namespace="http://eldefen.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(cProperty[]))]
    public class IDCService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback geocode_statusOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddressObjectVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback floodOperationCompleted;
        
        private System.Threading.SendOrPostCallback flood_taOperationCompleted;

        private System.Threading.SendOrPostCallback flood_riptideOperationCompleted;

        private System.Threading.SendOrPostCallback IDC_get_batchOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeoCodeBatchOperationCompleted;

        private System.Threading.SendOrPostCallback GeoCodeBatchWithSourceOperationCompleted;

        private System.Threading.SendOrPostCallback geocodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeFloodOperationCompleted;
        
        private System.Threading.SendOrPostCallback geocode_oldOperationCompleted;
        
        private System.Threading.SendOrPostCallback get_countyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeScrubOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeScrubExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeWithSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScrubOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFloodByLatLonExOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFloodByLatLonOperationCompleted;
        
        private System.Threading.SendOrPostCallback FloodLatLonOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public IDCService() {
        }
        
        /// <remarks/>
        public string Url {
            get {
                return null;
            }
            set {
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <remarks/>
        public event geocode_statusCompletedEventHandler geocode_statusCompleted;
        
        /// <remarks/>
        public event AddressObjectVersionCompletedEventHandler AddressObjectVersionCompleted;
        
        /// <remarks/>
        public event floodCompletedEventHandler floodCompleted;
        
        /// <remarks/>
        public event flood_taCompletedEventHandler flood_taCompleted;

        /// <remarks/>
        public event flood_riptideCompletedEventHandler flood_riptideCompleted;

        /// <remarks/>
        public event IDC_get_batchCompletedEventHandler IDC_get_batchCompleted;
        
        /// <remarks/>
        public event GeoCodeBatchCompletedEventHandler GeoCodeBatchCompleted;

        /// <remarks/>
        public event GeoCodeBatchWithSourceCompletedEventHandler GeoCodeBatchWithSourceCompleted;

        /// <remarks/>
        public event geocodeCompletedEventHandler geocodeCompleted;
        
        /// <remarks/>
        public event GeocodeFloodCompletedEventHandler GeocodeFloodCompleted;
        
        /// <remarks/>
        public event geocode_oldCompletedEventHandler geocode_oldCompleted;
        
        /// <remarks/>
        public event get_countyCompletedEventHandler get_countyCompleted;
        
        /// <remarks/>
        public event GeocodeScrubCompletedEventHandler GeocodeScrubCompleted;
        
        /// <remarks/>
        public event GeocodeScrubExCompletedEventHandler GeocodeScrubExCompleted;
        
        /// <remarks/>
        public event GeocodeWithSourceCompletedEventHandler GeocodeWithSourceCompleted;
        
        /// <remarks/>
        public event ScrubCompletedEventHandler ScrubCompleted;
        
        /// <remarks/>
        public event GetFloodByLatLonExCompletedEventHandler GetFloodByLatLonExCompleted;
        
        /// <remarks/>
        public event GetFloodByLatLonCompletedEventHandler GetFloodByLatLonCompleted;
        
        /// <remarks/>
        public event FloodLatLonCompletedEventHandler FloodLatLonCompleted;

        #region geocode_status

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/geocode_status", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GeoCodeStatus geocode_status() {
            return null;
        }
        
        /// <remarks/>
        public void geocode_statusAsync() {
        }

        /// <remarks/>
        public void geocode_statusAsync(object userState) {
        }

        private void Ongeocode_statusOperationCompleted(object arg) {
        }

        #endregion

        #region AddressObjectVersion


        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/AddressObjectVersion", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddressObjectVersion() {
            return null;
        }
        
        /// <remarks/>
        public void AddressObjectVersionAsync() {
        }
        
        /// <remarks/>
        public void AddressObjectVersionAsync(object userState) {
        }

        private void OnAddressObjectVersionOperationCompleted(object arg) {
        }
        
       #endregion

        #region flood

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood(string customer_number, string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void floodAsync(string customer_number, string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void floodAsync(string customer_number, string address, string city, string state, string zip, object userState) {
        }

        private void OnfloodOperationCompleted(object arg) {
        }

        #endregion
        #region flood_ta

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood_ta", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood_ta(string customer_number, string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void flood_taAsync(string customer_number, string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void flood_taAsync(string customer_number, string address, string city, string state, string zip, object userState) {
        }

        private void Onflood_taOperationCompleted(object arg) {
        }
        #endregion

        #region flood_riptide

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood_riptide", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood_riptide(string customer_number, string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void flood_riptideAsync(string customer_number, string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void flood_riptideAsync(string customer_number, string address, string city, string state, string zip, object userState) {
        }

        private void Onflood_riptideOperationCompleted(object arg) {
        }

        #endregion

        #region IDC_get_batch

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/IDC_get_batch", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IDC_get_batch(string customer_number, string batch_string) {
            return null;
        }
        
        /// <remarks/>
        public void IDC_get_batchAsync(string customer_number, string batch_string) {
        }
        
        /// <remarks/>
        public void IDC_get_batchAsync(string customer_number, string batch_string, object userState) {
        }

        private void OnIDC_get_batchOperationCompleted(object arg) {
        }
        #endregion

        #region GeoCodeBatch

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeoCodeBatch", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo[] GeoCodeBatch(string customer_number, cProperty[] aProps) {
            return null;
        }
        
        /// <remarks/>
        public void GeoCodeBatchAsync(string customer_number, cProperty[] aProps) {
        }
        
        /// <remarks/>
        public void GeoCodeBatchAsync(string customer_number, cProperty[] aProps, object userState) {
        }

        private void OnGeoCodeBatchOperationCompleted(object arg) {
        }
        #endregion

        #region GeoCodeBatchWithSource
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeoCodeBatchWithSource", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo[] GeoCodeBatchWithSource(string customer_number, cProperty[] aProps, int Source) {
            return null;
        }

        /// <remarks/>
        public void GeoCodeBatchWithSourceAsync(string customer_number, cProperty[] aProps, int Source) {
        }
        
        /// <remarks/>
        public void GeoCodeBatchWithSourceAsync(string customer_number, cProperty[] aProps, int Source, object userState) {
        }

        private void OnGeoCodeBatchWithSourceOperationCompleted(object arg) {
        }

        #endregion

        #region geocode
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/geocode", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string geocode(string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void geocodeAsync(string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void geocodeAsync(string address, string city, string state, string zip, object userState) {
        }

        private void OngeocodeOperationCompleted(object arg) {
        }

        #endregion
        #region GeocodeFlood

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeFlood", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeFlood(string CustomerNumber, string address, string city, string state, string zip, int Source) {
            return null;
        }
        
        /// <remarks/>
        public void GeocodeFloodAsync(string CustomerNumber, string address, string city, string state, string zip, int Source) {
        }
        
        /// <remarks/>
        public void GeocodeFloodAsync(string CustomerNumber, string address, string city, string state, string zip, int Source, object userState) {
        }

        private void OnGeocodeFloodOperationCompleted(object arg) {
        }

        #endregion

        #region geocode_old

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/geocode_old", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string geocode_old(string customer_number, string address, string city, string state, string zip, bool fallback, int source) {
            return null;
        }
        
        /// <remarks/>
        public void geocode_oldAsync(string customer_number, string address, string city, string state, string zip, bool fallback, int source) {
        }
        
        /// <remarks/>
        public void geocode_oldAsync(string customer_number, string address, string city, string state, string zip, bool fallback, int source, object userState) {
        }

        private void Ongeocode_oldOperationCompleted(object arg) {
        }
        #endregion

        #region get_county

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/get_county", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cGetCounty get_county(string Zip) {
            return null;
        }
        
        /// <remarks/>
        public void get_countyAsync(string Zip) {
        }
        
        /// <remarks/>
        public void get_countyAsync(string Zip, object userState) {
        }

        private void Onget_countyOperationCompleted(object arg) {
        }
        #endregion
       
        #region GeocodeScrub

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeScrub", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeScrub(string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void GeocodeScrubAsync(string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void GeocodeScrubAsync(string address, string city, string state, string zip, object userState) {
        }

        private void OnGeocodeScrubOperationCompleted(object arg) {
        }
        #endregion

        #region GeocodeScrubEx

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeScrubEx", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeScrubEx(string CustomerNumber, string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void GeocodeScrubExAsync(string CustomerNumber, string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void GeocodeScrubExAsync(string CustomerNumber, string address, string city, string state, string zip, object userState) {
        }

        private void OnGeocodeScrubExOperationCompleted(object arg) {
        }
        #endregion

        #region GeocodeWithSource

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeWithSource", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeWithSource(string CustomerNumber, string address, string city, string state, string zip, int source) {
            return null;
        }
        
        /// <remarks/>
        public void GeocodeWithSourceAsync(string CustomerNumber, string address, string city, string state, string zip, int source) {
        }
        
        /// <remarks/>
        public void GeocodeWithSourceAsync(string CustomerNumber, string address, string city, string state, string zip, int source, object userState) {
        }

        private void OnGeocodeWithSourceOperationCompleted(object arg) {
        }
        #endregion

        #region Scrub

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/Scrub", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo Scrub(string CustomerNumber, string address, string city, string state, string zip) {
            return null;
        }
        
        /// <remarks/>
        public void ScrubAsync(string CustomerNumber, string address, string city, string state, string zip) {
        }
        
        /// <remarks/>
        public void ScrubAsync(string CustomerNumber, string address, string city, string state, string zip, object userState) {
        }

        private void OnScrubOperationCompleted(object arg) {
        }
        #endregion

        #region GetFloodByLatLonEx

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GetFloodByLatLonEx", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FloodInfoEx GetFloodByLatLonEx(string CustomerNumber, double Latitude, double Longitude, int Source) {
            return null;
        }
        
        /// <remarks/>
        public void GetFloodByLatLonExAsync(string CustomerNumber, double Latitude, double Longitude, int Source) {
        }
        
        /// <remarks/>
        public void GetFloodByLatLonExAsync(string CustomerNumber, double Latitude, double Longitude, int Source, object userState) {
        }

        private void OnGetFloodByLatLonExOperationCompleted(object arg) {
        }
        #endregion

        #region GetFloodByLatLon

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GetFloodByLatLon", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FloodInfo GetFloodByLatLon(string CustomerNumber, double Latitude, double Longitude, int Source) {
            return null;
        }
        
        /// <remarks/>
        public void GetFloodByLatLonAsync(string CustomerNumber, double Latitude, double Longitude, int Source) {
        }
        
        /// <remarks/>
        public void GetFloodByLatLonAsync(string CustomerNumber, double Latitude, double Longitude, int Source, object userState) {
        }

        private void OnGetFloodByLatLonOperationCompleted(object arg) {
        }
        #endregion

        #region FloodLatLon

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/FloodLatLon", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo FloodLatLon(string CustomerNumber, double Latitude, double Longitude) {
            return null;
        }
        
        /// <remarks/>
        public void FloodLatLonAsync(string CustomerNumber, double Latitude, double Longitude) {
        }
        
        /// <remarks/>
        public void FloodLatLonAsync(string CustomerNumber, double Latitude, double Longitude, object userState) {
        }

        private void OnFloodLatLonOperationCompleted(object arg) {
        }
        #endregion


        /// <remarks/>
        public new void CancelAsync(object userState) {
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            return false;
        }
    }
}
