// Names 041's files use that other parts hold under another name:
// - ShellActionEvent is 016's ShellAction, the delegate of IShell.ShellActionEvent.
// - eldefen.Mercury.Orders (imported by SearchSettings.cs) is 024's Mercury.Orders under the eldefen. spelling; it
//   holds nothing of its own here.
global using ShellActionEvent = eldefen.Common.PluginLib.ShellAction;

namespace eldefen.Mercury.Orders
{
}

// Mercury.Library.VendorManagement: the vendor software layer (VendorSoftware, ExportOrderForm) that only the orders
// view's export and delivery commands use; they are built with ORDER_ACTIONS only (see the csproj), so it holds nothing here.
namespace Mercury.Library.VendorManagement
{
}
