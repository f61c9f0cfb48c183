/*
 * Completion delegates and event-argument types for the asynchronous calls of the MercuryDesktop
 * service proxy. An args object is built from the reply array, the error, the cancel flag and the
 * caller's state object, and a handler of the matching delegate receives it. Every args class
 * declared here reads its Result the same way: RaiseExceptionIfNecessary first, then a cast of
 * element 0 of the reply array to the call's return type. A handler should therefore check Error
 * and Cancelled, or catch, before reading Result. SendEmail has no result and uses the base args
 * type.
 */
namespace Mercury.Library.MercuryDesktopSvc {

    /// <summary>
    /// Handler type for GetUser completion. e.UserState returns the object passed when the call was
    /// started, which tells apart GetUser calls running at the same time.
    /// </summary>
    public delegate void GetUserCompletedEventHandler(object sender, GetUserCompletedEventArgs e);

    public partial class GetUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the array reference passed in, not a copy. Result reads only index 0, so any
        /// further elements are ignored.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only this assembly, or one granted its internals, can build the args.
        /// Exception, cancelled and userState go straight to the base class, which exposes them as
        /// Error, Cancelled and UserState.
        /// </summary>
        internal GetUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public MercUserReturn Result {
            get {
                // Throws TargetInvocationException wrapping Error when one is set, otherwise
                // InvalidOperationException when Cancelled. For example, a call that failed with a
                // WebException makes this getter throw with that WebException as InnerException.
                this.RaiseExceptionIfNecessary();
                // A null reply element passes the reference cast and comes back as null. An
                // element of an unrelated type throws InvalidCastException.
                return ((MercUserReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// GetUserNoCache has its own delegate and args types even though its Result is MercUserReturn,
    /// like GetUser. A method whose second parameter is GetUserCompletedEventArgs therefore cannot
    /// be bound to this delegate.
    /// </summary>
    public delegate void GetUserNoCacheCompletedEventHandler(object sender, GetUserNoCacheCompletedEventArgs e);

    public partial class GetUserNoCacheCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUserNoCacheCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public MercUserReturn Result {
            get {
                // Each read repeats the check and nothing is cached. After a failure every read
                // throws again, and after success every read returns the same results[0] object.
                this.RaiseExceptionIfNecessary();
                return ((MercUserReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderCountsAndDefaults. Its Result type, OrdersReturn, is shared with
    /// the GetOrders, GetOrders1, GetOrdersMobile, GetOrdersMobile1 and GetFolders args below.
    /// </summary>
    public delegate void GetOrderCountsAndDefaultsCompletedEventHandler(object sender, GetOrderCountsAndDefaultsCompletedEventArgs e);

    public partial class GetOrderCountsAndDefaultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// The reply array needs at least one element before Result is read. Once the error check
        /// passes, an empty array makes results[0] throw IndexOutOfRangeException and a null array
        /// throws NullReferenceException.
        /// </summary>
        internal GetOrderCountsAndDefaultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// A method declared as (object, AsyncCompletedEventArgs) can be bound to this delegate through
    /// parameter contravariance. It then sees only Error, Cancelled and UserState unless it casts e
    /// to GetOrdersCompletedEventArgs.
    /// </summary>
    public delegate void GetOrdersCompletedEventHandler(object sender, GetOrdersCompletedEventArgs e);

    public partial class GetOrdersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrdersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                // Read this only after confirming Error is null and Cancelled is false, or catch
                // the two exception types this getter raises.
                this.RaiseExceptionIfNecessary();
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrders1. It takes GetOrders1 args, not GetOrders args, so each of the
    /// two events needs a handler of its own delegate type.
    /// </summary>
    public delegate void GetOrders1CompletedEventHandler(object sender, GetOrders1CompletedEventArgs e);

    public partial class GetOrders1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrders1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                // When both Error and Cancelled are set, the error wins: RaiseExceptionIfNecessary
                // checks Error first, so TargetInvocationException is thrown rather than
                // InvalidOperationException.
                this.RaiseExceptionIfNecessary();
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrdersMobile. e.Result yields the same OrdersReturn type as the
    /// non-mobile order calls.
    /// </summary>
    public delegate void GetOrdersMobileCompletedEventHandler(object sender, GetOrdersMobileCompletedEventArgs e);

    public partial class GetOrdersMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrdersMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Stored by reference, so later changes to the array's elements by whoever built it
            // show up through Result.
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrdersMobile1. Like the other args classes here, its constructor takes
    /// (results, exception, cancelled, userState) in that order.
    /// </summary>
    public delegate void GetOrdersMobile1CompletedEventHandler(object sender, GetOrdersMobile1CompletedEventArgs e);

    public partial class GetOrdersMobile1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrdersMobile1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast succeeds for an OrdersReturn or for an object of any class derived from
                // it.
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetFolders. Its Result is typed OrdersReturn and is cast from results[0]
    /// like the order calls.
    /// </summary>
    public delegate void GetFoldersCompletedEventHandler(object sender, GetFoldersCompletedEventArgs e);

    public partial class GetFoldersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFoldersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrdersReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrdersReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderAdditionalInfo, whose args expose an OrderAdditionalInfoReturn.
    /// </summary>
    public delegate void GetOrderAdditionalInfoCompletedEventHandler(object sender, GetOrderAdditionalInfoCompletedEventArgs e);

    public partial class GetOrderAdditionalInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderAdditionalInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrderAdditionalInfoReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A cancelled call throws here instead of returning null, so a null Result means
                // the reply element itself was null.
                return ((OrderAdditionalInfoReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetInvalidOrdersByDate, which yields a DataTable. The table object itself
    /// is returned, so rows a handler adds or removes are seen by later reads of Result.
    /// </summary>
    public delegate void GetInvalidOrdersByDateCompletedEventHandler(object sender, GetInvalidOrdersByDateCompletedEventArgs e);

    public partial class GetInvalidOrdersByDateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetInvalidOrdersByDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for ValidateUserAndOwnership.
    /// </summary>
    public delegate void ValidateUserAndOwnershipCompletedEventHandler(object sender, ValidateUserAndOwnershipCompletedEventArgs e);

    public partial class ValidateUserAndOwnershipCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateUserAndOwnershipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ValidateUserAndOwnershipReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reading this on a cancelled call throws InvalidOperationException rather than
                // giving a ValidateUserAndOwnershipReturn. A cancel is not a negative answer and
                // needs its own branch in the handler.
                return ((ValidateUserAndOwnershipReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderDetails, which yields OrderDetailsReturn. The _V2 variant yields
    /// OrderDetailsReturn_V2 instead, so their handlers cast to different types.
    /// </summary>
    public delegate void GetOrderDetailsCompletedEventHandler(object sender, GetOrderDetailsCompletedEventArgs e);

    public partial class GetOrderDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrderDetailsReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderDetailsReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderDetails_V2. Its Result type, OrderDetailsReturn_V2, is shared with
    /// GetOrderDetailsMobile_v2.
    /// </summary>
    public delegate void GetOrderDetails_V2CompletedEventHandler(object sender, GetOrderDetails_V2CompletedEventArgs e);

    public partial class GetOrderDetails_V2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderDetails_V2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrderDetailsReturn_V2 Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderDetailsReturn_V2)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderDetailsMobile. Its Result is OrderDetailsReturn, the same type as
    /// GetOrderDetails.
    /// </summary>
    public delegate void GetOrderDetailsMobileCompletedEventHandler(object sender, GetOrderDetailsMobileCompletedEventArgs e);

    public partial class GetOrderDetailsMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderDetailsMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrderDetailsReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderDetailsReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderDetailsMobile_v2. Its Result is OrderDetailsReturn_V2.
    /// </summary>
    public delegate void GetOrderDetailsMobile_v2CompletedEventHandler(object sender, GetOrderDetailsMobile_v2CompletedEventArgs e);

    public partial class GetOrderDetailsMobile_v2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderDetailsMobile_v2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public OrderDetailsReturn_V2 Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderDetailsReturn_V2)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetUpdateDate, whose Result is a DateTime value rather than an object.
    /// </summary>
    public delegate void GetUpdateDateCompletedEventHandler(object sender, GetUpdateDateCompletedEventArgs e);

    public partial class GetUpdateDateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetUpdateDateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.DateTime Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This cast unboxes, so results[0] must be a boxed DateTime. A null element throws
                // NullReferenceException and any other boxed type throws InvalidCastException; no
                // null or default is returned.
                return ((System.DateTime)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderHistory, which yields a DataTable.
    /// </summary>
    public delegate void GetOrderHistoryCompletedEventHandler(object sender, GetOrderHistoryCompletedEventArgs e);

    public partial class GetOrderHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                // No schema check happens here. Whatever DataTable the element holds is returned
                // as is, including one with no rows.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderHistoryMobile, which also yields a DataTable cast from results[0].
    /// </summary>
    public delegate void GetOrderHistoryMobileCompletedEventHandler(object sender, GetOrderHistoryMobileCompletedEventArgs e);

    public partial class GetOrderHistoryMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderHistoryMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetProductsByOrderType, whose Result is a DataTable.
    /// </summary>
    public delegate void GetProductsByOrderTypeCompletedEventHandler(object sender, GetProductsByOrderTypeCompletedEventArgs e);

    public partial class GetProductsByOrderTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetProductsByOrderTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null table, so a handler needs to check for null before
                // reading Rows.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DownloadDocument, whose Result is a byte array.
    /// </summary>
    public delegate void DownloadDocumentCompletedEventHandler(object sender, DownloadDocumentCompletedEventArgs e);

    public partial class DownloadDocumentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadDocumentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The array is returned by reference, so two reads of Result give the same array
                // and a write through one is seen by the other. A null element gives null, not an
                // empty array.
                return ((byte[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DownloadDocument1, a separate delegate type from DownloadDocument's
    /// although both carry a byte array.
    /// </summary>
    public delegate void DownloadDocument1CompletedEventHandler(object sender, DownloadDocument1CompletedEventArgs e);

    public partial class DownloadDocument1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadDocument1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DownloadReport, whose Result is a byte array taken from results[0].
    /// </summary>
    public delegate void DownloadReportCompletedEventHandler(object sender, DownloadReportCompletedEventArgs e);

    public partial class DownloadReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DownloadReport1, which also carries a byte array.
    /// </summary>
    public delegate void DownloadReport1CompletedEventHandler(object sender, DownloadReport1CompletedEventArgs e);

    public partial class DownloadReport1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DownloadReport1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for SetStatusWithInfo, whose Result is an int.
    /// </summary>
    public delegate void SetStatusWithInfoCompletedEventHandler(object sender, SetStatusWithInfoCompletedEventArgs e);

    public partial class SetStatusWithInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetStatusWithInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing needs the exact type. A boxed 5 gives 5, but a boxed long or short
                // throws InvalidCastException, and null throws NullReferenceException.
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DeleteOrder, whose Result is an int unboxed from results[0].
    /// </summary>
    public delegate void DeleteOrderCompletedEventHandler(object sender, DeleteOrderCompletedEventArgs e);

    public partial class DeleteOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DeleteOrder1, which also carries an int.
    /// </summary>
    public delegate void DeleteOrder1CompletedEventHandler(object sender, DeleteOrder1CompletedEventArgs e);

    public partial class DeleteOrder1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteOrder1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DeleteDocument, whose Result is a bool.
    /// </summary>
    public delegate void DeleteDocumentCompletedEventHandler(object sender, DeleteDocumentCompletedEventArgs e);

    public partial class DeleteDocumentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteDocumentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // results[0] must be a boxed bool. A null element throws NullReferenceException
                // rather than reading as false.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for UserHasOrderRights.
    /// </summary>
    public delegate void UserHasOrderRightsCompletedEventHandler(object sender, UserHasOrderRightsCompletedEventArgs e);

    public partial class UserHasOrderRightsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UserHasOrderRightsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A failed or cancelled call throws here rather than yielding false. A handler
                // that treats a failure as no rights must catch the exception itself.
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetFeeInformation, whose Result is a FeesReturn.
    /// </summary>
    public delegate void GetFeeInformationCompletedEventHandler(object sender, GetFeeInformationCompletedEventArgs e);

    public partial class GetFeeInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFeeInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public FeesReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FeesReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetFeeInformation1, which carries the same FeesReturn type through its own
    /// delegate.
    /// </summary>
    public delegate void GetFeeInformation1CompletedEventHandler(object sender, GetFeeInformation1CompletedEventArgs e);

    public partial class GetFeeInformation1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetFeeInformation1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public FeesReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FeesReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for StatsByClient, whose Result is a DataTable.
    /// </summary>
    public delegate void StatsByClientCompletedEventHandler(object sender, StatsByClientCompletedEventArgs e);

    public partial class StatsByClientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StatsByClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for StatsByDistance, which also yields a DataTable returned by reference.
    /// </summary>
    public delegate void StatsByDistanceCompletedEventHandler(object sender, StatsByDistanceCompletedEventArgs e);

    public partial class StatsByDistanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal StatsByDistanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetVendorInformation, whose Result is a whole DataSet.
    /// </summary>
    public delegate void GetVendorInformationCompletedEventHandler(object sender, GetVendorInformationCompletedEventArgs e);

    public partial class GetVendorInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetVendorInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The cast does not check which tables the set holds. A handler reaching
                // Result.Tables by name or index must cope with a table being absent.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for SetVendorDefaultSoftware, whose Result is an int.
    /// </summary>
    public delegate void SetVendorDefaultSoftwareCompletedEventHandler(object sender, SetVendorDefaultSoftwareCompletedEventArgs e);

    public partial class SetVendorDefaultSoftwareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SetVendorDefaultSoftwareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetLicenseAgreement, whose Result is a LicenseAgreementReturn.
    /// </summary>
    public delegate void GetLicenseAgreementCompletedEventHandler(object sender, GetLicenseAgreementCompletedEventArgs e);

    public partial class GetLicenseAgreementCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLicenseAgreementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public LicenseAgreementReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((LicenseAgreementReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for AcceptLicenseAgreement.
    /// </summary>
    public delegate void AcceptLicenseAgreementCompletedEventHandler(object sender, AcceptLicenseAgreementCompletedEventArgs e);

    public partial class AcceptLicenseAgreementCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcceptLicenseAgreementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public ReturnBase Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Typed as ReturnBase, so an object of any class derived from it passes the cast.
                // A handler that needs derived members has to test the runtime type.
                return ((ReturnBase)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetPluginID, whose Result is an int unboxed from results[0].
    /// </summary>
    public delegate void GetPluginIDCompletedEventHandler(object sender, GetPluginIDCompletedEventArgs e);

    public partial class GetPluginIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPluginIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetPluginInfo, whose Result is a PluginInfoReturn.
    /// </summary>
    public delegate void GetPluginInfoCompletedEventHandler(object sender, GetPluginInfoCompletedEventArgs e);

    public partial class GetPluginInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPluginInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public PluginInfoReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PluginInfoReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetPluginInfoTable, which yields a DataTable rather than a
    /// PluginInfoReturn.
    /// </summary>
    public delegate void GetPluginInfoTableCompletedEventHandler(object sender, GetPluginInfoTableCompletedEventArgs e);

    public partial class GetPluginInfoTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPluginInfoTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetStateInfo, whose Result is a DataTable.
    /// </summary>
    public delegate void GetStateInfoCompletedEventHandler(object sender, GetStateInfoCompletedEventArgs e);

    public partial class GetStateInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetStateInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderCertContacts, whose Result is a DataSet.
    /// </summary>
    public delegate void GetOrderCertContactsCompletedEventHandler(object sender, GetOrderCertContactsCompletedEventArgs e);

    public partial class GetOrderCertContactsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderCertContactsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// SendEmail's handler takes the base AsyncCompletedEventArgs, since there is no result to
    /// read. The outcome is known only from Error and Cancelled, and RaiseExceptionIfNecessary
    /// cannot be called on e because it is protected.
    /// </summary>
    public delegate void SendEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Handler type for GetQuickList, whose Result is a DataTable.
    /// </summary>
    public delegate void GetQuickListCompletedEventHandler(object sender, GetQuickListCompletedEventArgs e);

    public partial class GetQuickListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetQuickListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetQuickListText. Its Result type, QuickListItemReturn, is shared with
    /// UpdateQuickListOrder and UpdateQuickListText.
    /// </summary>
    public delegate void GetQuickListTextCompletedEventHandler(object sender, GetQuickListTextCompletedEventArgs e);

    public partial class GetQuickListTextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetQuickListTextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public QuickListItemReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QuickListItemReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for UpdateQuickListOrder, which carries a QuickListItemReturn.
    /// </summary>
    public delegate void UpdateQuickListOrderCompletedEventHandler(object sender, UpdateQuickListOrderCompletedEventArgs e);

    public partial class UpdateQuickListOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateQuickListOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public QuickListItemReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QuickListItemReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for UpdateQuickListText, which carries a QuickListItemReturn as well.
    /// </summary>
    public delegate void UpdateQuickListTextCompletedEventHandler(object sender, UpdateQuickListTextCompletedEventArgs e);

    public partial class UpdateQuickListTextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateQuickListTextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public QuickListItemReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QuickListItemReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for VerifyContract, whose Result is a VerifyContractReturn.
    /// </summary>
    public delegate void VerifyContractCompletedEventHandler(object sender, VerifyContractCompletedEventArgs e);

    public partial class VerifyContractCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VerifyContractCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public VerifyContractReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((VerifyContractReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetCustomerContentPage, whose Result is a string.
    /// </summary>
    public delegate void GetCustomerContentPageCompletedEventHandler(object sender, GetCustomerContentPageCompletedEventArgs e);

    public partial class GetCustomerContentPageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCustomerContentPageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element passes the cast as null, so a handler must check for null before
                // calling string members.
                return ((string)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for UploadOrderEx. Its Result type, Status, is shared with
    /// MarkAssociatedXSiteOrderComplete and AttachDocument.
    /// </summary>
    public delegate void UploadOrderExCompletedEventHandler(object sender, UploadOrderExCompletedEventArgs e);

    public partial class UploadOrderExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadOrderExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Status Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Status)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for MarkAssociatedXSiteOrderComplete, which also yields a Status.
    /// </summary>
    public delegate void MarkAssociatedXSiteOrderCompleteCompletedEventHandler(object sender, MarkAssociatedXSiteOrderCompleteCompletedEventArgs e);

    public partial class MarkAssociatedXSiteOrderCompleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MarkAssociatedXSiteOrderCompleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Status Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Status)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetDocumentTypes, whose Result is a DataTable.
    /// </summary>
    public delegate void GetDocumentTypesCompletedEventHandler(object sender, GetDocumentTypesCompletedEventArgs e);

    public partial class GetDocumentTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetDocumentTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for AttachDocument, which yields a Status.
    /// </summary>
    public delegate void AttachDocumentCompletedEventHandler(object sender, AttachDocumentCompletedEventArgs e);

    public partial class AttachDocumentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AttachDocumentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Status Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Status)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetGuidResults, whose Result is a GuidStorageReturn.
    /// </summary>
    public delegate void GetGuidResultsCompletedEventHandler(object sender, GetGuidResultsCompletedEventArgs e);

    public partial class GetGuidResultsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetGuidResultsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public GuidStorageReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GuidStorageReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for ActivateIntegrationLink. Its Result type, IntegrationLinkReturn, is the
    /// same as DeactivateIntegrationLink's.
    /// </summary>
    public delegate void ActivateIntegrationLinkCompletedEventHandler(object sender, ActivateIntegrationLinkCompletedEventArgs e);

    public partial class ActivateIntegrationLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ActivateIntegrationLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public IntegrationLinkReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IntegrationLinkReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for DeactivateIntegrationLink, which carries an IntegrationLinkReturn.
    /// </summary>
    public delegate void DeactivateIntegrationLinkCompletedEventHandler(object sender, DeactivateIntegrationLinkCompletedEventArgs e);

    public partial class DeactivateIntegrationLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeactivateIntegrationLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public IntegrationLinkReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IntegrationLinkReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for GetOrderLink. Its Result is IntegrationReturn, a different type from the
    /// IntegrationLinkReturn of the link calls.
    /// </summary>
    public delegate void GetOrderLinkCompletedEventHandler(object sender, GetOrderLinkCompletedEventArgs e);

    public partial class GetOrderLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetOrderLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public IntegrationReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IntegrationReturn)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Handler type for IsLinkEstablished.
    /// </summary>
    public delegate void IsLinkEstablishedCompletedEventHandler(object sender, IsLinkEstablishedCompletedEventArgs e);

    public partial class IsLinkEstablishedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal IsLinkEstablishedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The result is a string, not a bool. The cast does no parsing, so a handler has
                // to interpret the text itself and check it for null.
                return ((string)(this.results[0]));
            }
        }
    }

}
