using System.Resources;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// The part's string tables: contact_data holds the column names of the contacts table,
    /// contact_labels the captions of the contact forms.
    /// </summary>
    internal static class Resources
    {
        public static readonly ResourceManager contact_data = new ResourceManager("eldefen.Appraisal.Contacts.contact_data", typeof(Resources).Assembly);
        public static readonly ResourceManager contact_labels = new ResourceManager("eldefen.Appraisal.Contacts.contact_labels", typeof(Resources).Assembly);
    }
}
