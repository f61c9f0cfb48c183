#region Namespaces.

using System;
#endregion

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Contains information about a <see cref="CompHeader.Navigated"/> event.
    /// </summary>
    public class CompHeaderNavigationEventArgs : EventArgs
    {
        #region Fields.
        private CompHeaderNavigationType type;
        #endregion

        #region Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="CompHeaderNavigationEventArgs"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public CompHeaderNavigationEventArgs(CompHeaderNavigationType type)
        {
            // Type is fixed at construction; its private setter leaves it read-only to handlers.
            this.type = type;
        }
        #endregion

        /// <summary>
        /// A navigation to a comp number (Navigation CompNumber, Value the number).
        /// </summary>
        public CompHeaderNavigationEventArgs(CompHeaderNavigation navigation, int value)
        {
            Navigation = navigation;
            Value = value;
        }

        #region Public properties.

        public CompHeaderNavigation Navigation { get; private set; }

        public int Value { get; private set; }

        /// <summary>
        /// Gets the navigation type.
        /// </summary>
        /// <value>The type.</value>
        public CompHeaderNavigationType Type
        {
            get { return this.type; }
            private set { this.type = value; }
        }
        #endregion
    }
}
