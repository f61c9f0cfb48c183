/*
 * Holds a layout rectangle and calls a virtual hook whenever that rectangle actually changes.
 */
using ReportLibrary.Engines.Reporting.Commands;
using System.Runtime.CompilerServices;
using System.Drawing;


namespace ReportLibrary.Engines.Rendering.Layout
{
    internal class BaseCommandLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseCommandLayout(RectangleF bounds)
        {
            Bounds = bounds;
        }

        private RectangleF bounds;

        public RectangleF Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return bounds;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equal values are ignored, so OnBoundsChanged runs only on a real change. The
                // constructor also goes through this setter, so a non-empty initial rectangle
                // fires the override before a derived constructor body runs.
                if (bounds != value)
                {
                    bounds = value;
                    OnBoundsChanged();
                }

            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to react to new bounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnBoundsChanged()
        { }
    }
}
