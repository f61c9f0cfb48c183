/*
 * Picks and caches a keyboard handler for each kind of report command and tells the host control
 * which keys and characters it wants to receive itself. Before passing a key action to the cached
 * handler, it sets the control's date entry mode when the action comes from an in-process mobile
 * floating command field. All the per-type handlers and the date mode share the one report engine
 * control given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ReportLibrary.Engines.Reporting.Commands;
using AppContext = ReportLibrary.Engines.Contexts.ApplicationContext;

namespace ReportLibrary.Engines.Rendering.Input
{
    internal class KeyboardHandler
    {
        private readonly ReportEngineControl reportEngineControl;
        private readonly CommandKeyboardHandler defaultHandler;
        private readonly Dictionary<Type, CommandKeyboardHandler> handlers;

        public KeyboardHandler(ReportEngineControl reportEngineControl)
        {
            // A handler with no control cannot create the per-type handlers, so a null control
            // fails here rather than at the first key press.
            if (reportEngineControl == null)
            {
                throw new ArgumentNullException("reportEngineControl");
            }

            this.reportEngineControl = reportEngineControl;
            // Starts empty; one CommandKeyboardHandler per concrete command type is added lazily
            // by HandleKeyboardActionForCommand.
            this.handlers = new Dictionary<Type, CommandKeyboardHandler>();
            this.defaultHandler = new CommandKeyboardHandler(reportEngineControl);
        }

        public bool IsInputKey(Keys keyData)
        {
            // Matches the whole keyData value, modifiers included: Shift+Tab is Keys.Tab |
            // Keys.Shift, so it does not equal Keys.Tab and returns false.
            switch (keyData)
            {
                case Keys.Back:
                case Keys.Escape:
                case Keys.Enter:
                case Keys.Tab:
                    return true;
            }

            return false;
        }

        public bool IsInputChar(char charCode)
        {
            // Covers backspace, carriage return, line feed, tab and code 27. Every other character
            // returns false.
            switch (charCode)
            {
                case '\b':
                case '\r':
                case '\n':
                case '\t':
                case (char)27:
                    return true;
            }

            return false;
        }

        public void HandleKeyboardActionForCommand(KeyboardParams kbParams)
        {
            if (kbParams == null)
            {
                throw new ParameterValidationException("kbParams", ParameterValidationFailureType.IsNull);
            }

            // A null command is ignored without error, unlike a null kbParams.
            if (kbParams.Command == null)
            {
                return;
            }

            CommandKeyboardHandler commandKeyboardHandler = null;

            var keyDataCommand = kbParams.Command as ReportLibrary.Engines.Reporting.Commands.KeyDataCommand;
            // Key actions whose command is a KeyDataCommand are dropped: no handler is created and
            // the date mode is left unchanged.
            if (keyDataCommand != null)
            {
                return;
            }

            if (handlers == null)
            {
                throw new FieldValidationException("handlers", FieldValidationFailureType.IsNull);
            }

            // The cache key is the runtime type, so two commands of the same concrete class share
            // one handler and its state.
            var handlerKey = kbParams.Command.GetType();
            if (handlers.ContainsKey(handlerKey))
            {
                commandKeyboardHandler = handlers[handlerKey];
            }

            if (commandKeyboardHandler == null)
            {
                commandKeyboardHandler = new CommandKeyboardHandler(reportEngineControl);
                handlers[handlerKey] = commandKeyboardHandler;
            }

            // kbParams.KeyDataCommand is read separately from kbParams.Command. Date mode changes
            // only when both the floating-field flag is set and KeyDataCommand is non-null.
            if (kbParams.IsInProcessMobileFloatingCommandField)
            {
                if (kbParams.KeyDataCommand != null)
                {
                    if (kbParams.KeyDataCommand.IsDateFormat)
                    {
                        // Short style sets FullDateEntryShown to true and chooses PartialDate. Any
                        // other style sets it to false and chooses FullDate. A non-date
                        // KeyDataCommand resets the mode to Unknown.
                        var shortStyle =
                            kbParams.KeyDataCommand.DatePresentationStyle == DatePresentationStyle.Short;
                        AppContext.ApplicationContextInstance.FullDateEntryShown = shortStyle;
                        reportEngineControl.DateEntryMode = shortStyle
                            ? DateEntryMode.PartialDate
                            : DateEntryMode.FullDate;
                    }
                    else
                    {
                        reportEngineControl.DateEntryMode = DateEntryMode.Unknown;
                    }
                }
            }

            // The date entry mode is already updated when the delegated handler runs.
            commandKeyboardHandler.HandleKeyboardActionForCommand(kbParams);
        }
    }
}
