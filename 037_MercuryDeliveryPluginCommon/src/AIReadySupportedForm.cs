/*
 * Holds one form's data with flags for whether it is included, whether the user included it,
 * whether it is supported and whether it needs attention, plus an attention message and a label.
 * It is a plain mutable container: the full constructor or the properties set each field, and no
 * member checks the values or keeps them consistent with one another.
 */
using Mercury.Library.TotalXmlData;

namespace Mercury.DeliveryPlugin.Common
{
  public class AIReadySupportedForm
  {
    private FormData _FormData;
    private bool _Included;
    private bool _IncludedByUser;
    private bool _Supported;
    private bool _NeedsAttention;
    private string _AttentionMessage;
    private string _Label;

    /// <summary>
    /// Leaves every flag false and FormData, AttentionMessage and Label null until their properties
    /// are set.
    /// </summary>
    public AIReadySupportedForm() { }

    /// <summary>
    /// Stores each argument in its matching field without validation, so null form data, message or
    /// label is kept as given.
    /// </summary>
    public AIReadySupportedForm(FormData formData, bool included, bool includedByUser, bool supported, bool needsAttention, string attentionMessage, string label)
    {
      _FormData = formData;
      _Included = included;
      _IncludedByUser = includedByUser;
      _Supported = supported;
      _NeedsAttention = needsAttention;
      _AttentionMessage = attentionMessage;
      _Label = label;
    }

    public FormData FormData
    {
      get { return _FormData; }
      set { _FormData = value; }
    }

    public bool Included { get { return _Included; } set { _Included = value; } }
    public bool IncludedByUser { get { return _IncludedByUser; } set { _IncludedByUser = value; } }
    public bool Supported { get { return _Supported; } set { _Supported = value; } }
    public bool NeedsAttention { get { return _NeedsAttention; } set { _NeedsAttention = value; } }
    public string AttentionMessage { get { return _AttentionMessage; } set { _AttentionMessage = value; } }
    public string Label { get { return _Label; } set { _Label = value; } }
  }
}
