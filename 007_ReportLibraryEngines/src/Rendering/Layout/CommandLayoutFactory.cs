/*
 * Chooses a layout class for a report command by testing its type, most specific first, and falls
 * back to the base layout for any other command.
 */
using System.Drawing;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Layout
{
    internal static class CommandLayoutFactory
    {
        public static BaseCommandLayout CreateLayout(BaseCommand command, RectangleF location, ReportGraphics reportGraphics = null)
        {
            var decoratorCommand = command as DecoratorCommand;
            // The image test only applies to commands that are also DecoratorCommands. It runs
            // before the general decorator test so that images get their own layout.
            if (decoratorCommand is ImageCommand)
            {
                return new ImageCommandLayout(command as ImageCommand, location, reportGraphics);
            }

            if (decoratorCommand != null)
            {
                return new DecoratorCommandLayout(decoratorCommand, location, reportGraphics);
            }
            var boxCommand = command as BoxCommand;
            if (boxCommand != null)
            {
                return new BoxCommandLayout(boxCommand, location, reportGraphics);
            }

            // Any command that is neither a decorator nor a box, null included, gets the plain
            // base layout.
            var baseCommandLayout = new BaseCommandLayout(command, location, reportGraphics);

            return baseCommandLayout;
        }
    }
}
