/*
 * Declares the selection state of a report. It holds a selection mode, start, end and single-field
 * start points, the last start and end pages, a list of fully selected pages, a Guid-keyed
 * dictionary of commands, two activity flags and a count. Callers get, add, remove or toggle
 * commands for a given owner Guid. CreateSelectionAreaForPage builds a SelectionArea for one page
 * from the page display list and the engine's select and filter modes.
 */
using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Tracks the commands and pages that are currently selected
    /// </summary>
    public class Selection
    {
        #region ENUMS
        /// <summary>
        /// Values are set explicitly, so SingleCommand (0) is also the default for an unset field
        /// of this type.
        /// </summary>
        public enum SelectionModes
        {
            SingleCommand = 0,
            ReportStartToEnd = 1,
            ReportToggle = 2,
        }
        #endregion ENUMS

        #region MEMBER VARIABLES
        private SelectionModes m_SelectionMode;
        private SelectionPoint m_StartPoint;
        private SelectionPoint m_EndPoint;
        /// <summary>
        /// A start point kept apart from m_StartPoint, for selections that stay within a single
        /// field.
        /// </summary>
        private SelectionPoint m_SingleFieldStartPoint;
        private PageCommand m_LastStartPage;
        private PageCommand m_LastEndPage;
        private List<PageCommand> m_FullySelectedPages;
        /// <summary>
        /// Commands are keyed by Guid, so a command can appear under one key at most.
        /// </summary>
        private Dictionary<Guid, BaseCommand> m_SelectedCommands;
        private bool m_bActivelyMonitoring;
        private bool m_bActivelySelectingCommands;
        /// <summary>
        /// A separate count, kept in its own field apart from the dictionary.
        /// </summary>
        private int m_iSelectionCount;
        #endregion MEMBER VARIABLES

        #region PROPERTIES
        public SelectionPoint StartPoint
        {
            get{ return null; }
            set{}
        }

        public SelectionPoint SingleFieldStartPoint
        {
            get{ return null; }
            set{}
        }

        public SelectionPoint EndPoint
        {
            get{ return null; }
            set{}
        }

        public bool CanReportOnMouseMove
        {
            get{ return false; }
        }

        public bool MouseMoved
        {
            get{ return false; }
        }
        #endregion PROPERTIES

        public void CalculateSelectionMode()
        {
        }

        public Dictionary<Guid, BaseCommand> SelectedCommands
        {
            get{ return null; }
            set{}
        }

        public bool IsSelectionSize()
        {
            return false;
        }

        public int SelectionCount
        {
            get{ return 0; }
            set{}
        }

        public bool ActivelyMonitoring
        {
            get{ return false; }
            set{}
        }

        public bool ActivelySelectingCommands
        {
            get{ return false; }
            set{}
        }

        public PageCommand LastStartPage
        {
            get{ return null; }
            set{}
        }

        public PageCommand LastEndPage
        {
            get{ return null; }
            set{}
        }

        public List<PageCommand> FullySelectedPages
        {
            get{ return null; }
            set{}
        }

        public SelectionModes SelectionMode
        {
            get{ return SelectionModes.SingleCommand; }
            set{}
        }

        #region LOCAL DEFINED METHODS
        public Selection()
        {
        }

        /// <summary>
        /// Differs from GetSelectedCommands only by its name; both take just the owner Guid.
        /// </summary>
        public List<BaseCommand> GetSelectedCommandsByOrder(Guid a_gOwnerID)
        {
            return null;
        }

        public List<BaseCommand> GetSelectedCommands(Guid a_gOwnerID)
        {
            return null;
        }

        /// <summary>
        /// The extra flag sits beside the owner Guid and shares its name with the
        /// ActivelyMonitoring property.
        /// </summary>
        public List<BaseCommand> GetSelectedCommands(Guid a_gOwnerID, bool a_bForceOverrideActiveMonitoring)
        {
            return null;
        }

        /// <summary>
        /// Takes the page, the display list of pages, and the engine's SelectModes and
        /// SelectionFilterModes, and returns a SelectionArea.
        /// </summary>
        public SelectionArea CreateSelectionAreaForPage(PageCommand a_Page, List<PageCommand> a_PageDisplayList,
            ReportEngine.SelectModes a_SelectionMode, ReportEngine.SelectionFilterModes a_FilterMode)
        {
            return null;
        }

        /// <summary>
        /// Add, remove and toggle all take the same owner Guid and command pair.
        /// </summary>
        public void AddCommand(Guid a_gOwnerID, BaseCommand a_Command)
        {
        }

        public void RemoveCommand(Guid a_gOwnerID, BaseCommand a_Command)
        {
        }

        public void ToggleCommand(Guid a_gOwnerID, BaseCommand a_Command)
        {
        }
        #endregion LOCAL DEFINED METHODS
    }
}
