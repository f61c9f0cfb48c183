using System.IO;

namespace eldefen.Common.Library
{
    public static partial class ProductInfo
    {
        /// <summary>
        /// What is known of one product without its settings: its default data folder, the one its
        /// settings place it in (CommonSettings.GetAppInfo's AppDataPath).
        /// </summary>
        public class ProductInfoEntry
        {
            public string DefaultFolder;
        }

        public static ProductInfoEntry GetProductInfoEntry(Applications nApp)
        {
            return new ProductInfoEntry { DefaultFolder = Path.Combine(Path.Combine(CommonSettings.SettingsRoot, "Users"), GetAppName(nApp)) };
        }
    }
}
