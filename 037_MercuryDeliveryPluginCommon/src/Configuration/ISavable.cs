namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Indicates that an instance can be saved to persistent storage.
    /// </summary>
    public interface ISavable
    {
        /// <summary>
        /// Saves this setting to persistent storage using the supplied path.
        /// </summary>
        /// <param name="strFilePath">The path to the settings.</param>
        void Save(string strFilePath);
    }

}
