// Generated-proxy types of the LegacyReviewScripts service, which its proxy class names.
namespace Mercury.Library.LegacyReviewScriptSvc
{
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlInclude attributes let XmlSerializer write and read LegacyReviewReturn and
    /// LegacyPluginInfoReturn wherever a ReturnBase is declared, marking the element with its
    /// derived type. A derived class not listed here is not known to the serializer through this
    /// base.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "https://services.example/legacyreviewscripts")]
    [XmlInclude(typeof(LegacyReviewReturn))]
    [XmlInclude(typeof(LegacyPluginInfoReturn))]
    public class ReturnBase
    {
        /// <summary>
        /// XmlSerializer reads and writes each public read-write property as an element in the
        /// type's XML namespace. A missing element leaves the default: false for Successful and
        /// null for ErrorMessage.
        /// </summary>
        public bool Successful { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// DateTime is a value type, so an absent TimeStamp element leaves DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime TimeStamp { get; set; }
    }

    [System.Serializable]
    [XmlType(Namespace = "https://services.example/legacyreviewscripts")]
    public class LegacyReviewOptions
    {
        /// <summary>
        /// Both flags stay false unless set. They are serialized like the other properties, as
        /// elements in the same namespace.
        /// </summary>
        public bool IncludeWarnings { get; set; }
        public bool StopOnFirstError { get; set; }
    }

    [System.Serializable]
    [XmlType(Namespace = "https://services.example/legacyreviewscripts")]
    public class LegacyReviewReturn : ReturnBase
    {
        public bool Passed { get; set; }
        public string ReviewResultsXml { get; set; }
    }

    [System.Serializable]
    [XmlType(Namespace = "https://services.example/legacyreviewscripts")]
    public class LegacyPluginInfoReturn : ReturnBase
    {
        public string PluginCode { get; set; }
        public string ConfigCode { get; set; }
        public bool ReviewScriptAvailable { get; set; }
    }

    /// <summary>
    /// Handler types for the three completed calls. Each takes its own args class, so a handler for
    /// one call cannot be attached to another's event.
    /// </summary>
    public delegate void RunLegacyReviewScriptCompletedEventHandler(object sender, RunLegacyReviewScriptCompletedEventArgs e);
    public delegate void RunLegacyReviewScriptWithOptionsCompletedEventHandler(object sender, RunLegacyReviewScriptWithOptionsCompletedEventArgs e);
    public delegate void GetLegacyPluginInfoCompletedEventHandler(object sender, GetLegacyPluginInfoCompletedEventArgs e);

    public class RunLegacyReviewScriptCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        /// <summary>
        /// Internal constructor: only this assembly, or one granted its internals, can build these
        /// args. Exception, cancelled and userState go to the base as Error, Cancelled and
        /// UserState.
        /// </summary>
        internal RunLegacyReviewScriptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Throws TargetInvocationException wrapping Error when the call failed, or
        /// InvalidOperationException when it was cancelled. Otherwise it casts results[0], and a
        /// null element comes back as null.
        /// </summary>
        public LegacyReviewReturn Result { get { this.RaiseExceptionIfNecessary(); return (LegacyReviewReturn)this.results[0]; } }
    }

    public class RunLegacyReviewScriptWithOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal RunLegacyReviewScriptWithOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LegacyReviewReturn Result { get { this.RaiseExceptionIfNecessary(); return (LegacyReviewReturn)this.results[0]; } }
    }

    public class GetLegacyPluginInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;
        internal GetLegacyPluginInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same check-then-cast pattern with LegacyPluginInfoReturn, so PluginCode, ConfigCode and
        /// ReviewScriptAvailable are reached only after Error and Cancelled have been checked.
        /// </summary>
        public LegacyPluginInfoReturn Result { get { this.RaiseExceptionIfNecessary(); return (LegacyPluginInfoReturn)this.results[0]; } }
    }
}
