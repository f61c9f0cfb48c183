using System;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>What kind of form control a command is (pages, calculation blocks).</summary>
    public enum ReportFormControlClassifications
    {
        None,
        PageCommand,
        CalculationCommand
    }

    /// <summary>The order a page links its fields for tabbing: along the rows or down the columns.</summary>
    public enum TrackTabDirections
    {
        TrackTabDirectionLeftToRight,
        TrackTabDirectionTopToBottom
    }

    /// <summary>Names of the page attributes in a form file.</summary>
    public static class XmlCommand
    {
        public const string AttributeShowInTOC = "showintoc";
        public const string AttributeTitle = "title";
        public const string AttributeIconKey = "iconkey";
        public const string AttributeFormSplit = "formsplit";
    }

    /// <summary>Date helpers: an unset date is DateTime.MinValue.</summary>
    public static class DateHelp
    {
        public static bool IsNull(DateTime a_dt)
        {
            return a_dt == DateTime.MinValue;
        }
    }

    public static class Handy
    {
        /// <summary>A percentage (0 to 100) as a fraction (0 to 1).</summary>
        public static float RequiredPercentToProperFloat(int a_iPercent)
        {
            return Math.Max(0, Math.Min(100, a_iPercent)) / 100f;
        }
    }

    /// <summary>The page watermark.</summary>
    public static class WatermarkCommand
    {
        /// <summary>Watermark transparency in percent; the standard watermark is drawn half transparent.</summary>
        public static class WatermarkTransparency
        {
            public const int CStandard = 50;
        }
    }
}

namespace ReportLibrary.Engines.Reporting.Commands
{
    public static class FieldUtilities
    {
        /// <summary>The text, or "Unknown" when it is blank (quoted when asked).</summary>
        public static string CnUnknownIfBlank(this string a_strValue, bool a_bQuoted)
        {
            if (string.IsNullOrWhiteSpace(a_strValue))
                return "Unknown";
            return a_bQuoted ? "'" + a_strValue + "'" : a_strValue;
        }

        /// <summary>A field's own name: a qualified name ("Form.Field") without its qualifier.</summary>
        public static string GetFieldName(string a_strCommandName)
        {
            if (a_strCommandName == null)
                return null;
            int iDot = a_strCommandName.LastIndexOf('.');
            return (iDot >= 0) ? a_strCommandName.Substring(iDot + 1) : a_strCommandName;
        }
    }
}

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>Something a script hands back that holds a value (a variable, a field).</summary>
    public interface IValueable
    {
        object ObjectValue { get; }
    }

    /// <summary>An internal error of the report engine, with where it happened.</summary>
    public class U4BasicReportingException : System.Exception
    {
        public enum ExceptionCauses
        {
            InternalError,
            InvalidData
        }

        public U4BasicReportingException(ExceptionCauses a_Cause, string a_strClassName, int a_iLine, string a_strMessage)
            : base(string.Format("{0} ({1}, line {2}): {3}", a_Cause, a_strClassName, a_iLine, a_strMessage))
        {
            Cause = a_Cause;
        }

        public ExceptionCauses Cause { get; private set; }

        /// <summary>The source line of the caller (0 when the build has no line information).</summary>
        public static int LineNum()
        {
            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(1, true);
            return sf.GetFileLineNumber();
        }
    }

    /// <summary>Trace output of the text sizing code.</summary>
    public static class PressSizing
    {
        public static class Trace
        {
            public static void WriteLine(string a_strText)
            {
                System.Diagnostics.Trace.WriteLine(a_strText, "PressSizing");
            }
        }
    }
}
