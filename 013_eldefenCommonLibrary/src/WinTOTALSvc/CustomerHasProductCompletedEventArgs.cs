/*
 * Carries the outcome of an asynchronous CustomerHasProduct service call to its completion
 * handlers: the base class holds the error, the cancellation flag and the user state, and Result
 * returns the first reply element as a CustomerHasProductServerResponse.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace eldefen.Common.Library.WinTOTALSvc
{
  [DebuggerStepThrough, GeneratedCode("System.Web.Services", "4.6.1055.0"), DesignerCategory("code")]
  public class CustomerHasProductCompletedEventArgs : AsyncCompletedEventArgs
  {
    private object[] results;

    public CustomerHasProductServerResponse Result
    {
      [DebuggerStepThrough, MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Throws if the call failed or was cancelled, so the reply is read only from a completed
        // call.
        this.RaiseExceptionIfNecessary();
        return (CustomerHasProductServerResponse) this.results[0];
      }
    }

    [DebuggerStepThrough, MethodImpl(MethodImplOptions.NoInlining)]
    internal CustomerHasProductCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
      : base(exception, cancelled, userState)
    {
      this.results = results;
    }
  }
}
