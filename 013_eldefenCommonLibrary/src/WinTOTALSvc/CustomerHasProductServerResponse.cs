using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace eldefen.Common.Library.WinTOTALSvc
{
  /// <summary>Reply of CustomerHasProduct: whether the customer holds the product, with the server's message.</summary>
  [GeneratedCode("System.Xml", "4.6.1055.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
  [XmlType(Namespace = "http://tempuri.org/")]
  public partial class CustomerHasProductServerResponse
  {
    public bool HasProduct { get; set; }
    public string Message { get; set; }
  }
}
