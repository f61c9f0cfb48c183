namespace eldefen.WinTOTAL.DataCourier.wsDataCourierSvc {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DataCourierSvcSoap", Namespace="http://tempuri.org/DataCourier")]
    public class DataCourierSvc : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DataCourierSvc() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DataCourier/InitiateUpload", RequestNamespace="http://tempuri.org/DataCourier", ResponseNamespace="http://tempuri.org/DataCourier", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public retUploadXAP InitiateUpload(double dwCustomerNumber, string szFrom, string szTo, string szSubject, string szBody, int nFlags, string szUploadGuid) {
            object[] results = this.Invoke("InitiateUpload", new object[] {
                        dwCustomerNumber,
                        szFrom,
                        szTo,
                        szSubject,
                        szBody,
                        nFlags,
                        szUploadGuid});
            return ((retUploadXAP)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DataCourier/SendFileChunk", RequestNamespace="http://tempuri.org/DataCourier", ResponseNamespace="http://tempuri.org/DataCourier", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public retUploadXAP SendFileChunk(System.Guid guidUpload, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] bChunk) {
            object[] results = this.Invoke("SendFileChunk", new object[] {
                        guidUpload,
                        bChunk});
            return ((retUploadXAP)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DataCourier/FinalizeUpload", RequestNamespace="http://tempuri.org/DataCourier", ResponseNamespace="http://tempuri.org/DataCourier", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public retUploadXAP FinalizeUpload(System.Guid guidUpload) {
            object[] results = this.Invoke("FinalizeUpload", new object[] {
                        guidUpload});
            return ((retUploadXAP)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/DataCourier")]
    public partial class retUploadXAP {
        
        /// <remarks/>
        public int iRet;
        
        /// <remarks/>
        public string szError;
    }
}
