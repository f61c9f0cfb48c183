using System;
using Mercury.DeliveryPlugin.Common.Configuration;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common.Model;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Implementation helper for the controller portion of the destination plugin.
    /// </summary>
    /// <remarks>
    /// This class is created when a plugin is instanciated by the PluginManager.  This class must be constructed with the IDeliveryPluginHost parameter
    /// and any clean way you want to construct it.  Derived classes will likely need it to set up custom variables and attributes needed by the class.
    /// </remarks>
    public abstract partial class DestinationPluginControllerBase
    {
        /// <summary>
        /// Initializes the base controller for the plugin.
        /// </summary>
        /// <param name="host">The host reference that this controller can communicate with.</param>
        public DestinationPluginControllerBase( IDeliveryPluginHost host )
        {
            this.Host = host;
        }

        /// <summary>
        /// Returns the IDeliveryPlugin host instance in use.
        /// </summary>
        protected IDeliveryPluginHost Host { get; private set; }
        
        /// <summary>
        /// A destination plugin must implement the Send method, and perform the whole delivery.
        /// </summary>
        public abstract void Send();
       
        /// <summary>
        /// Records a failed delivery on the host, prefixing the exception message so the host sees
        /// the cause; the exception must not be null.
        /// </summary>
        protected virtual void SetDeliveryFailure( Exception ex )
        {
            this.Host.SetValue( DeliveryReturnFlags.FAILED_DELIVERY, "Exception occurred while attempting the delivery: " + ex.Message );
        }

        protected virtual void SetDeliverySuccess()
        {
            this.Host.SetValue( DeliveryReturnFlags.DELIVERED );
        }

        /// <summary>
        /// Picks one of two host actions: with any override opportunities the review e-mail action
        /// runs, otherwise report validation runs while a simple status form is held open.
        /// </summary>
        protected void SendReviewEmail( UarrOverrideRequestData overrideData, string strXrvPath, string strOrderNumber )
        {
            // don't allow override requests if the UAR based order did not request any override opportunities
            if ( overrideData.Opportunities.Count > 0 )
            {
                // tell the host to send it using its own common API
                this.Host.ExecuteActionRequest( DeliveryActionName.ReviewUarrEmail, overrideData );

            }
            else
            {
                // show the user a "Submit or Cancel" dialog with a SIMPLE status indicator form like the NID delivery
                using ( SimpleStatusForm sf = new SimpleStatusForm( strOrderNumber, "Order Complete" ) )
                {
                    // The status form is disposed as soon as this call returns, so it only lives
                    // for the length of the validation request.
                    this.Host.ExecuteActionRequest( DeliveryActionName.ValidateAppraisalReport, strXrvPath );
                }
            }
        }

        /// <summary>
        /// Method handles any source state overrides or processing before delivery stage.
        /// </summary>
        /// <param name="deliveryReturnFlags">Data giving information about the state of a delivery.</param>
        /// <param name="xapBuilderReturn">Flag indicating the result of the XAP builder step.</param>
        public virtual DestinationValidationState ValidateState( DeliveryReturnFlags deliveryReturnFlags, DeliveryReturnFlags.XapBuilderReturns xapBuilderReturn )
        {
            // The default state has Handled false and no Exception, leaving the source state
            // untouched unless a derived class overrides this.
            return new DestinationValidationState();
        }

        /// <summary>
        /// Method performs various source based checks and performs the actual send.
        /// </summary>
        public virtual void PerformSend()
        {
            // Derived classes can override this to run checks before or instead of calling Send.
            this.Send();
        }
    }
}
