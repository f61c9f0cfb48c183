/*
 * Holds one edited line as an EditContent and keeps its analysis current. SetLineData normalises a
 * copy of incoming content, then stores it together with its formatted text. The Content setter is
 * the main way content is stored, and it always runs Analyze. ToXmlNodeHelper writes the parts in
 * order as SPACES and CHUNK elements, while FromXmlNodeHelper rebuilds the text from the SPACES
 * elements alone.
 */
using System;

using System.Xml;

using System.Drawing;
using System.Drawing.Drawing2D;

using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.DataValues
{
  /// <summary>
  /// 
  /// </summary>
  public class EditFieldDataValue : FieldDataValue
  {
    private EditContent m_Content;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_Content"></param>
    /// <param name="a_bGetUndoFieldDataIfChanged"></param>
    /// <param name="a_OriginalFieldData"></param>
    /// <param name="ar_UndoFieldData"></param>
    /// <returns></returns>
    public bool SetLineData(
      EditContent a_Content,
      bool a_bGetUndoFieldDataIfChanged,
      FieldData a_OriginalFieldData,
      ref FieldData ar_UndoFieldData)
    {
      // Cleared first so that every early return leaves no undo data, including the empty-content
      // returns that report success.
      ar_UndoFieldData = null;

      // We need to copy a_Content.
      EditContent content;
      try
      {
        content = (EditContent) a_Content.Clone();
      }
      catch (Exception exc)
      {
        return Prompter.ShowError("Exception while cloning");
      }

      // Filled with the length before trimming, and used to size the LineContentAnalyzer that
      // drives CompactSpaces.
      int iLineContentLengthBeforeTrailingSpaces;
      if (!content.RemoveTrailingSpaces(out iLineContentLengthBeforeTrailingSpaces))
        return false;
      // An all-trailing-space line returns true, but stores nothing: Content and FormattedText
      // keep their previous values.
      if (content.Length == 0)
        return true;
      LineContentAnalyzer analyzer = new LineContentAnalyzer(iLineContentLengthBeforeTrailingSpaces);

      content.CompactSpaces(analyzer);
      // Compacting can empty the content too, and this is handled the same way as above.
      if (content.Length == 0)
        return true;
      content.TrimStartIfAllSpaces();

      // Undo data is handed back only once the line is known to be non-empty, and it is the
      // caller's original object.
      if (a_bGetUndoFieldDataIfChanged)
        ar_UndoFieldData = a_OriginalFieldData;

      if (!SetFormatted(content.GetText()))
        return false;

      // Goes through the setter so Analyze runs on the normalised copy.
      this.Content = content;

      // Must follow the assignment, because ResetColors walks m_Content.
      ResetColors();

      return true;
    }

    /// <summary>The line's text as formatted for display.</summary>
    public string FormattedText { get; private set; }

    private bool SetFormatted(string a_strText)
    {
      FormattedText = a_strText;
      return true;
    }

    /// <summary>The coloured chunks of the line go back to the default colour.</summary>
    private void ResetColors()
    {
      // Only chunk parts are touched, and their colour becomes Color.Empty; plain space parts have
      // no colour.
      foreach (EditContentPart part in m_Content.PartCollection)
        if (part.CineChunk != null)
          part.CineChunk.Color = System.Drawing.Color.Empty;
    }

    public EditContent Content
    {
      get
      {
        return m_Content;
      }
      set
      {
        m_Content = value;
        // A null value is replaced by an empty EditContent, so m_Content is never null after a set
        // and Analyze always has an object.
        if (m_Content == null)
          m_Content = new EditContent();
        m_Content.Analyze();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public EditFieldDataValue()
      : base()
    {
      // Assigned through the setter so even a new value starts analysed.
      Content = new EditContent();
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_FieldDataValue"></param>
    /// <returns></returns>
    protected override bool CreateCopyHelper(FieldDataValue a_FieldDataValue)
    {
      // The base copy runs first, and its failure stops the content clone.
      if (!base.CreateCopyHelper(a_FieldDataValue))
        return false;
      ((EditFieldDataValue) a_FieldDataValue).Content = (EditContent) Content.Clone();
      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_XmlNode"></param>
    /// <param name="a_FieldCommand"></param>
    /// <returns></returns>
    protected override bool FromXmlNodeHelper(XmlNode a_XmlNode, BaseFieldCommand a_FieldCommand)
    {
      if (!base.FromXmlNodeHelper(a_XmlNode, a_FieldCommand))
        return false;
      // Any node other than FIELD_DATA is rejected after the base has read it.
      if (a_XmlNode.Name != Consts.FIELD_DATA)
        return Prompter.ShowError("Incompatible node");

      // The text is read back from the spaces parts ToXmlNodeHelper writes; a chunk holds only
      // its color and command, so it adds no text.
      string strText = "";
      // Without a FIELD_LINE child, the text stays empty and the content is an empty line.
      XmlNode nodeFieldLine = a_XmlNode.SelectSingleNode(Consts.FIELD_LINE);
      if (nodeFieldLine != null)
        foreach (XmlNode nodePart in nodeFieldLine.SelectNodes(Consts.SPACES))
          strText += nodePart.InnerText;
      // Set on the field directly, so Analyze is called here in place of the setter.
      m_Content = new EditContent(strText);
      m_Content.Analyze();

      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="ar_XmlNode"></param>
    /// <param name="a_FieldCommand"></param>
    /// <returns></returns>
    protected override bool ToXmlNodeHelper(ref XmlNode ar_XmlNode, BaseFieldCommand a_FieldCommand)
    {
      base.ToXmlNodeHelper(ref ar_XmlNode, a_FieldCommand);

      XmlDocument doc = ar_XmlNode.OwnerDocument;
      XmlNode nodeFieldLine = doc.CreateNode(XmlNodeType.Element, Consts.FIELD_LINE, "");

      XmlNode nodePart;

      int iCineChunkIndex = 0;
      int iCineChunkCount = Content.GetCineChunkCount();

      EditContentPart part;
      // Each part becomes one child of FIELD_LINE, in part order, so the saved order matches the
      // content.
      for (int iPartIndex = 0; iPartIndex < Content.PartCollection.Count; iPartIndex++)
      {
        part = Content.PartCollection[iPartIndex];
        if (part.CineChunk == null)
        {
          nodePart = doc.CreateNode(XmlNodeType.Element, Consts.SPACES, "");
          XmlTools.SetAttributeValue(nodePart, Consts.LENGTH, part.Length.ToString());
          nodePart.AppendChild(doc.CreateTextNode(part.GetSpecialSpaces()));
        }
        else
        {
          nodePart = doc.CreateNode(XmlNodeType.Element, Consts.CHUNK, "");
          ColorTools.SetColor(nodePart, part.CineChunk.Color);
          // The chunk's XmlCommand is stored as CDATA, so its markup is kept as text rather than
          // parsed into the document.
          nodePart.AppendChild(XmlTools.CreateXmlCDataNode(doc, part.CineChunk.XmlCommand));
          iCineChunkIndex++;
        }
        nodeFieldLine.AppendChild(nodePart);
      }

      // Appended after the base helper has written its own data to the same node.
      ar_XmlNode.AppendChild(nodeFieldLine);

      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="reportGraphics"></param>
    private void xz(ReportGraphics reportGraphics)
    {
    }
  }
}
