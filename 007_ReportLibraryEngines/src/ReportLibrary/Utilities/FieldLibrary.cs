using System;
using System.Collections.Generic;

namespace ReportLibrary.Fields
{
    /// <summary>
    /// The library of field expressions: each expression id (a field's targetExpressionId) has a
    /// dotted name such as "Comps.Address" or "CheckShaded.Grp09.Yes". Names are registered by the
    /// form loader (Register) and looked up by id.
    /// </summary>
    public static class FieldLibrary
    {
        private static readonly Dictionary<int, string> s_Names = new Dictionary<int, string>();

        public static class None
        {
            public const int TargetExpressionId = 0;
        }

        public static class CheckShaded
        {
            public const string Grp09 = "CheckShaded.Grp09";
            public const string Grp10 = "CheckShaded.Grp10";
        }

        public static class Comps
        {
            public const string IdName = "Comps.";
        }

        public static void Register(int a_iExpressionId, string a_strName)
        {
            lock (s_Names)
                s_Names[a_iExpressionId] = a_strName;
        }

        public static string GetName(int a_iExpressionId)
        {
            lock (s_Names)
                return s_Names.TryGetValue(a_iExpressionId, out string name) ? name : null;
        }

        /// <summary>
        /// True when the expression's name starts with the given name (a group or a full name).
        /// </summary>
        public static bool IsExpressionId(int a_iExpressionId, string a_strName)
        {
            string name = GetName(a_iExpressionId);
            return name != null && name.StartsWith(a_strName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsExpressionId(int a_iExpressionId, string[] a_astrNames)
        {
            foreach (string n in a_astrNames)
                if (IsExpressionId(a_iExpressionId, n))
                    return true;
            return false;
        }
    }
}
