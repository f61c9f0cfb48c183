using System;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// A message of the UAD parser about a field it parsed or built (OnUADParserMessage).
    /// </summary>
    public class ParserMessageEventArgs : EventArgs
    {
        public ParserMessageEventArgs(string strFieldName, string strMessage)
        {
            FieldName = strFieldName;
            Message = strMessage;
        }

        public string FieldName { get; private set; }
        public string Message { get; private set; }
    }
}
