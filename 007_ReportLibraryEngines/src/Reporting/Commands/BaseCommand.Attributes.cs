// BaseCommand.cs implements the BaseCommand class

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using ReportLibrary.Engines.Reporting.ScriptParts;
using System.Drawing.Drawing2D;
using eldefen.Common;


// ----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary lang="en-us">
  /// This class is the basis of all commands in the Report Engine.  It contains
  /// a common set of variables and functions, some of which get specified
  /// elsewhere for specific commands.
  /// </summary>
  public partial class BaseCommand
  {
    /// <summary>Path variables a form may name in its paths ($FormPath$ and the like).</summary>
    public enum EMVariable
    {
      FormPath,
      IncludePath,
      DataImagePath,
      FormsLogosPath
    }

    private Dictionary<string, AttributeValue> m_Attributes;
    private Guid m_ControlDataGuid = Guid.NewGuid();

    /// <summary>The XML attributes of the command as read from the form, keyed by lower-case name.</summary>
    public Dictionary<string, AttributeValue> Attributes
    {
      get
      {
        if (m_Attributes == null)
          m_Attributes = new Dictionary<string, AttributeValue>();
        return m_Attributes;
      }
    }

    private bool m_bReadOnly;

    /// <summary>How the engine fills a report's data: field by field.</summary>
    public enum FillingMethod
    {
      ByField,
      ByPage
    }

    /// <summary>The layer (0 to 3) the command is kept and drawn in: its render layer.</summary>
    internal int SubCommandLayerIndex
    {
      get { return Math.Min((int)RenderLayer, 3); }
    }

    /// <summary>Set once navigation has gone on from this command to the next in order.</summary>
    internal bool nextInOrderCommand;

    /// <summary>The command's class name (used in trace output).</summary>
    public string ClassName
    {
      get { return GetType().Name; }
    }

    /// <summary>Notes a problem with the command's form data in the trace log.</summary>
    protected void LogWarning(string a_strMessage)
    {
      System.Diagnostics.Trace.TraceWarning("{0}: {1}", ClassName, a_strMessage);
    }

    /// <summary>The line of the form file the command was read from (0 when unknown).</summary>
    public int LineNumber { get; set; }

    /// <summary>
    /// Reads an attribute into the command's property of that name (case ignored) when the
    /// property carries RefCmdInfoAttribute; any other attribute goes to
    /// ProcessUnreflectedXmlAttribute.
    /// </summary>
    protected bool ProcessReflectedXmlAttribute(BaseCommand a_Command, ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
    {
      foreach (System.Reflection.PropertyInfo pi in a_Command.GetType().GetProperties())
      {
        if (!pi.CanWrite || !string.Equals(pi.Name, a_XmlAttribute.Name, StringComparison.OrdinalIgnoreCase)
          || pi.GetCustomAttributes(typeof(RefCmdInfoAttribute), true).Length == 0)
          continue;
        pi.SetValue(a_Command, ScriptPart.ConvertStringToValueType(pi.PropertyType, a_XmlAttribute.Value), null);
        return true;
      }
      return a_Command.ProcessUnreflectedXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
    }

    /// <summary>An attribute no property takes is kept as a member value of that name.</summary>
    protected virtual bool ProcessUnreflectedXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
    {
      return SetMemberValueFromString(null, a_XmlAttribute.Name, a_XmlAttribute.Value);
    }

    /// <summary>The command written as an element of the given name, with its parameters.</summary>
    protected XmlNode ProperCommandToXmlNode(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, BaseCommand a_Command,
      string a_strElementName, bool a_bIsRoot, bool a_bWriteParameters, bool a_bWriteHelper)
    {
      XmlNode xn = a_ParentDocument.CreateElement(a_strElementName);
      if (a_bWriteHelper)
        a_Command.CommandToXmlNodeHelper(a_ParentDocument, a_FutureParentXmlNode, xn);
      if (a_bWriteParameters)
        a_Command.CommandToXmlNodeSaveParametersHelper(a_ParentDocument, a_FutureParentXmlNode, xn);
      return xn;
    }

    /// <summary>
    /// Puts the elements of an XML file in the place of the given node (an include): the file's
    /// root children are inserted before it, and the node is removed. A relative name is taken
    /// from the program's folder. False when the file cannot be read.
    /// </summary>
    protected bool LoadXmlFromFile(string a_strFilename, XmlNode a_Node)
    {
      if (string.IsNullOrEmpty(a_strFilename) || a_Node == null || a_Node.ParentNode == null)
        return false;
      string strPath = System.IO.Path.IsPathRooted(a_strFilename) ? a_strFilename
        : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, a_strFilename);
      if (!System.IO.File.Exists(strPath))
        return false;
      XmlDocument xd = new XmlDocument();
      xd.Load(strPath);
      XmlNode xnParent = a_Node.ParentNode;
      foreach (XmlNode xn in xd.DocumentElement.ChildNodes)
        xnParent.InsertBefore(xnParent.OwnerDocument.ImportNode(xn, true), a_Node);
      xnParent.RemoveChild(a_Node);
      return true;
    }

    /// <summary>The commands of type T below this one (at any depth), in form order.</summary>
    public List<T> FindCommands<T>() where T : BaseCommand
    {
      List<T> lst = new List<T>();
      foreach (BaseCommand bc in SubCommands)
      {
        if (bc is T)
          lst.Add((T)bc);
        lst.AddRange(bc.FindCommands<T>());
      }
      return lst;
    }

    /// <summary>The first sub command made from an element of that name (with or without "Command").</summary>
    public BaseCommand FindChildElement(string a_strElementName, bool a_bRecursive)
    {
      foreach (BaseCommand bc in SubCommands)
      {
        string strName = bc.GetType().Name;
        if (string.Equals(strName, a_strElementName, StringComparison.OrdinalIgnoreCase)
          || string.Equals(strName, a_strElementName + "Command", StringComparison.OrdinalIgnoreCase))
          return bc;
        if (a_bRecursive)
        {
          BaseCommand bcFound = bc.FindChildElement(a_strElementName, true);
          if (bcFound != null)
            return bcFound;
        }
      }
      return null;
    }

    /// <summary>The command's condition (its "if" member); true when it has none.</summary>
    protected bool EvaluateConditional(EngineNavigation a_Navigation)
    {
      if (!HasMemberValue("if"))
        return true;
      return CalculateMemberValueAsBoolean(a_Navigation, "if", true);
    }

    /// <summary>Marks the command changed after one of its members was edited.</summary>
    protected void SetDirty(object a_ChangedValue)
    {
      ChangeType |= ChangeTypes.Member;
    }

    /// <summary>The kind of form control the command is.</summary>
    protected ReportFormControlClassifications m_FormControlClassification;

    public ReportEngine ReportEngine
    {
      get { return ParentReportEngine; }
    }

    /// <summary>Joins a command made outside of a form file to an engine and page.</summary>
    internal void LoadCommand(ReportEngine a_ReportEngine, PageCommand a_Page)
    {
      ParentReportEngine = a_ReportEngine;
      PageCommand = a_Page;
      if (a_Page != null)
        FormCommand = a_Page.FormCommand;
    }

    /// <summary>The name of the control (child command) the command belongs to.</summary>
    public string ControlName { get; set; }

    /// <summary>True when the command's data come from the report data (a linked child).</summary>
    public bool IsLinked { get; set; }

    /// <summary>True when the command takes its data from the sub command at ProviderID.</summary>
    public bool IsProviderLinked { get; set; }

    public int ProviderID { get; set; }

    /// <summary>When the command's data last changed, and when a visible part of it last changed.</summary>
    public DateTime ControlDataModified { get; set; }

    public DateTime ControlDataModifiedVisible { get; set; }

    /// <summary>The command's left and top on its page.</summary>
    public double PageLeft
    {
      get { return CommandPageX1; }
    }

    public double PageTop
    {
      get { return CommandPageY1; }
    }

    /// <summary>Marked selected by its page's selection.</summary>
    public bool IsSelected { get; set; }

    /// <summary>The key this command is kept under in selection lists.</summary>
    public Guid ControlDataGuid
    {
      get { return m_ControlDataGuid; }
      set { m_ControlDataGuid = value; }
    }

    public BaseCommand Parent
    {
      get { return ParentCommand; }
    }

    /// <summary>The command's area on its page.</summary>
    public PageRectangle Bounds
    {
      get { return new PageRectangle(CommandPageX1, CommandPageY1, CommandPageX2, CommandPageY2); }
    }

    /// <summary>
    /// Reads an attribute as a number: plain, or with a unit suffix (in, mm, cm, pt), given
    /// back in points. An empty value gives the default and true; a value that is no number
    /// gives the default and false.
    /// </summary>
    protected bool ProcessAttributeAsDouble(ReportEngine a_ReportEngine, string a_strValue, double a_dDefault, out double ar_dValue)
    {
      ar_dValue = a_dDefault;
      if (string.IsNullOrEmpty(a_strValue) || a_strValue.Trim().Length == 0)
        return true;
      string str = a_strValue.Trim().ToLowerInvariant();
      double dFactor = 1.0;
      string[] astrUnits = { "in", "mm", "cm", "pt" };
      double[] adFactors = { 72.0, 72.0 / 25.4, 72.0 / 2.54, 1.0 };
      for (int i = 0; i < astrUnits.Length; i++)
      {
        if (str.EndsWith(astrUnits[i]))
        {
          dFactor = adFactors[i];
          str = str.Substring(0, str.Length - astrUnits[i].Length).Trim();
          break;
        }
      }
      double d;
      if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        return false;
      ar_dValue = d * dFactor;
      return true;
    }

    /// <summary>The colour of a colour key (the default for none), as printed when asked.</summary>
    internal static System.Drawing.Color GetColor(bool a_bAsPrinter, string a_strColorKey, System.Drawing.Color a_Default)
    {
      if (string.IsNullOrEmpty(a_strColorKey))
        return a_Default;
      return a_bAsPrinter ? ReportLibraryCommonAppearance.GetColorAsPrinter(null, a_strColorKey, null)
                          : ReportLibraryCommonAppearance.GetColor(null, a_strColorKey, null);
    }

    /// <summary>Reads an attribute as text; a null value gives the default and false.</summary>
    protected bool ProcessAttributeAsString(string a_strValue, string a_strDefault, out string ar_strValue)
    {
      ar_strValue = a_strValue ?? a_strDefault;
      return a_strValue != null;
    }
  }

  /// <summary>One attribute of a command: its name and its value (text, number or flag).</summary>
  public class AttributeValue
  {
    public AttributeValue(string a_strName, object a_Value)
    {
      Name = a_strName;
      Value = a_Value;
    }

    public string Name { get; private set; }

    public object Value { get; private set; }

    public string StringValue
    {
      get { return Convert.ToString(Value, CultureInfo.InvariantCulture); }
    }

    public double DoubleValue
    {
      get { return Convert.ToDouble(Value, CultureInfo.InvariantCulture); }
    }
  }
}
