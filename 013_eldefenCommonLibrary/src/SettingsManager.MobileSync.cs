namespace eldefen.Common.Library
{
    /// <summary>What the settings manager's users ask of the mobile sync manager (005's MobileSyncManager, which
    /// builds on this part and so is held here by this contract).</summary>
    public interface IMobileSyncManager
    {
        /// <summary>True when the mobile sync service answers.</summary>
        bool IsConnectedToServer { get; }
    }

    public partial class SettingsManager
    {
        /// <summary>The mobile sync manager the program works with; null when it has none.</summary>
        public IMobileSyncManager MobileSyncManager { get; set; }
    }
}
