// Generated SOAP proxy pieces: the *Completed delegates
// (and their event args where missing) for the events declared in Reference.cs.
namespace eldefen.XSitesDesktop.Common.wsGUIDKey {

    public delegate void PitchXSitesCompletedEventHandler(object sender, PitchXSitesCompletedEventArgs e);

    public delegate void PitchXSitesExCompletedEventHandler(object sender, PitchXSitesExCompletedEventArgs e);

    public delegate void CatchXSitesCompletedEventHandler(object sender, CatchXSitesCompletedEventArgs e);

}
