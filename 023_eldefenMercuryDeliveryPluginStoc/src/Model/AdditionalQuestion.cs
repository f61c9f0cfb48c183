/*
 * Describes one additional question whose text, code and default answers come from XML attributes,
 * while the user's response is kept only in memory.
 */
using System.Xml.Serialization;
using eldefen.Mercury.Library;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    [XmlRoot("ADDITIONALQUESTION")]
    public class AdditionalQuestion : ObservableObject
    {
        [XmlAttribute]
        public string Question { get; set; }
        /// <summary>
        /// XmlIgnore keeps Response out of both reading and writing, so a saved question list never
        /// carries answers.
        /// </summary>
        [XmlIgnore]
        public string Response { get; set; }
        [XmlAttribute]
        public string Code { get; set; }
        [XmlAttribute]
        public string Default { get; set; }
        [XmlAttribute]
        public string DefaultWithoutMajorForm { get; set; }

        private string m_strQuestion, m_strResponse, m_strCode, m_strDefault, m_strDefaultWithoutMajorForm;

        private void ValidateResponse()
        {
        }

        public override void Validate()
        {
        }
    }
}
