namespace eldefen.Common
{
    /// <summary>
    /// Parameterless void delegate. Inside eldefen.Common it takes precedence over System.Action
    /// for the non-generic name.
    /// </summary>
    public delegate void Action();
}
