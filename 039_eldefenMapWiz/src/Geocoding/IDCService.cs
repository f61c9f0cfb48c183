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
            this.Url = global::eldefen.MapWiz.Properties.Settings.Default.eldefen_MapWiz_Geocoding_IDCService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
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
            object[] results = this.Invoke("geocode_status", new object[] {
                        });
            return ((GeoCodeStatus)(results[0]));
        }
        
        /// <remarks/>
        public void geocode_statusAsync() {
            this.geocode_statusAsync(null);
        }

        /// <remarks/>
        public void geocode_statusAsync(object userState) {
            if ((this.geocode_statusOperationCompleted == null)) {
                this.geocode_statusOperationCompleted = new System.Threading.SendOrPostCallback(this.Ongeocode_statusOperationCompleted);
            }
            this.InvokeAsync("geocode_status", new object[] {
                        }, this.geocode_statusOperationCompleted, userState);
        }

        private void Ongeocode_statusOperationCompleted(object arg) {
            if ((this.geocode_statusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.geocode_statusCompleted(this, new geocode_statusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion

        #region AddressObjectVersion


        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/AddressObjectVersion", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddressObjectVersion() {
            object[] results = this.Invoke("AddressObjectVersion", new object[] {
                        });
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddressObjectVersionAsync() {
            this.AddressObjectVersionAsync(null);
        }
        
        /// <remarks/>
        public void AddressObjectVersionAsync(object userState) {
            if ((this.AddressObjectVersionOperationCompleted == null)) {
                this.AddressObjectVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddressObjectVersionOperationCompleted);
            }
            this.InvokeAsync("AddressObjectVersion", new object[] {
                        }, this.AddressObjectVersionOperationCompleted, userState);
        }

        private void OnAddressObjectVersionOperationCompleted(object arg) {
            if ((this.AddressObjectVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddressObjectVersionCompleted(this, new AddressObjectVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
       #endregion

        #region flood

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood(string customer_number, string address, string city, string state, string zip) {
            object[] results = this.Invoke("flood", new object[] {
                        customer_number, address, city, state, zip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void floodAsync(string customer_number, string address, string city, string state, string zip) {
            this.floodAsync(customer_number, address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void floodAsync(string customer_number, string address, string city, string state, string zip, object userState) {
            if ((this.floodOperationCompleted == null)) {
                this.floodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfloodOperationCompleted);
            }
            this.InvokeAsync("flood", new object[] {
                        customer_number, address, city, state, zip}, this.floodOperationCompleted, userState);
        }

        private void OnfloodOperationCompleted(object arg) {
            if ((this.floodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.floodCompleted(this, new floodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion
        #region flood_ta

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood_ta", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood_ta(string customer_number, string address, string city, string state, string zip) {
            object[] results = this.Invoke("flood_ta", new object[] {
                        customer_number, address, city, state, zip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void flood_taAsync(string customer_number, string address, string city, string state, string zip) {
            this.flood_taAsync(customer_number, address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void flood_taAsync(string customer_number, string address, string city, string state, string zip, object userState) {
            if ((this.flood_taOperationCompleted == null)) {
                this.flood_taOperationCompleted = new System.Threading.SendOrPostCallback(this.Onflood_taOperationCompleted);
            }
            this.InvokeAsync("flood_ta", new object[] {
                        customer_number, address, city, state, zip}, this.flood_taOperationCompleted, userState);
        }

        private void Onflood_taOperationCompleted(object arg) {
            if ((this.flood_taCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.flood_taCompleted(this, new flood_taCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region flood_riptide

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/flood_riptide", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string flood_riptide(string customer_number, string address, string city, string state, string zip) {
            object[] results = this.Invoke("flood_riptide", new object[] {
                        customer_number, address, city, state, zip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void flood_riptideAsync(string customer_number, string address, string city, string state, string zip) {
            this.flood_riptideAsync(customer_number, address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void flood_riptideAsync(string customer_number, string address, string city, string state, string zip, object userState) {
            if ((this.flood_riptideOperationCompleted == null)) {
                this.flood_riptideOperationCompleted = new System.Threading.SendOrPostCallback(this.Onflood_riptideOperationCompleted);
            }
            this.InvokeAsync("flood_riptide", new object[] {
                        customer_number, address, city, state, zip}, this.flood_riptideOperationCompleted, userState);
        }

        private void Onflood_riptideOperationCompleted(object arg) {
            if ((this.flood_riptideCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.flood_riptideCompleted(this, new flood_riptideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion

        #region IDC_get_batch

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/IDC_get_batch", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string IDC_get_batch(string customer_number, string batch_string) {
            object[] results = this.Invoke("IDC_get_batch", new object[] {
                        customer_number, batch_string});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void IDC_get_batchAsync(string customer_number, string batch_string) {
            this.IDC_get_batchAsync(customer_number, batch_string, null);
        }
        
        /// <remarks/>
        public void IDC_get_batchAsync(string customer_number, string batch_string, object userState) {
            if ((this.IDC_get_batchOperationCompleted == null)) {
                this.IDC_get_batchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIDC_get_batchOperationCompleted);
            }
            this.InvokeAsync("IDC_get_batch", new object[] {
                        customer_number, batch_string}, this.IDC_get_batchOperationCompleted, userState);
        }

        private void OnIDC_get_batchOperationCompleted(object arg) {
            if ((this.IDC_get_batchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IDC_get_batchCompleted(this, new IDC_get_batchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GeoCodeBatch

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeoCodeBatch", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo[] GeoCodeBatch(string customer_number, cProperty[] aProps) {
            object[] results = this.Invoke("GeoCodeBatch", new object[] {
                        customer_number, aProps});
            return ((PropertyInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GeoCodeBatchAsync(string customer_number, cProperty[] aProps) {
            this.GeoCodeBatchAsync(customer_number, aProps, null);
        }
        
        /// <remarks/>
        public void GeoCodeBatchAsync(string customer_number, cProperty[] aProps, object userState) {
            if ((this.GeoCodeBatchOperationCompleted == null)) {
                this.GeoCodeBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeoCodeBatchOperationCompleted);
            }
            this.InvokeAsync("GeoCodeBatch", new object[] {
                        customer_number, aProps}, this.GeoCodeBatchOperationCompleted, userState);
        }

        private void OnGeoCodeBatchOperationCompleted(object arg) {
            if ((this.GeoCodeBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeoCodeBatchCompleted(this, new GeoCodeBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GeoCodeBatchWithSource
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeoCodeBatchWithSource", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo[] GeoCodeBatchWithSource(string customer_number, cProperty[] aProps, int Source) {
            object[] results = this.Invoke("GeoCodeBatchWithSource", new object[] {
                        customer_number, aProps, Source});
            return ((PropertyInfo[])(results[0]));
        }

        /// <remarks/>
        public void GeoCodeBatchWithSourceAsync(string customer_number, cProperty[] aProps, int Source) {
            this.GeoCodeBatchWithSourceAsync(customer_number, aProps, Source, null);
        }
        
        /// <remarks/>
        public void GeoCodeBatchWithSourceAsync(string customer_number, cProperty[] aProps, int Source, object userState) {
            if ((this.GeoCodeBatchWithSourceOperationCompleted == null)) {
                this.GeoCodeBatchWithSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeoCodeBatchWithSourceOperationCompleted);
            }
            this.InvokeAsync("GeoCodeBatchWithSource", new object[] {
                        customer_number, aProps, Source}, this.GeoCodeBatchWithSourceOperationCompleted, userState);
        }

        private void OnGeoCodeBatchWithSourceOperationCompleted(object arg) {
            if ((this.GeoCodeBatchWithSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeoCodeBatchWithSourceCompleted(this, new GeoCodeBatchWithSourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion

        #region geocode
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/geocode", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string geocode(string address, string city, string state, string zip) {
            object[] results = this.Invoke("geocode", new object[] {
                        address, city, state, zip});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void geocodeAsync(string address, string city, string state, string zip) {
            this.geocodeAsync(address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void geocodeAsync(string address, string city, string state, string zip, object userState) {
            if ((this.geocodeOperationCompleted == null)) {
                this.geocodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngeocodeOperationCompleted);
            }
            this.InvokeAsync("geocode", new object[] {
                        address, city, state, zip}, this.geocodeOperationCompleted, userState);
        }

        private void OngeocodeOperationCompleted(object arg) {
            if ((this.geocodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.geocodeCompleted(this, new geocodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion
        #region GeocodeFlood

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeFlood", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeFlood(string CustomerNumber, string address, string city, string state, string zip, int Source) {
            object[] results = this.Invoke("GeocodeFlood", new object[] {
                        CustomerNumber, address, city, state, zip, Source});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeFloodAsync(string CustomerNumber, string address, string city, string state, string zip, int Source) {
            this.GeocodeFloodAsync(CustomerNumber, address, city, state, zip, Source, null);
        }
        
        /// <remarks/>
        public void GeocodeFloodAsync(string CustomerNumber, string address, string city, string state, string zip, int Source, object userState) {
            if ((this.GeocodeFloodOperationCompleted == null)) {
                this.GeocodeFloodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeFloodOperationCompleted);
            }
            this.InvokeAsync("GeocodeFlood", new object[] {
                        CustomerNumber, address, city, state, zip, Source}, this.GeocodeFloodOperationCompleted, userState);
        }

        private void OnGeocodeFloodOperationCompleted(object arg) {
            if ((this.GeocodeFloodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeFloodCompleted(this, new GeocodeFloodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        #endregion

        #region geocode_old

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/geocode_old", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string geocode_old(string customer_number, string address, string city, string state, string zip, bool fallback, int source) {
            object[] results = this.Invoke("geocode_old", new object[] {
                        customer_number, address, city, state, zip, fallback, source});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void geocode_oldAsync(string customer_number, string address, string city, string state, string zip, bool fallback, int source) {
            this.geocode_oldAsync(customer_number, address, city, state, zip, fallback, source, null);
        }
        
        /// <remarks/>
        public void geocode_oldAsync(string customer_number, string address, string city, string state, string zip, bool fallback, int source, object userState) {
            if ((this.geocode_oldOperationCompleted == null)) {
                this.geocode_oldOperationCompleted = new System.Threading.SendOrPostCallback(this.Ongeocode_oldOperationCompleted);
            }
            this.InvokeAsync("geocode_old", new object[] {
                        customer_number, address, city, state, zip, fallback, source}, this.geocode_oldOperationCompleted, userState);
        }

        private void Ongeocode_oldOperationCompleted(object arg) {
            if ((this.geocode_oldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.geocode_oldCompleted(this, new geocode_oldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region get_county

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/get_county", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public cGetCounty get_county(string Zip) {
            object[] results = this.Invoke("get_county", new object[] {
                        Zip});
            return ((cGetCounty)(results[0]));
        }
        
        /// <remarks/>
        public void get_countyAsync(string Zip) {
            this.get_countyAsync(Zip, null);
        }
        
        /// <remarks/>
        public void get_countyAsync(string Zip, object userState) {
            if ((this.get_countyOperationCompleted == null)) {
                this.get_countyOperationCompleted = new System.Threading.SendOrPostCallback(this.Onget_countyOperationCompleted);
            }
            this.InvokeAsync("get_county", new object[] {
                        Zip}, this.get_countyOperationCompleted, userState);
        }

        private void Onget_countyOperationCompleted(object arg) {
            if ((this.get_countyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.get_countyCompleted(this, new get_countyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion
       
        #region GeocodeScrub

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeScrub", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeScrub(string address, string city, string state, string zip) {
            object[] results = this.Invoke("GeocodeScrub", new object[] {
                        address, city, state, zip});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeScrubAsync(string address, string city, string state, string zip) {
            this.GeocodeScrubAsync(address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void GeocodeScrubAsync(string address, string city, string state, string zip, object userState) {
            if ((this.GeocodeScrubOperationCompleted == null)) {
                this.GeocodeScrubOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeScrubOperationCompleted);
            }
            this.InvokeAsync("GeocodeScrub", new object[] {
                        address, city, state, zip}, this.GeocodeScrubOperationCompleted, userState);
        }

        private void OnGeocodeScrubOperationCompleted(object arg) {
            if ((this.GeocodeScrubCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeScrubCompleted(this, new GeocodeScrubCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GeocodeScrubEx

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeScrubEx", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeScrubEx(string CustomerNumber, string address, string city, string state, string zip) {
            object[] results = this.Invoke("GeocodeScrubEx", new object[] {
                        CustomerNumber, address, city, state, zip});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeScrubExAsync(string CustomerNumber, string address, string city, string state, string zip) {
            this.GeocodeScrubExAsync(CustomerNumber, address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void GeocodeScrubExAsync(string CustomerNumber, string address, string city, string state, string zip, object userState) {
            if ((this.GeocodeScrubExOperationCompleted == null)) {
                this.GeocodeScrubExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeScrubExOperationCompleted);
            }
            this.InvokeAsync("GeocodeScrubEx", new object[] {
                        CustomerNumber, address, city, state, zip}, this.GeocodeScrubExOperationCompleted, userState);
        }

        private void OnGeocodeScrubExOperationCompleted(object arg) {
            if ((this.GeocodeScrubExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeScrubExCompleted(this, new GeocodeScrubExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GeocodeWithSource

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GeocodeWithSource", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo GeocodeWithSource(string CustomerNumber, string address, string city, string state, string zip, int source) {
            object[] results = this.Invoke("GeocodeWithSource", new object[] {
                        CustomerNumber, address, city, state, zip, source});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeWithSourceAsync(string CustomerNumber, string address, string city, string state, string zip, int source) {
            this.GeocodeWithSourceAsync(CustomerNumber, address, city, state, zip, source, null);
        }
        
        /// <remarks/>
        public void GeocodeWithSourceAsync(string CustomerNumber, string address, string city, string state, string zip, int source, object userState) {
            if ((this.GeocodeWithSourceOperationCompleted == null)) {
                this.GeocodeWithSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeWithSourceOperationCompleted);
            }
            this.InvokeAsync("GeocodeWithSource", new object[] {
                        CustomerNumber, address, city, state, zip, source}, this.GeocodeWithSourceOperationCompleted, userState);
        }

        private void OnGeocodeWithSourceOperationCompleted(object arg) {
            if ((this.GeocodeWithSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeWithSourceCompleted(this, new GeocodeWithSourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region Scrub

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/Scrub", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo Scrub(string CustomerNumber, string address, string city, string state, string zip) {
            object[] results = this.Invoke("Scrub", new object[] {
                        CustomerNumber, address, city, state, zip});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void ScrubAsync(string CustomerNumber, string address, string city, string state, string zip) {
            this.ScrubAsync(CustomerNumber, address, city, state, zip, null);
        }
        
        /// <remarks/>
        public void ScrubAsync(string CustomerNumber, string address, string city, string state, string zip, object userState) {
            if ((this.ScrubOperationCompleted == null)) {
                this.ScrubOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScrubOperationCompleted);
            }
            this.InvokeAsync("Scrub", new object[] {
                        CustomerNumber, address, city, state, zip}, this.ScrubOperationCompleted, userState);
        }

        private void OnScrubOperationCompleted(object arg) {
            if ((this.ScrubCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScrubCompleted(this, new ScrubCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GetFloodByLatLonEx

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GetFloodByLatLonEx", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FloodInfoEx GetFloodByLatLonEx(string CustomerNumber, double Latitude, double Longitude, int Source) {
            object[] results = this.Invoke("GetFloodByLatLonEx", new object[] {
                        CustomerNumber, Latitude, Longitude, Source});
            return ((FloodInfoEx)(results[0]));
        }
        
        /// <remarks/>
        public void GetFloodByLatLonExAsync(string CustomerNumber, double Latitude, double Longitude, int Source) {
            this.GetFloodByLatLonExAsync(CustomerNumber, Latitude, Longitude, Source, null);
        }
        
        /// <remarks/>
        public void GetFloodByLatLonExAsync(string CustomerNumber, double Latitude, double Longitude, int Source, object userState) {
            if ((this.GetFloodByLatLonExOperationCompleted == null)) {
                this.GetFloodByLatLonExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFloodByLatLonExOperationCompleted);
            }
            this.InvokeAsync("GetFloodByLatLonEx", new object[] {
                        CustomerNumber, Latitude, Longitude, Source}, this.GetFloodByLatLonExOperationCompleted, userState);
        }

        private void OnGetFloodByLatLonExOperationCompleted(object arg) {
            if ((this.GetFloodByLatLonExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFloodByLatLonExCompleted(this, new GetFloodByLatLonExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region GetFloodByLatLon

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/GetFloodByLatLon", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FloodInfo GetFloodByLatLon(string CustomerNumber, double Latitude, double Longitude, int Source) {
            object[] results = this.Invoke("GetFloodByLatLon", new object[] {
                        CustomerNumber, Latitude, Longitude, Source});
            return ((FloodInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetFloodByLatLonAsync(string CustomerNumber, double Latitude, double Longitude, int Source) {
            this.GetFloodByLatLonAsync(CustomerNumber, Latitude, Longitude, Source, null);
        }
        
        /// <remarks/>
        public void GetFloodByLatLonAsync(string CustomerNumber, double Latitude, double Longitude, int Source, object userState) {
            if ((this.GetFloodByLatLonOperationCompleted == null)) {
                this.GetFloodByLatLonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFloodByLatLonOperationCompleted);
            }
            this.InvokeAsync("GetFloodByLatLon", new object[] {
                        CustomerNumber, Latitude, Longitude, Source}, this.GetFloodByLatLonOperationCompleted, userState);
        }

        private void OnGetFloodByLatLonOperationCompleted(object arg) {
            if ((this.GetFloodByLatLonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFloodByLatLonCompleted(this, new GetFloodByLatLonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion

        #region FloodLatLon

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eldefen.com/FloodLatLon", RequestNamespace="http://eldefen.com/", ResponseNamespace="http://eldefen.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PropertyInfo FloodLatLon(string CustomerNumber, double Latitude, double Longitude) {
            object[] results = this.Invoke("FloodLatLon", new object[] {
                        CustomerNumber, Latitude, Longitude});
            return ((PropertyInfo)(results[0]));
        }
        
        /// <remarks/>
        public void FloodLatLonAsync(string CustomerNumber, double Latitude, double Longitude) {
            this.FloodLatLonAsync(CustomerNumber, Latitude, Longitude, null);
        }
        
        /// <remarks/>
        public void FloodLatLonAsync(string CustomerNumber, double Latitude, double Longitude, object userState) {
            if ((this.FloodLatLonOperationCompleted == null)) {
                this.FloodLatLonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFloodLatLonOperationCompleted);
            }
            this.InvokeAsync("FloodLatLon", new object[] {
                        CustomerNumber, Latitude, Longitude}, this.FloodLatLonOperationCompleted, userState);
        }

        private void OnFloodLatLonOperationCompleted(object arg) {
            if ((this.FloodLatLonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FloodLatLonCompleted(this, new FloodLatLonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion


        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || ((object)(url) == (object)(string.Empty)))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
