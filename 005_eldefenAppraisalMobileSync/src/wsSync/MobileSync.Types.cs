// Generated-proxy types of the MobileSync service that its proxy names: the return
// types (with the members MobileSyncManager reads) and the *Completed delegates and event args.
namespace eldefen.Appraisal.MobileSync.wsSync
{
    using System.Xml.Serialization;

    /// <summary>
    /// Return of RequestPairing, bound to the service's XML namespace. It declares no members, so
    /// XmlSerializer keeps nothing from the reply's body.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class RequestPairingReturn
    {
    }

    /// <summary>
    /// Return of PairWithDevice. Only ErrorCode and PairingGUID are filled from the reply;
    /// XmlSerializer skips any other elements.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class PairWithDeviceReturn
    {
        /// <summary>
        /// Left at 0 when the reply holds no ErrorCode element.
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// Left null when the reply holds no PairingGUID element, so a reader has to allow for
        /// null.
        /// </summary>
        public string PairingGUID { get; set; }
    }

    /// <summary>
    /// Return of AcknowledgeDownload; it declares no members to fill.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class AcknowledgeDownloadReturn
    {
    }

    /// <summary>
    /// Return of Sync. It carries no values, so a caller learns only whether the call completed.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class SyncReturn
    {
    }

    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class DownloadFileReturn
    {
    }

    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class UploadFileReturn
    {
    }

    /// <summary>
    /// Return of ValidPairing, whose single value is ValidPairingID.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ValidPairingReturn
    {
        /// <summary>
        /// Left at 0 when the element is absent from the reply.
        /// </summary>
        public int ValidPairingID { get; set; }
    }

    [System.Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class BreakPairingReturn
    {
        /// <summary>
        /// Left at 0 when the reply has no ErrorCode element.
        /// </summary>
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Signature of the handler for the asynchronous RequestPairing call's completion; each
    /// *Completed delegate below has the same shape.
    /// </summary>
    public delegate void RequestPairingCompletedEventHandler(object sender, RequestPairingCompletedEventArgs e);

    /// <summary>
    /// Reports how an asynchronous RequestPairing call ended: Error and Cancelled come from
    /// AsyncCompletedEventArgs, the return value from Result.
    /// </summary>
    public class RequestPairingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the call's return values, with the service's return value at index 0.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only this assembly builds it; the exception, cancel flag and user state go
        /// to the base class.
        /// </summary>
        internal RequestPairingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary throws first when the call failed (TargetInvocationException
        /// wrapping Error) or was cancelled (InvalidOperationException). results[0] is therefore
        /// read only for a completed call.
        /// </summary>
        public RequestPairingReturn Result { get { this.RaiseExceptionIfNecessary(); return (RequestPairingReturn)this.results[0]; } }
    }

    public delegate void PairWithDeviceCompletedEventHandler(object sender, PairWithDeviceCompletedEventArgs e);

    public class PairWithDeviceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal PairWithDeviceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same checks as RequestPairing's Result; here the returned object carries ErrorCode and
        /// PairingGUID.
        /// </summary>
        public PairWithDeviceReturn Result { get { this.RaiseExceptionIfNecessary(); return (PairWithDeviceReturn)this.results[0]; } }
    }

    public delegate void AcknowledgeDownloadCompletedEventHandler(object sender, AcknowledgeDownloadCompletedEventArgs e);

    public class AcknowledgeDownloadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal AcknowledgeDownloadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public AcknowledgeDownloadReturn Result { get { this.RaiseExceptionIfNecessary(); return (AcknowledgeDownloadReturn)this.results[0]; } }
    }

    public delegate void SyncCompletedEventHandler(object sender, SyncCompletedEventArgs e);

    public class SyncCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal SyncCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Throws on failure or cancellation before casting, like every Result in this file.
        /// </summary>
        public SyncReturn Result { get { this.RaiseExceptionIfNecessary(); return (SyncReturn)this.results[0]; } }
    }

    public delegate void DownloadFileCompletedEventHandler(object sender, DownloadFileCompletedEventArgs e);

    public class DownloadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal DownloadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DownloadFileReturn Result { get { this.RaiseExceptionIfNecessary(); return (DownloadFileReturn)this.results[0]; } }
    }

    public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);

    public class UploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal UploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UploadFileReturn Result { get { this.RaiseExceptionIfNecessary(); return (UploadFileReturn)this.results[0]; } }
    }

    public delegate void ValidPairingCompletedEventHandler(object sender, ValidPairingCompletedEventArgs e);

    public class ValidPairingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal ValidPairingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Once the checks pass, ValidPairingID is read from the returned object.
        /// </summary>
        public ValidPairingReturn Result { get { this.RaiseExceptionIfNecessary(); return (ValidPairingReturn)this.results[0]; } }
    }

    public delegate void BreakPairingCompletedEventHandler(object sender, BreakPairingCompletedEventArgs e);

    public class BreakPairingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal BreakPairingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Throws on failure or cancellation before handing back the BreakPairingReturn with its
        /// ErrorCode.
        /// </summary>
        public BreakPairingReturn Result { get { this.RaiseExceptionIfNecessary(); return (BreakPairingReturn)this.results[0]; } }
    }
}
