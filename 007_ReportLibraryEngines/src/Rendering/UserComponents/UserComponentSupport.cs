// Helpers the user components are written on: walking a part's descendants, the point/rectangle
// arithmetic of their coordinate conversions, the export data a part writes (IOHelper) and the
// footer's combo box part that GetClip looks for.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
    internal static class UserComponentExtensions
    {
        /// <summary>Runs the action on every descendant of this part (children first level, then theirs), not on the part itself.</summary>
        public static void foreach_descendant(this UserComponent a_Component, Action<UserComponent> a_Action)
        {
            foreach (UserComponent child in a_Component.Components.ToList())
            {
                a_Action(child);
                child.foreach_descendant(a_Action);
            }
        }

        /// <summary>The largest value, or 0 when there is none.</summary>
        public static int GetMaximumOrDefault(this IEnumerable<int> a_Values)
        {
            return a_Values.DefaultIfEmpty().Max();
        }

        /// <summary>The smallest value, or 0 when there is none.</summary>
        public static int GetMinimumOrDefault(this IEnumerable<int> a_Values)
        {
            return a_Values.DefaultIfEmpty().Min();
        }

        /// <summary>Multiplies both coordinates of this point by the factor, in place.</summary>
        public static void Scale(ref this PointF a_Point, double a_dFactor)
        {
            a_Point = new PointF((float)(a_Point.X * a_dFactor), (float)(a_Point.Y * a_dFactor));
        }

        /// <summary>This rectangle moved by the offset times the sign (-1 subtracts it).</summary>
        public static RectangleF Translate(this RectangleF a_Rect, PointF a_Offset, int a_nSign)
        {
            return new RectangleF(a_Rect.X + a_nSign * a_Offset.X, a_Rect.Y + a_nSign * a_Offset.Y, a_Rect.Width, a_Rect.Height);
        }

        public static PointF Translate(this PointF a_Point, PointF a_Offset, int a_nSign)
        {
            return new PointF(a_Point.X + a_nSign * a_Offset.X, a_Point.Y + a_nSign * a_Offset.Y);
        }

        public static Point Translate(this Point a_Point, Point a_Offset, int a_nSign)
        {
            return new Point(a_Point.X + a_nSign * a_Offset.X, a_Point.Y + a_nSign * a_Offset.Y);
        }
    }

    public static class IOHelper
    {
        /// <summary>
        /// Writes these name/value pairs into the part's export data (the values the report keeps for
        /// it, e.g. its z_index); true when a value changed.
        /// </summary>
        public static bool SetUserComponentExportData(UserComponent a_Component, NameValueCollection a_Values)
        {
            bool changed = false;
            foreach (string name in a_Values.AllKeys)
            {
                if (a_Component.ExportData[name] != a_Values[name])
                {
                    a_Component.ExportData[name] = a_Values[name];
                    changed = true;
                }
            }
            return changed;
        }
    }

    /// <summary>The combo box part of the report footer (UserComponent.GetClip keeps parts clear of it).</summary>
    public class AppComboBoxControl : UserComponent
    {
        public AppComboBoxControl(ReportEngineControl reportEngineControl) : base(reportEngineControl)
        {
        }
    }
}
