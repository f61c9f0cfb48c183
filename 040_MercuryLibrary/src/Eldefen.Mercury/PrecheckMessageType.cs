namespace Eldefen.Mercury
{
    /// <summary>
    /// The requests PrecheckMessaging carries between the editor and the pre-check program; each
    /// raises the PrecheckMessaging event of the same name on the receiving side.
    /// </summary>
    public enum PrecheckMessageType
    {
        RunReview = 1,
        SaveCloseRequested = 2
    }
}
