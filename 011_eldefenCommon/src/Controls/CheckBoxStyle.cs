namespace eldefen.Common.Controls
{
    /// <summary>
    /// Look of an alaCheckBox.
    /// </summary>
    public enum CheckBoxStyle
    {
        Type_Office2007
    }
}
