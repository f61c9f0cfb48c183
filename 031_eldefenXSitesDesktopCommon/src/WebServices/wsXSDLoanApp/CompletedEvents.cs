// Generated SOAP proxy pieces: the *Completed delegates
// (and their event args where missing) for the events declared in LoanApp.cs.
namespace eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp {

    /// <summary>
    /// Handler signature for the CheckIncompleteStatus completion; the handler should test e.Error
    /// and e.Cancelled before reading e.Result, since the getter throws in either case.
    /// </summary>
    public delegate void CheckIncompleteStatusCompletedEventHandler(object sender, CheckIncompleteStatusCompletedEventArgs e);

    public partial class CheckIncompleteStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Return values of the SOAP call as one object array; only the first element is ever read
        /// here.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only code inside this assembly can build these args; exception, cancelled
        /// and userState go to AsyncCompletedEventArgs, which exposes them as Error, Cancelled and
        /// UserState.
        /// </summary>
        internal CheckIncompleteStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public XMLResults Result {
            get {
                // Throws a TargetInvocationException wrapping Error when the call failed, or an
                // InvalidOperationException when it was cancelled, so only a completed call
                // reaches the cast.
                this.RaiseExceptionIfNecessary();
                // A null first element is returned as null; an element of any other type throws
                // InvalidCastException.
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler signature for the DownloadLoanXFDF completion, paired with the args class below it.
    /// </summary>
    public delegate void DownloadLoanXFDFCompletedEventHandler(object sender, DownloadLoanXFDFCompletedEventArgs e);

    public partial class DownloadLoanXFDFCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The array is stored by reference, not copied, so any change made to it afterwards shows
        /// through Result.
        /// </summary>
        internal DownloadLoanXFDFCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // With a null results array this throws NullReferenceException, and with an empty
                // one IndexOutOfRangeException, even after the error check passes.
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetLoanApplicationCompletedEventHandler(object sender, GetLoanApplicationCompletedEventArgs e);

    public partial class GetLoanApplicationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLoanApplicationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// XMLResults here is the wsXSDLoanApp type, distinct from the Dashboard proxy's type of
        /// the same name, so objects from one proxy cannot be cast to the other's.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Example: if the call failed with a SoapException in Error, this line is never
                // reached; reading Result throws TargetInvocationException whose InnerException is
                // that SoapException.
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetLoanCalyxCompletedEventHandler(object sender, GetLoanCalyxCompletedEventArgs e);

    public partial class GetLoanCalyxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLoanCalyxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Each read of Result repeats the check and the cast, so a handler can keep it in a local;
        /// it returns the same object every time.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetLoanFNMCompletedEventHandler(object sender, GetLoanFNMCompletedEventArgs e);

    public partial class GetLoanFNMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// userState is whatever the caller passed when starting the call, letting a handler match
        /// this completion to the request that began it.
        /// </summary>
        internal GetLoanFNMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetLoanApplicationsCompletedEventHandler(object sender, GetLoanApplicationsCompletedEventArgs e);

    public partial class GetLoanApplicationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLoanApplicationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Plural in name, but still one XMLResults object, read from results[0] like every other
        /// operation here.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetNewLoanApplicationsCompletedEventHandler(object sender, GetNewLoanApplicationsCompletedEventArgs e);

    public partial class GetNewLoanApplicationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetNewLoanApplicationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Accessing Result when Cancelled is true throws InvalidOperationException rather than
        /// returning null.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void GetStatusCompletedEventHandler(object sender, GetStatusCompletedEventArgs e);

    public partial class GetStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Like the other getters, this one has no setter; the value exists only in the results
        /// array given to the constructor.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void HasDailyStatusCompletedEventHandler(object sender, HasDailyStatusCompletedEventArgs e);

    public partial class HasDailyStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HasDailyStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Even this check returns an XMLResults rather than a bool, so the handler reads Success,
        /// Error or Data from the object.
        /// </summary>
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler signature for the LoadCalyx completion; LoadCalyx and GetLoanCalyx each get their
    /// own args type even though both yield XMLResults.
    /// </summary>
    public delegate void LoadCalyxCompletedEventHandler(object sender, LoadCalyxCompletedEventArgs e);

    public partial class LoadCalyxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoadCalyxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void LoadDODUCompletedEventHandler(object sender, LoadDODUCompletedEventArgs e);

    public partial class LoadDODUCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoadDODUCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public XMLResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((XMLResults)(this.results[0]));
            }
        }
    }

    public delegate void ReplaceStatusCompletedEventHandler(object sender, ReplaceStatusCompletedEventArgs e);

    public partial class ReplaceStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReplaceStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Typed as the base Results, so there is no Data here; because Results carries XmlInclude
        /// for XMLResults, an XMLResults in results[0] still passes this cast as Results.
        /// </summary>
        public Results Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Results)(this.results[0]));
            }
        }
    }

    public delegate void SendStatusEmailCompletedEventHandler(object sender, SendStatusEmailCompletedEventArgs e);

    public partial class SendStatusEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SendStatusEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// Only Success and Error can be read through this type; Data is reachable only by a
        /// further cast, which succeeds only if the deserialized object is an XMLResults.
        /// </summary>
        public Results Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Results)(this.results[0]));
            }
        }
    }

    public delegate void UpdateDailyStatusCompletedEventHandler(object sender, UpdateDailyStatusCompletedEventArgs e);

    public partial class UpdateDailyStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateDailyStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        /// <summary>
        /// One of four operations in this file (ReplaceStatus, SendStatusEmail, UpdateDailyStatus,
        /// UpdateStatus) whose Result is the base Results type rather than XMLResults.
        /// </summary>
        public Results Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A failed or cancelled call throws before this cast, so a Results seen here
                // always comes from a call that completed without Error.
                return ((Results)(this.results[0]));
            }
        }
    }

    public delegate void UpdateStatusCompletedEventHandler(object sender, UpdateStatusCompletedEventArgs e);

    public partial class UpdateStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Results Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element passes the cast, so a handler should null-check Result before
                // reading Success or Error.
                return ((Results)(this.results[0]));
            }
        }
    }

}
