using System.Collections.Generic;
using System.Xml;
using Mercury.Library;
using Mercury.Library.TotalXmlData;

namespace Mercury.Orders
{
    /// <summary>
    /// Wraps the FORMS nodes of an order document. Forms keeps them in document order and is empty,
    /// not null, when none match.
    /// </summary>
    public class AdditionalForms
    {
        private const string m_strXPathRoot = "ADDITIONAL_FORMS";
        /// <summary>
        /// This path is relative to the document node, so ADDITIONAL_FORMS must be the root
        /// element. The // also matches FORMS nested at any depth beneath it.
        /// </summary>
        private const string m_strXPathForms = "ADDITIONAL_FORMS//FORMS";

        private XmlDocument m_xmlDoc;

        public AdditionalForms(XmlDocument orderXml)
        {
            // Get the add form fields.
            m_xmlDoc = orderXml;
            Forms = new List<AdditionalForm>();

            // Build Bean.
            XmlNodeList oNodes = m_xmlDoc.SelectNodes(m_strXPathForms);
            if (oNodes != null)
            {
                foreach (XmlNode node in oNodes)
                {
                    AdditionalForm form = new AdditionalForm(node);
                    Forms.Add(form);
                }
            }
        }

        public List<AdditionalForm> Forms { get; set; }

        /// <summary>
        /// Attempts to get the requested form.
        /// </summary>
        /// <param name="strFormCode">Form code to retrieve.</param>
        /// <param name="formData">Form returned for the specified code. Using the "out" keyword guarantees the method will return a value after returning false.</param>
        /// <returns>True if form was found.</returns>
        public bool TryGetForm(string strFormCode, out FormData formData)
        {
            // Assigned before the search, so a false result still hands back an empty FormData,
            // never null.
            formData = new FormData();

            // If the Forms property is null after the constructor runs indicates an instance problem has occurred.
            if (Forms != null)
            {
                foreach (AdditionalForm addForm in Forms)
                {
                    // The match is case-sensitive, and the first form with the code wins if codes
                    // repeat.
                    if (addForm.FormCode == strFormCode)
                    {
                        formData.FormCode = addForm.FormCode;
                        formData.FormDescription = addForm.Description;
                        formData.HtmlFields = addForm.FieldsNode.OuterXml;
                        return true;
                    }
                }
            }

            return false;
        }

    }
}
