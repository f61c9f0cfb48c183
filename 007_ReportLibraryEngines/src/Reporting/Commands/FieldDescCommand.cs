using System.Xml;

using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary>
  /// 
  /// </summary>
  public class FieldDescCommand : BaseCommand
  {
    #region MemberVars

    string m_strFieldName;
    string m_strFieldDesc;

    #endregion
    #region Properties

    /// <summary>
    /// 
    /// </summary>
    public string FieldName
    {
      get
      {
        return m_strFieldName;
      }
      set
      {
        m_strFieldName = value;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public string FieldDesc
    {
      get
      {
        return m_strFieldDesc;
      }
      set
      {
        m_strFieldDesc = value;
      }
    }

    #endregion
    #region methods

    /// <summary>
    /// 
    /// </summary>
    public FieldDescCommand()
      : base()
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_ReportEngine"></param>
    /// <param name="a_FutureParentCommand"></param>
    /// <param name="a_XmlAttribute"></param>
    /// <returns></returns>
    internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
    {
      switch (a_XmlAttribute.Name)
      {
        case Consts.FIELD_NAME:
          m_strFieldName = a_XmlAttribute.Value;
          return true;
        case Consts.DESC:
          m_strFieldDesc = a_XmlAttribute.Value;
          return true;
        default:
          string strError = Err.GetUnknownOptionValueMesg(GetType().Name, a_XmlAttribute.Name);
          return Prompter.ShowError(strError);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_ParentDocument"></param>
    /// <param name="a_FutureParentXmlNode"></param>
    /// <returns></returns>
    internal override XmlNode CommandToXmlNode(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode)
    {
      // We don't save this. It's a temporary command used to describe a field.
      return null;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
#if DEBUG
      return "FieldDescCommand: " + m_strFieldName;
#else
      return "";
#endif
    }
    #endregion
  }
}
