// Generated SOAP proxy pieces: the *Completed delegates
// (and their event args where missing) for the events declared in Reference.cs.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDChat {

    /// <summary>
    /// Each delegate is the handler type of an asynchronous call's Completed event; the paired
    /// event args type carries the result of that call.
    /// </summary>
    public delegate void CreateDemoCompletedEventHandler(object sender, CreateDemoCompletedEventArgs e);

    public delegate void GetAWSPagesCompletedEventHandler(object sender, GetAWSPagesCompletedEventArgs e);

    public delegate void GetUserFullNameCompletedEventHandler(object sender, GetUserFullNameCompletedEventArgs e);

    public delegate void GetXSiteUsersCompletedEventHandler(object sender, GetXSiteUsersCompletedEventArgs e);

    public delegate void HasLicenseCompletedEventHandler(object sender, HasLicenseCompletedEventArgs e);

    public delegate void InsertContactCompletedEventHandler(object sender, InsertContactCompletedEventArgs e);

    public delegate void IsEnabledCompletedEventHandler(object sender, IsEnabledCompletedEventArgs e);

    public delegate void UpdateChatWebGreetingCompletedEventHandler(object sender, UpdateChatWebGreetingCompletedEventArgs e);

    public partial class UpdateChatWebGreetingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The deserialized response of the call; element 0 is its return value.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only this assembly creates these; the exception, cancelled flag and user
        /// state go to the base class, which exposes them as Error, Cancelled and UserState.
        /// </summary>
        internal UpdateChatWebGreetingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Results Result {
            get {
                // Throws before reading when the call failed (TargetInvocationException wrapping
                // Error) or was cancelled (InvalidOperationException), so results is read only
                // after a successful call.
                this.RaiseExceptionIfNecessary();
                return ((Results)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// PostStat takes plain AsyncCompletedEventArgs: there is no return value to read, only Error,
    /// Cancelled and UserState.
    /// </summary>
    public delegate void PostStatCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ScrubIPAddressCompletedEventHandler(object sender, ScrubIPAddressCompletedEventArgs e);

    public partial class ScrubIPAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ScrubIPAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Unlike the other two results here, ScrubIPAddress returns XMLResults, which adds Data to
        /// Success and Error.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void ChatUserOnlineCompletedEventHandler(object sender, ChatUserOnlineCompletedEventArgs e);

    public partial class ChatUserOnlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ChatUserOnlineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// ChatUserOnline gives only Results: success and error, no data.
        /// </summary>
        public Results Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Results)(this.results[0]));
            }
        }
    }

}
