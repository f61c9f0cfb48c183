/*
 * Holds one tracked field's name, its edit command and a numeric value as three plain get/set
 * properties, with no checks or conversion.
 */
namespace ReportLibrary.Engines.Reporting.Commands
{
  public class TrackSumFieldData
  {
    // Stores the most recent tracked value on lose of focus.
    string m_strFieldName;
    EditCommand m_EditFieldNodeInstance;
    /// <summary>
    /// Starts at 0 until assigned; nothing in this class keeps it in step with the field's text.
    /// </summary>
    double m_dCurrentValue;

    public string FieldName
    {
      get { return m_strFieldName; }
      set { m_strFieldName = value; }
    }

    public EditCommand EditFieldNodeInstance
    {
      get { return m_EditFieldNodeInstance; }
      set { m_EditFieldNodeInstance = value; }
    }

    public double CurrentValue
    {
      get { return m_dCurrentValue; }
      set { m_dCurrentValue = value; }
    }
  }
}
