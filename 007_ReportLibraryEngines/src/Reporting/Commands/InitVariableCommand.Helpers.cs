using System;
using System.Collections.Generic;
using System.Text;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class InitVariableCommand
    {
        /// <summary>
        /// Flags of a variable: its value is updated from elsewhere (script part, share), and
        /// errors are not reported while the parameter stack is ignored.
        /// </summary>
        private enum CAttrs
        {
            CA_HasValueUpdates,
            CA_IGNORE_PARAMETER_STACK
        }

        private static ThreadSafeList<Type> sm_AllowedSubCommandTypes;

        private readonly HashSet<CAttrs> m_CAttrs = new HashSet<CAttrs>();

        private object m_Value;

        /// <summary>
        /// Raised with the notice type (ValueUpdatesAttribute) when the value was updated.
        /// </summary>
        public event Action<InitVariableCommand, Type> CommandNotice;

        private void SetCAttr(CAttrs a_Attr, bool a_bSet)
        {
            if (a_bSet)
                m_CAttrs.Add(a_Attr);
            else
                m_CAttrs.Remove(a_Attr);
        }

        private bool GetCAttr(CAttrs a_Attr)
        {
            return m_CAttrs.Contains(a_Attr);
        }

        private void SendCommandNotice(Type a_NoticeType)
        {
            CommandNotice?.Invoke(this, a_NoticeType);
        }

        /// <summary>
        /// A variable name script can use: characters other than letters, digits, '_' and '$'
        /// become '_'; the name as given comes back in ar_strOriginal.
        /// </summary>
        private static string FixIllegalNames(string a_strName, out string ar_strOriginal)
        {
            ar_strOriginal = a_strName;
            StringBuilder sb = new StringBuilder(a_strName.Length);
            foreach (char c in a_strName)
                sb.Append(char.IsLetterOrDigit(c) || c == '_' || c == '$' ? c : '_');
            return sb.ToString();
        }

        private static Type ResultTypeOf(ScriptPart a_ScriptPart)
        {
            switch (a_ScriptPart.DataType)
            {
                case ScriptPart.DataTypes.Double: return typeof(double);
                case ScriptPart.DataTypes.Int: return typeof(long);
                case ScriptPart.DataTypes.Boolean: return typeof(bool);
                default: return typeof(string);
            }
        }
    }

    /// <summary>
    /// The notice a variable sends when its value was updated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ValueUpdatesAttribute : Attribute
    {
    }

    /// <summary>
    /// The value of an edit content as a variable sees it: its text.
    /// </summary>
    internal static class EditContentValueExtensions
    {
        public static Type GetEditContentType(this EditContent a_Content)
        {
            return typeof(string);
        }

        public static object GetValue(this EditContent a_Content)
        {
            return a_Content.GetText();
        }
    }
}
