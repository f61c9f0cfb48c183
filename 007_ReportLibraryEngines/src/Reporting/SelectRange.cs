/*
 * Describes an interactive text selection as a start position and a length, built empty or from
 * both values.
 */
namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Interactive Selection containers
    /// </summary>
    public class SelectRange
    {
        #region MEMBER VARIABLES
        /// <summary>
        /// The index where the selection begins.
        /// </summary>
        private int m_iSelectionStart;
        /// <summary>
        /// The number of characters selected from the start.
        /// </summary>
        private int m_iSelectionLength;
        #endregion MEMBER VARIABLES

        #region PROPERTIES
        public int SelectionStart
        {
            get{ return 0; }
            set{}
        }

        public int SelectionLength
        {
            get{ return 0; }
            set {}
        }
        #endregion PROPERTIES

        #region LOCAL DEFINED METHODS
        public SelectRange()
        {
        }

        public SelectRange(int a_iSelectionStart, int a_iSelectionLength)
        {
        }
        #endregion LOCAL DEFINED METHODS
    }
}
