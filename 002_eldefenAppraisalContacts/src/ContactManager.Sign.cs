using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// The office (corporation) and its people as the sign dialog lists them: the corporation is the first company
    /// of the contacts file, its people the individual contacts of the file.
    /// </summary>
    public partial class ContactManager
    {
        /// <summary>The office's company contact (an unnamed company when the file holds none).</summary>
        public Contact CorporateComp
        {
            get
            {
                Contact c = m_ccContacts.Cast<Contact>().FirstOrDefault(x => x.IsCompany);
                return c ?? new Contact(Contact.ContactType.COMPANY);
            }
        }

        /// <summary>The people of the corporation: each individual contact, one group.</summary>
        public ContactsCollection ContactByCorp(CorpData oCorp)
        {
            ContactsCollection cc = new ContactsCollection();
            ArrayList al = new ArrayList(m_ccContacts.Cast<Contact>().Where(x => !x.IsCompany).ToList());
            if (al.Count > 0)
                cc.values.Add(al);
            return cc;
        }

        /// <summary>The first of the corporation's people (the company itself when it has none).</summary>
        public Contact PrimaryCorpContact
        {
            get
            {
                Contact corp = CorporateComp;
                return ContactByCorp(corp.CorpData).Cast<Contact>().FirstOrDefault() ?? corp;
            }
        }

        public ContactsCollection Contacts
        {
            get { return m_ccContacts; }
        }

        /// <summary>The contacts file's rows.</summary>
        public DataTable ContactTable
        {
            get { return m_dsContactsDataSet.Tables[0]; }
        }
    }

    public partial class ContactsCollection
    {
        public enum AccountTypes { Individual, Corporate }

        /// <summary>Corporate when a company is among the contacts, else individual.</summary>
        public AccountTypes AccountType
        {
            get { return this.Cast<Contact>().Any(c => c.IsCompany) ? AccountTypes.Corporate : AccountTypes.Individual; }
        }
    }

    public partial class Contact
    {
        public string ID
        {
            get { return Guid.ToString(); }
        }

        /// <summary>A contact kept in the contacts file (not one being made).</summary>
        public bool IsActive
        {
            get { return State != eState.New; }
        }

        public CorpData CorpData
        {
            get { return new CorpData(ID, ContactName); }
        }

        /// <summary>The corporation the contact is listed under.</summary>
        public CorpData CorpInfo { get; set; }

        /// <summary>The signature of the contact's first licence with one (its bitmap, else its file).</summary>
        public Image SignatureImage
        {
            get
            {
                foreach (CertLicense lic in Licenses)
                {
                    if (lic.SignatureFileBmp != null)
                        return lic.SignatureFileBmp;
                    if (!string.IsNullOrEmpty(lic.SignatureFile) && File.Exists(lic.SignatureFile))
                        return Image.FromFile(lic.SignatureFile);
                }
                return null;
            }
        }
    }

    public partial class ColorPickerComboBox
    {
        public static readonly string BlackFriendlyName = Color.Black.Name;

        /// <summary>The red of the ink colours.</summary>
        public static readonly string RedFriendlyName = Color.DarkRed.Name;

        /// <summary>The position of the named ink colour in the drop-down (-1 when it is not one).</summary>
        public static int GetIndexForFriendlyName(string strName)
        {
            return Array.FindIndex(s_aColors, c => string.Equals(c.Name, strName, StringComparison.OrdinalIgnoreCase));
        }

        public string SelectedFriendlyName
        {
            get { return SelectedColor.Name; }
        }
    }

    /// <summary>Picks a colour in the colour dialog; the colour given stays when it is cancelled.</summary>
    public static class ColorPicker
    {
        public static Color Pick(Color clr)
        {
            using (ColorDialog dlg = new ColorDialog { Color = clr })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.Color : clr;
        }
    }

    /// <summary>The signature overlay: its origin on the combined image, and the signature image composed.</summary>
    public partial class ImageOverlayCtl
    {
        private Image m_oFinalImage;

        /// <summary>Where the signature sits on the combined image.</summary>
        public Point _Origin { get; set; }

        /// <summary>The last image composed by LoadSignatureImage.</summary>
        public Image _FinalImage
        {
            get { return m_oFinalImage; }
        }

        /// <summary>Drops a drag in progress and paints the overlay again (after the form was resized).</summary>
        public void InitializePaintForm()
        {
            m_bDragging = false;
            m_oSelectedImg = null;
            Invalidate();
        }

        /// <summary>
        /// Composes the signature: the image given with the overlay images drawn on it at their places; the result
        /// is _FinalImage.
        /// </summary>
        public void LoadSignatureImage(Image oImage)
        {
            Bitmap bmp = new Bitmap(oImage.Width, oImage.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(oImage, 0, 0, oImage.Width, oImage.Height);
                foreach (ImageOverlay o in m_dictImages.Values)
                    g.DrawImage(o.Image, new Rectangle(o.Location, o.DisplaySize));
            }
            m_oFinalImage = bmp;
        }
    }
}
