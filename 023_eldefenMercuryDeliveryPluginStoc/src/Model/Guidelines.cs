/*
 * Models a GUIDELINES document in which each GUIDELINE element supplies its text as an attribute,
 * while the verified flag of each guideline exists only in memory.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    public class Guideline : INotifyPropertyChanged
    {
        /// <summary>
        /// Because Verified is not serialized, loading the XML never restores which guidelines were
        /// checked.
        /// </summary>
        [XmlIgnore]
        public bool Verified { get; set; }
        
        [XmlAttribute]
        public string Text { get; set; }

        private bool m_bVerified;
        private string m_strText;

        /// <summary>
        /// Raised through the protected virtual OnPropertyChanged, which subclasses may override.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string strPropertyName)
        {
        }
    }

    [XmlRoot("GUIDELINES")]
    public class Guidelines
    {
        /// <summary>
        /// There is no XmlArray wrapper, so GUIDELINE elements sit directly under GUIDELINES.
        /// </summary>
        [XmlElement("GUIDELINE")]
        public List<Guideline> Items { get; set; }

        public Guidelines()
        {
        }

        public bool AllItemsVerified()
        {
            return false;
        }
    }
}
