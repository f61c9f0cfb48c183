/*
 * The root of the ADDITIONALQUESTIONS document; each ADDITIONALQUESTION child element becomes one
 * entry of Items, with no wrapper element between them.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Model
{
    [XmlRoot("ADDITIONALQUESTIONS")]
    public class AdditionalQuestions
    {
        [XmlElement("ADDITIONALQUESTION")]
        public List<AdditionalQuestion> Items { get; set; }

        public AdditionalQuestions()
        {
        }

        public bool ValidateQuestions()
        {
            return false;
        }
    }
}
