using System.IO;
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>Reads and writes an ISavable as an XML file (XmlSerializer of its type).</summary>
    public static class SavableExtensions
    {
        /// <summary>The object read from the file; when the file is missing, the object itself if bDefaultIfMissing, else FileNotFoundException.</summary>
        public static object FromFile(this ISavable savable, string strFilePath, bool bDefaultIfMissing)
        {
            if (!File.Exists(strFilePath))
            {
                if (bDefaultIfMissing)
                    return savable;
                throw new FileNotFoundException("No such file.", strFilePath);
            }
            using (FileStream stream = File.OpenRead(strFilePath))
                return new XmlSerializer(savable.GetType()).Deserialize(stream);
        }

        public static void SaveAs(this ISavable savable, string strFilePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strFilePath)));
            using (FileStream stream = File.Create(strFilePath))
                new XmlSerializer(savable.GetType()).Serialize(stream, savable);
        }
    }
}
