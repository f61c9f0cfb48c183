/*
 * Marks a property or field a form script may set, recording its value type, whether it is
 * required, and optionally a default, a numeric Min/Max range or a scriptable flag; each wider
 * constructor chains to the two-argument one.
 */
using System;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Describes a command member that a form script may set: its value type, whether it is
    /// required, and its default or range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class RefCmdInfoAttribute : Attribute
    {
        public enum CmdValTypes { String, Float, Integer, Boolean, Enum, Color }
        public enum CmdRequired { Optional, Required }

        public RefCmdInfoAttribute(CmdValTypes a_ValType, CmdRequired a_Required)
        {
            ValType = a_ValType;
            Required = a_Required;
        }

        public RefCmdInfoAttribute(CmdValTypes a_ValType, CmdRequired a_Required, string a_strDefault)
            : this(a_ValType, a_Required)
        {
            Default = a_strDefault;
        }

        /// <summary>
        /// Sets a range and the Scriptable flag but no default, so Default stays null.
        /// </summary>
        public RefCmdInfoAttribute(CmdValTypes a_ValType, CmdRequired a_Required, bool a_bScriptable, double a_dMin, double a_dMax)
            : this(a_ValType, a_Required)
        {
            Scriptable = a_bScriptable;
            Min = a_dMin;
            Max = a_dMax;
        }

        /// <summary>
        /// Here Default holds a boxed double, while the string constructor stores a string, so
        /// readers must check its type.
        /// </summary>
        public RefCmdInfoAttribute(CmdValTypes a_ValType, CmdRequired a_Required, double a_dMin, double a_dMax, double a_dDefault)
            : this(a_ValType, a_Required)
        {
            Min = a_dMin;
            Max = a_dMax;
            Default = a_dDefault;
        }

        public CmdValTypes ValType { get; private set; }
        public CmdRequired Required { get; private set; }
        public object Default { get; private set; }
        public bool Scriptable { get; private set; }
        /// <summary>
        /// Min and Max stay 0 unless one of the range constructors set them.
        /// </summary>
        public double Min { get; private set; }
        public double Max { get; private set; }
    }
}
