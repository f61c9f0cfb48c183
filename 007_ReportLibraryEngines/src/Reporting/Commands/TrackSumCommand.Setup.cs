using System.Diagnostics;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class TrackSumCommand
    {
        /// <summary>
        /// Counts and reports the problems met while the command is set up; a reported problem
        /// is ignored and loading goes on.
        /// </summary>
        private class ErrorStatistics
        {
            public int ConsecutiveErrorsEncountered;

            public bool LogErrorEncounteredDuringEngineRun(string a_strMessage)
            {
                ConsecutiveErrorsEncountered++;
                Trace.WriteLine("TrackSum: " + a_strMessage);
                return true;
            }
        }

        private readonly ErrorStatistics CurrentErrorStatisticsInstance = new ErrorStatistics();

        /// <summary>
        /// True when the form holds a field of that name.
        /// </summary>
        private bool Structure_ID_Exists(string a_strFieldName)
        {
            return a_strFieldName != null && FormCommand != null && FormCommand.FieldRelaxedNameList.ContainsKey(a_strFieldName);
        }
    }

    internal static class TrackSumFormExtensions
    {
        /// <summary>
        /// The form's field command of that name, or null.
        /// </summary>
        public static BaseCommand FindCommandInCache(this FormCommand a_Form, string a_strFieldName)
        {
            BaseCommand command;
            return a_strFieldName != null && a_Form.FieldRelaxedNameList.TryGetValue(a_strFieldName, out command) ? command : null;
        }

        /// <summary>
        /// A sum field can be set up when every tracked field is on the form and the sum field
        /// does not track itself.
        /// </summary>
        public static bool FinishFieldSetup(this FormCommand a_Form, EditCommand a_SumField, string[] a_astrTrackedFields)
        {
            foreach (string strName in a_astrTrackedFields)
                if (a_Form.FindCommandInCache(strName) == null || a_Form.FindCommandInCache(strName) == a_SumField)
                    return false;
            return true;
        }
    }
}
