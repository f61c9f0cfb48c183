using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;

namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDPIP {

   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Web.Services.WebServiceBindingAttribute(Name = "PIPSoap", Namespace = "http://services.example/XSitesDesktopSVC/PIP")]
   [System.Xml.Serialization.XmlIncludeAttribute(typeof(Results))]
   public partial class PIP : System.Web.Services.Protocols.SoapHttpClientProtocol {

      private System.Threading.SendOrPostCallback GetScoreOperationCompleted;

      private bool useDefaultCredentialsSetExplicitly;

      /// <remarks/>
      public PIP()
      {
      }

      /// <remarks/>
      public new string Url {
         get {
            return base.Url;
         }
         set {
            if (((this.IsLocalFileSystemWebService(base.Url) == true)
                        && (this.useDefaultCredentialsSetExplicitly == false)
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
      public event GetScoreCompletedEventHandler GetScoreCompleted;

      /// <remarks/>
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/XSitesDesktopSVC/PIP/GetScore", RequestNamespace = "http://services.example/XSitesDesktopSVC/PIP", ResponseNamespace = "http://services.example/XSitesDesktopSVC/PIP", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public XMLResults GetScore(string UserName, string Password, string Data)
      {
         object[] results = this.Invoke("GetScore", new object[] {
                        UserName,
                        Password,
                        Data});
         return ((XMLResults)(results[0]));
      }

      /// <remarks/>
      public void GetScoreAsync(string UserName, string Password, string Data)
      {
         this.GetScoreAsync(UserName, Password, Data, null);
      }

      /// <remarks/>
      public void GetScoreAsync(string UserName, string Password, string Data, object userState)
      {
         if ((this.GetScoreOperationCompleted == null)) {
            this.GetScoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScoreOperationCompleted);
         }
         this.InvokeAsync("GetScore", new object[] {
                        UserName,
                        Password,
                        Data}, this.GetScoreOperationCompleted, userState);
      }

      private void OnGetScoreOperationCompleted(object arg)
      {
         if ((this.GetScoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetScoreCompleted(this, new GetScoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }

      /// <remarks/>
      public new void CancelAsync(object userState)
      {
         base.CancelAsync(userState);
      }

      private bool IsLocalFileSystemWebService(string url)
      {
         if (((url == null)
                     || (url == string.Empty))) {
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

   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
   [System.SerializableAttribute()]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.example/XSitesDesktopSVC/PIP")]
   [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMLResults))]
   public partial class Results {

      private bool successField;

      private string errorField;

      /// <remarks/>
      public bool Success {
         get {
            return this.successField;
         }
         set {
            this.successField = value;
         }
      }

      /// <remarks/>
      public string Error {
         get {
            return this.errorField;
         }
         set {
            this.errorField = value;
         }
      }
   }

   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
   [System.SerializableAttribute()]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.example/XSitesDesktopSVC/PIP")]
   public partial class XMLResults : Results {

      private string dataField;

      /// <remarks/>
      public string Data {
         get {
            return this.dataField;
         }
         set {
            this.dataField = value;
         }
      }
   }

   /// <remarks/>
   [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public partial class GetScoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

      private object[] results;

      internal GetScoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
              base(exception, cancelled, userState)
      {
         this.results = results;
      }

      public XMLResults Result {
         get {
            this.RaiseExceptionIfNecessary();
            return ((XMLResults)(this.results[0]));
         }
      }
   }
}
