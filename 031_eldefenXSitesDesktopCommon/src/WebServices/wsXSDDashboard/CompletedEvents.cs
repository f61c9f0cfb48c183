// Generated SOAP proxy pieces: the *Completed delegates
// (and their event args where missing) for the events declared in Dashboard.cs.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDDashboard {

    public delegate void GetDataCompletedEventHandler(object sender, GetDataCompletedEventArgs e);

    public partial class GetDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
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
