/*
 * Holds one image's file number, file name, description and key as plain mutable values, filled by
 * the constructor and read or replaced through matching properties with no checks.
 */
namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class AIReadyImageInfo
    {
        private string m_key;
        private string m_filename;
        private string m_description;
        private int m_filenum;

        /// <summary>
        /// Arguments are stored unchanged, so null or empty strings and any integer, including zero
        /// or negatives, are kept as given.
        /// </summary>
        public AIReadyImageInfo(int filenum, string filename, string description, string key)
        {
            m_filenum = filenum;
            m_filename = filename;
            m_description = description;
            m_key = key;
        }

        public int Filenum
        {
            get { return m_filenum; }
            set { m_filenum = value; }
        }

        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }
    }
}
