namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The edit field a page holds in place of an older TextFieldCommand.
    /// </summary>
    public class GenericEditCommand : EditCommand
    {
        public GenericEditCommand()
        {
        }

        public GenericEditCommand(TextFieldCommand a_TextField)
        {
        }

        /// <summary>
        /// An edit field's horizontal alignment from a form value: an alignment, its number, or
        /// its name (also "HorzAligns.Center" or the first letter, L C R J); anything else is Left.
        /// </summary>
        public static HorzAligns ConvertObjectToEditCommandHAlign(object a_Value)
        {
            if (a_Value is HorzAligns)
                return (HorzAligns)a_Value;
            if (a_Value is int || a_Value is long || a_Value is short || a_Value is byte)
                return (HorzAligns)System.Convert.ToInt32(a_Value);
            string str = (System.Convert.ToString(a_Value) ?? "").Trim();
            str = str.Substring(str.LastIndexOf('.') + 1);
            foreach (HorzAligns ha in System.Enum.GetValues(typeof(HorzAligns)))
            {
                string strName = ha.ToString();
                if (string.Equals(str, strName, System.StringComparison.OrdinalIgnoreCase)
                    || (str.Length == 1 && char.ToUpperInvariant(str[0]) == strName[0]))
                    return ha;
            }
            return HorzAligns.Left;
        }
    }
}
