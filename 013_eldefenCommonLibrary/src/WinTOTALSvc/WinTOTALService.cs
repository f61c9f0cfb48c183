// The web service proxy for the WinTOTAL licensing/content service, written as wsdl.exe writes
// SOAP 1.1 client proxies (document/literal, wrapped).
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eldefen.Common.Library.WinTOTALSvc
{
  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void GenAlaPlugInAuthCodeCompletedEventHandler(object sender, GenAlaPlugInAuthCodeCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void PDFAuthCodeCompletedEventHandler(object sender, PDFAuthCodeCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void GenMercuryAuthCodeCompletedEventHandler(object sender, GenMercuryAuthCodeCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void GenMercury2AuthCodeCompletedEventHandler(object sender, GenMercury2AuthCodeCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void GenVIPWTAuthCodeCompletedEventHandler(object sender, GenVIPWTAuthCodeCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0")]
  public delegate void CustomerHasProductCompletedEventHandler(object sender, CustomerHasProductCompletedEventArgs e);

  [GeneratedCode("System.Web.Services", "4.6.1055.0"), DebuggerStepThrough, DesignerCategory("code")]
  [WebServiceBinding(Name = "WinTOTALSvcSoap", Namespace = "http://tempuri.org/")]
  public partial class WinTOTALService : SoapHttpClientProtocol
  {
    private SendOrPostCallback GenAlaPlugInAuthCodeOperationCompleted;
    private SendOrPostCallback PDFAuthCodeOperationCompleted;
    private SendOrPostCallback GenMercuryAuthCodeOperationCompleted;
    private SendOrPostCallback GenMercury2AuthCodeOperationCompleted;
    private SendOrPostCallback GenVIPWTAuthCodeOperationCompleted;
    private SendOrPostCallback CustomerHasProductOperationCompleted;

    public WinTOTALService()
    {
    }

    public WinTOTALService(string strUrl)
    {
      this.Url = strUrl;
    }

    public event GenAlaPlugInAuthCodeCompletedEventHandler GenAlaPlugInAuthCodeCompleted;
    public event PDFAuthCodeCompletedEventHandler PDFAuthCodeCompleted;
    public event GenMercuryAuthCodeCompletedEventHandler GenMercuryAuthCodeCompleted;
    public event GenMercury2AuthCodeCompletedEventHandler GenMercury2AuthCodeCompleted;
    public event GenVIPWTAuthCodeCompletedEventHandler GenVIPWTAuthCodeCompleted;
    public event CustomerHasProductCompletedEventHandler CustomerHasProductCompleted;

    [SoapDocumentMethod("http://tempuri.org/GenAlaPlugInAuthCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GenAlaPlugInAuthCode(string strCustomerNumber, string strPlugInCode)
    {
      object[] results = this.Invoke("GenAlaPlugInAuthCode", new object[] { strCustomerNumber, strPlugInCode });
      return (string) results[0];
    }

    public void GenAlaPlugInAuthCodeAsync(string strCustomerNumber, string strPlugInCode)
    {
      this.GenAlaPlugInAuthCodeAsync(strCustomerNumber, strPlugInCode, null);
    }

    public void GenAlaPlugInAuthCodeAsync(string strCustomerNumber, string strPlugInCode, object userState)
    {
      if (this.GenAlaPlugInAuthCodeOperationCompleted == null)
        this.GenAlaPlugInAuthCodeOperationCompleted = new SendOrPostCallback(this.OnGenAlaPlugInAuthCodeOperationCompleted);
      this.InvokeAsync("GenAlaPlugInAuthCode", new object[] { strCustomerNumber, strPlugInCode }, this.GenAlaPlugInAuthCodeOperationCompleted, userState);
    }

    private void OnGenAlaPlugInAuthCodeOperationCompleted(object arg)
    {
      if (this.GenAlaPlugInAuthCodeCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.GenAlaPlugInAuthCodeCompleted(this, new GenAlaPlugInAuthCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    [SoapDocumentMethod("http://tempuri.org/PDFAuthCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public object PDFAuthCode(string strCustomerNumber)
    {
      object[] results = this.Invoke("PDFAuthCode", new object[] { strCustomerNumber });
      return (object) results[0];
    }

    public void PDFAuthCodeAsync(string strCustomerNumber)
    {
      this.PDFAuthCodeAsync(strCustomerNumber, null);
    }

    public void PDFAuthCodeAsync(string strCustomerNumber, object userState)
    {
      if (this.PDFAuthCodeOperationCompleted == null)
        this.PDFAuthCodeOperationCompleted = new SendOrPostCallback(this.OnPDFAuthCodeOperationCompleted);
      this.InvokeAsync("PDFAuthCode", new object[] { strCustomerNumber }, this.PDFAuthCodeOperationCompleted, userState);
    }

    private void OnPDFAuthCodeOperationCompleted(object arg)
    {
      if (this.PDFAuthCodeCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.PDFAuthCodeCompleted(this, new PDFAuthCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    [SoapDocumentMethod("http://tempuri.org/GenMercuryAuthCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GenMercuryAuthCode(string strCustomerNumber)
    {
      object[] results = this.Invoke("GenMercuryAuthCode", new object[] { strCustomerNumber });
      return (string) results[0];
    }

    public void GenMercuryAuthCodeAsync(string strCustomerNumber)
    {
      this.GenMercuryAuthCodeAsync(strCustomerNumber, null);
    }

    public void GenMercuryAuthCodeAsync(string strCustomerNumber, object userState)
    {
      if (this.GenMercuryAuthCodeOperationCompleted == null)
        this.GenMercuryAuthCodeOperationCompleted = new SendOrPostCallback(this.OnGenMercuryAuthCodeOperationCompleted);
      this.InvokeAsync("GenMercuryAuthCode", new object[] { strCustomerNumber }, this.GenMercuryAuthCodeOperationCompleted, userState);
    }

    private void OnGenMercuryAuthCodeOperationCompleted(object arg)
    {
      if (this.GenMercuryAuthCodeCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.GenMercuryAuthCodeCompleted(this, new GenMercuryAuthCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    [SoapDocumentMethod("http://tempuri.org/GenMercury2AuthCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GenMercury2AuthCode(string strCustomerNumber, string strUserName)
    {
      object[] results = this.Invoke("GenMercury2AuthCode", new object[] { strCustomerNumber, strUserName });
      return (string) results[0];
    }

    public void GenMercury2AuthCodeAsync(string strCustomerNumber, string strUserName)
    {
      this.GenMercury2AuthCodeAsync(strCustomerNumber, strUserName, null);
    }

    public void GenMercury2AuthCodeAsync(string strCustomerNumber, string strUserName, object userState)
    {
      if (this.GenMercury2AuthCodeOperationCompleted == null)
        this.GenMercury2AuthCodeOperationCompleted = new SendOrPostCallback(this.OnGenMercury2AuthCodeOperationCompleted);
      this.InvokeAsync("GenMercury2AuthCode", new object[] { strCustomerNumber, strUserName }, this.GenMercury2AuthCodeOperationCompleted, userState);
    }

    private void OnGenMercury2AuthCodeOperationCompleted(object arg)
    {
      if (this.GenMercury2AuthCodeCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.GenMercury2AuthCodeCompleted(this, new GenMercury2AuthCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    [SoapDocumentMethod("http://tempuri.org/GenVIPWTAuthCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string GenVIPWTAuthCode(string strCustomerNumber)
    {
      object[] results = this.Invoke("GenVIPWTAuthCode", new object[] { strCustomerNumber });
      return (string) results[0];
    }

    public void GenVIPWTAuthCodeAsync(string strCustomerNumber)
    {
      this.GenVIPWTAuthCodeAsync(strCustomerNumber, null);
    }

    public void GenVIPWTAuthCodeAsync(string strCustomerNumber, object userState)
    {
      if (this.GenVIPWTAuthCodeOperationCompleted == null)
        this.GenVIPWTAuthCodeOperationCompleted = new SendOrPostCallback(this.OnGenVIPWTAuthCodeOperationCompleted);
      this.InvokeAsync("GenVIPWTAuthCode", new object[] { strCustomerNumber }, this.GenVIPWTAuthCodeOperationCompleted, userState);
    }

    private void OnGenVIPWTAuthCodeOperationCompleted(object arg)
    {
      if (this.GenVIPWTAuthCodeCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.GenVIPWTAuthCodeCompleted(this, new GenVIPWTAuthCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    [SoapDocumentMethod("http://tempuri.org/CustomerHasProduct", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public CustomerHasProductServerResponse CustomerHasProduct(string strCustomerNumber, string strProductCode)
    {
      object[] results = this.Invoke("CustomerHasProduct", new object[] { strCustomerNumber, strProductCode });
      return (CustomerHasProductServerResponse) results[0];
    }

    public void CustomerHasProductAsync(string strCustomerNumber, string strProductCode)
    {
      this.CustomerHasProductAsync(strCustomerNumber, strProductCode, null);
    }

    public void CustomerHasProductAsync(string strCustomerNumber, string strProductCode, object userState)
    {
      if (this.CustomerHasProductOperationCompleted == null)
        this.CustomerHasProductOperationCompleted = new SendOrPostCallback(this.OnCustomerHasProductOperationCompleted);
      this.InvokeAsync("CustomerHasProduct", new object[] { strCustomerNumber, strProductCode }, this.CustomerHasProductOperationCompleted, userState);
    }

    private void OnCustomerHasProductOperationCompleted(object arg)
    {
      if (this.CustomerHasProductCompleted != null)
      {
        InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
        this.CustomerHasProductCompleted(this, new CustomerHasProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }

    public new void CancelAsync(object userState)
    {
      base.CancelAsync(userState);
    }
  }
}
