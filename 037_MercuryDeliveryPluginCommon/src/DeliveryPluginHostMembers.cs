using System;
using System.Collections.Generic;
using System.Drawing;

namespace Mercury.DeliveryPlugin.Common
{
    public partial interface IDeliveryPluginHost
    {
        /// <summary>The controller of the plug-in whose pages the host shows.</summary>
        DeliveryPluginController CurrentPluginController { get; set; }

        /// <summary>Removes every plug-in page panel from the host's window.</summary>
        void DiscardAllPanels();

        /// <summary>Records a delivery result (a DeliveryReturnFlags value) with its message.</summary>
        void SetValue(string strKey, string strValue = null);

        /// <summary>Asks the host to run one of its common actions (DeliveryActionName).</summary>
        void ExecuteActionRequest(string strActionName, object argument);
    }

    /// <summary>The host's common actions that a destination plug-in can request.</summary>
    public static class DeliveryActionName
    {
        public const string ReviewUarrEmail = "ReviewUarrEmail";
        public const string ValidateAppraisalReport = "ValidateAppraisalReport";
    }

    public partial class DeliveryReturnFlags
    {
        public const string FAILED_DELIVERY = "FAILED_DELIVERY";
        public const string DELIVERED = "DELIVERED";
    }

    public abstract partial class DeliveryPluginPageBase
    {
        public string PageTitle { get; set; }
        public Image LogoImage { get; set; }

        /// <summary>Creates the page's view once; the controller composes each imported page this way.</summary>
        internal void Compose()
        {
            if (m_view == null)
                m_view = CreateView();
        }
    }

    public abstract partial class SourcePluginControllerBase
    {
        /// <summary>Lets the controller set up its integration pages; nothing by default.</summary>
        public virtual void InitializePages()
        {
        }
    }

    public abstract partial class DestinationPluginControllerBase
    {
        /// <summary>Lets the controller set up its integration pages; nothing by default.</summary>
        public virtual void InitializePages()
        {
        }
    }

    public partial class SimpleStatusForm
    {
        public SimpleStatusForm(string strProgressText, string strHeaderText)
            : this()
        {
            lblStatus.Text = strProgressText;
            pnlStatus.HeaderText = strHeaderText;
        }
    }

    public enum CheckedOperationType
    {
        Cancel,
        Error
    }

    public static class CheckedUserMessage
    {
        public const string UNEXPECTED_ERROR = "An unexpected error occurred.";
    }

    /// <summary>
    /// An operation that ended for a reason the user is told about: its message for the user and,
    /// for an error, the exception behind it.
    /// </summary>
    public class AlaCheckedOperationException : Exception
    {
        public string UserMessage { get; private set; }

        public AlaCheckedOperationException(string strMessage, string strUserMessage)
            : base(strMessage)
        {
            UserMessage = strUserMessage;
        }

        public AlaCheckedOperationException(string strUserMessage, string strOperation, Exception innerException)
            : base(strOperation + ": " + innerException.Message, innerException)
        {
            UserMessage = strUserMessage;
        }

        public static string BuildMessage(CheckedOperationType type, string strDetail)
        {
            string strMessage = type == CheckedOperationType.Cancel ? "The operation was cancelled." : CheckedUserMessage.UNEXPECTED_ERROR;
            return String.IsNullOrEmpty(strDetail) ? strMessage : strMessage + " " + strDetail;
        }
    }
}

namespace Mercury.DeliveryPlugin.Common.Model
{
    public sealed partial class UarrOverrideRequestData
    {
        /// <summary>The override opportunities the order offers.</summary>
        public List<string> Opportunities { get; } = new List<string>();
    }
}
