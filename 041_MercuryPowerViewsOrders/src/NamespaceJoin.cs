// Names 041's files use that other parts hold under another name:
// - ShellActionEvent is 016's ShellAction, the delegate of IShell.ShellActionEvent.
// - eldefen.Mercury.Orders (imported by SearchSettings.cs) is 024's Mercury.Orders under the eldefen. spelling; here it
//   holds only the Update Client command's SelectAgencyDialog (Orders.Commands.cs).
global using ShellActionEvent = eldefen.Common.PluginLib.ShellAction;
// Configuration (the orders view's default and listed delivery plug-ins) is 037's AvailablePluginConfiguration.
global using Configuration = Mercury.DeliveryPlugin.Common.Configuration.AvailablePluginConfiguration;

namespace eldefen.Mercury.Orders
{
}
