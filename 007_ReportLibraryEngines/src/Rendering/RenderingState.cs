using eldefen.Library.ReportingControls;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>What a field's drop-down needs from the control that edits it.</summary>
    public class RenderingState
    {
        public RenderingState(ReportEngineControl a_EditController)
        {
            EditController = a_EditController;
        }

        /// <summary>The control that opened the drop-down and takes its choice.</summary>
        public ReportEngineControl EditController { get; private set; }

        public RollEditMode EditorMode { get; set; }
    }
}
