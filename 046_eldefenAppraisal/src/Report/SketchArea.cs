/*
 * Describes one sketch area entry: the state it stands for, a form field and a second field used
 * as a fallback, the display area label, the current value, and whether the value is written into
 * the sketch configuration. The attributes on the properties set the description, category and
 * display name a property grid shows for each one.
 */
using eldefen.Common.Library;
using System.ComponentModel;

namespace eldefen.Appraisal.Report
{
  public class SketchArea
  {
    #region Member Variables

    /// <summary>
    /// Starts as the enum member whose value is zero until the constructor sets it.
    /// </summary>
    private SketchAreaStates   m_eSetting           = 0;
    private bool               m_bInsert            = false;
    private string             m_sArea              = null;
    private string             m_sValue             = null;
    private string             m_sField             = null;
    private string             m_vipField           = null;
    #endregion

    #region Accessors
    [Description(UIText.eSketchAreaConfig.SketchAreaStateDescription), Category(UIText.eSketchAreaConfig.CategoryBehavior), DisplayName(UIText.eSketchAreaConfig.SketchAreaStateDisplayName)]
    public SketchAreaStates   Id                { get {return m_eSetting;} set {m_eSetting = value;} }
    [Description(UIText.eSketchAreaConfig.IsInsertDescription), Category(UIText.eSketchAreaConfig.CategoryBehavior), DisplayName(UIText.eSketchAreaConfig.IsInsertDisplayName)]
    public bool               Insert            { get {return m_bInsert;} set {m_bInsert = value;} }
    /// <summary>
    /// Put in the "_hidden" category instead of the shared behavior category the other properties
    /// use, so a grid grouping by category shows it apart from them.
    /// </summary>
    [Category("_hidden")]
    public string             Area              { get {return m_sArea;} set {m_sArea = value;} }
    [Description(UIText.eSketchAreaConfig.ValueDescription), Category(UIText.eSketchAreaConfig.CategoryBehavior), DisplayName(UIText.eSketchAreaConfig.ValueDisplayName)]
    public string             Value             { get {return m_sValue;} set {m_sValue = value;} }
    [Description(UIText.eSketchAreaConfig.FormsFieldNameDescription), Category(UIText.eSketchAreaConfig.CategoryBehavior), DisplayName(UIText.eSketchAreaConfig.FormsFieldNameDisplayName)]
    public string             Field             { get {return m_sField;} set {m_sField = value;} }
    [Description(UIText.eSketchAreaConfig.VipFieldNameDescription), Category(UIText.eSketchAreaConfig.CategoryBehavior), DisplayName(UIText.eSketchAreaConfig.VipFieldNameDisplayName)]
    public string             VipField           { get {return m_vipField;} set {m_vipField = value;} }
    #endregion

    #region Constructors
    /// <summary>
    /// Sets every property through its setter; the null arguments lookups pass in give an entry
    /// whose fields stay null.
    /// </summary>
    public SketchArea(
      SketchAreaStates  id,
      string            area, 
      string            field,
      string            vipField,
      string            value,
      bool              insert)
    {
      Id        = id;
      Area      = area;
      Field     = field;
      VipField  = vipField;
      Value     = value;
      Insert    = insert;
    }
    #endregion
    #region Overridden Methods

    /// <summary>
    /// Returns the state name, so a list or grid showing these entries shows their state names.
    /// </summary>
    public override string ToString()
    {
      return Id.ToString();
    }
    #endregion
  }
}
