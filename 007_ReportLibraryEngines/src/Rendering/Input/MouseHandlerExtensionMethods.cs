/*
 * Builds MouseActionKey values from a command's runtime type plus a mouse action and click count.
 * The two narrower helpers forward to CreateMouseKey.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
    internal static class MouseHandlerExtensionMethods
    {
        internal static MouseActionKey CreateMouseKey(this BaseCommand command, MouseAction action, MouseClickCount clickCount = MouseClickCount.None)
        {
            // Every command of the same concrete class yields an equal type part of the key.
            return new MouseActionKey(command.GetType(), action, clickCount);
        }

        internal static MouseActionKey CreateMouseKeyForAction(this BaseCommand command, MouseAction action)
        {
            return CreateMouseKey(command, action);
        }

        internal static MouseActionKey CreateMouseKeyForClick(this BaseCommand command, MouseClickCount clickCount)
        {
            // The action is fixed to Click, and only the click count varies.
            return CreateMouseKey(command, MouseAction.Click, clickCount);
        }
    }
}
