using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
    /// <summary>
    /// This checks the current mouse action and the field command and executes the proper callbacks.
    /// This way you can attach a mouse move or mouse down on a TextCommand and most commands will trigger.
    /// This also allows us to mimic the desktop's flow of enter in and out.
    /// </summary>
    internal class MouseHandler
    {
        /// <summary>
        /// Maps a mouse action paired with a command kind to the callback that handles it; a pair
        /// with no entry gets no handling.
        /// </summary>
        private readonly Dictionary<MouseActionKey, Action<MouseParams>> mouseActions;
        private ReportEngineControl reportControl;

        /// <summary>
        /// Keeps the report control so callbacks can reach the engine, its selection and the
        /// hosting control.
        /// </summary>
        public MouseHandler(ReportEngineControl reportControl)
        {
        }


        /// <summary>
        /// Handles the specific MouseAction for the specified command.
        /// </summary>
        public void HandleMouseActionForCommand(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// Fires whenever a command gets a mouse move event.
        /// </summary>
        private void BaseCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseUp(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseClick(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseDoubleClick(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// Enter, hover and leave callbacks give field commands the same in-and-out sequence as
        /// desktop controls.
        /// </summary>
        private void BaseFieldCommand_MouseEnter(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseHover(MouseParams mouseParams)
        {
        }

        private void BaseFieldCommand_MouseLeave(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// Check boxes and radio buttons share one set of down, up and move callbacks through their
        /// common base command.
        /// </summary>
        private void CheckBoxRadioButtonBaseCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void CheckBoxRadioButtonBaseCommand_MouseUp(MouseParams mouseParams)
        {
        }

        private void CheckBoxRadioButtonBaseCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseEnter(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseLeave(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void ButtonCommand_MouseUp(MouseParams mouseParams)
        {
        } 

        private void ComboBoxButtonCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void EditCommand_MouseClick(MouseParams mouseParams)
        {
        }

        private void EditCommand_MouseDoubleClick(MouseParams mouseParams)
        {
        }

        /// <summary>
        /// A triple click gets its own callback, apart from single and double clicks, through the
        /// click count carried in MouseParams.
        /// </summary>
        private void EditCommand_MouseTripleClick(MouseParams mouseParams)
        {
        }

        private void EditCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void ImageCommand_MouseDown(MouseParams mouseParams)
        {
        }

        private void ImageCommand_MouseMove(MouseParams mouseParams)
        {
        }

        private void TextCommand_MouseClick(MouseParams mouseParams)
        {
        }

        private void TextCommand_MouseMove(MouseParams mouseParams)
        {
        }
    }
}
