// Generated SOAP proxy pieces: the *Completed delegates
// (and their event args where missing) for the events declared in wsPIP.WebService.cs.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDPIP {

    public delegate void GetScoreCompletedEventHandler(object sender, GetScoreCompletedEventArgs e);

}
