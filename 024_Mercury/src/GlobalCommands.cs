using System.Web;
using System.Windows.Forms;

using eldefen.Network;
using eldefen.Common;
using eldefen.Common.Interop;
using eldefen.Common.Messaging;
