using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace eldefen.Common.Library.WinTOTALSvc
{
  [GeneratedCode("System.Web.Services", "4.6.1055.0"), DesignerCategory("code"), DebuggerStepThrough]
  public class GenMercury2AuthCodeCompletedEventArgs : AsyncCompletedEventArgs
  {
    private object[] results;

    public string Result
    {
      [DebuggerStepThrough, MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        this.RaiseExceptionIfNecessary();
        return (string) this.results[0];
      }
    }

    [DebuggerStepThrough, MethodImpl(MethodImplOptions.NoInlining)]
    internal GenMercury2AuthCodeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
      : base(exception, cancelled, userState)
    {
      this.results = results;
    }
  }
}
