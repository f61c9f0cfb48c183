/*
 * Shows a product message as an information box with a single OK button, picking the dialog
 * overload by message kind and size, and passes back what the shared MessageBox returns.
 */
using eldefen.Common.ProductMessages;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Library
{
    class XSDMessages
    {
        /// <summary>
        /// Only TextMessage and HTMLMessage are shown; any other type, or null, fails both is
        /// checks and returns false without showing anything.
        /// </summary>
        public static bool Show(eldefen.Common.ProductMessages.Message oMessage, Form oParent)
        {
            if (oMessage is TextMessage)
            {
                return (ShowText((TextMessage)oMessage, oParent));
            }
            else if (oMessage is HTMLMessage)
            {
                return (ShowHTML((HTMLMessage)oMessage, oParent));
            }

            return (false);
        }

        private static bool ShowText(TextMessage oMessage, Form oParent)
        {
            // A positive height selects the sized overload with the message width; zero or a
            // negative height falls back to the default-size box.
            if (oMessage.MessageHeight > 0)
                return (eldefen.XSitesDesktop.Common.MessageBox.Show(oMessage.MessageText, oMessage.MessageTitle, ""
                    , oMessage.MessageHeight, oMessage.MessageWidth
                    , MessageBoxButtons.OK, MessageBoxIcon.Information
                    , oParent));
            else
                return (eldefen.XSitesDesktop.Common.MessageBox.Show(oMessage.MessageText, oMessage.MessageTitle
                    , MessageBoxButtons.OK, MessageBoxIcon.Information
                    , oParent));
        }

        /// <summary>
        /// Always uses the sized overload, even when the height is zero.
        /// </summary>
        private static bool ShowHTML(HTMLMessage oMessage, Form oParent)
        {
            string text = oMessage.MessageText;

            return (eldefen.XSitesDesktop.Common.MessageBox.Show(text, oMessage.MessageTitle, ""
                , oMessage.MessageHeight, oMessage.MessageWidth, MessageBoxButtons.OK, MessageBoxIcon.Information
                , oParent));
        }
    }
}
