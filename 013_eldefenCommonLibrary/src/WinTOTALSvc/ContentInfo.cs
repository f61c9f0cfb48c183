using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace eldefen.Common.Library.WinTOTALSvc
{
  /// <summary>A piece of product content (news, alert) offered to a customer.</summary>
  [GeneratedCode("System.Xml", "4.6.1055.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
  [XmlType(Namespace = "http://tempuri.org/")]
  public partial class ContentInfo
  {
    public string Title { get; set; }
    public string Subject { get; set; }
    public string URL { get; set; }
  }
}
