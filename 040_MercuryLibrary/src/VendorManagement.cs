/*
 * Loads vendor software records for the current user and works out which one is the stored
 * default, so a selection form can show them. The constructor takes the user from Get.User and
 * turns each row of the first table from Get.VendorSoftware() into a VendorSoftware. It then sets
 * the default through VerifyDefaultSoftware, which only accepts a stored default whose ID is in
 * that list, so the list must be filled first. SetDefaultSoftware stores a choice through
 * Update.DefaultVendorSoftware and then resolves the default again, while ShowSelectionDialog
 * hands the list and the current default to a form loaded from a plugin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using eldefen.Common;
using System.Windows.Forms;
using System.IO;

namespace Mercury.Library
{
    public partial class VendorManagement
    {
        /// <summary>
        /// Captured once in the constructor; ShowDialog passes its UserID and the user object
        /// itself to the loaded form.
        /// </summary>
        private MercUser m_oUser;

        /// <summary>
        /// The list of all vendor software
        /// </summary>
        private List<VendorSoftware> m_arrVendorSoftware;

        /// <summary>
        /// The default software per type
        /// </summary>
        private VendorSoftware m_oDefaultSoftware;

        #region properties

        /// <summary>
        /// The list of all vendor software
        /// </summary>
        public List<VendorSoftware> VendorSoftwareList
        {
            get { return m_arrVendorSoftware; }
            set { m_arrVendorSoftware = value; }
        }

        /// <summary>
        /// Null when no stored default row names an ID present in VendorSoftwareList.
        /// </summary>
        public VendorSoftware DefaultSoftware
        {
            get { return m_oDefaultSoftware; }
            set { m_oDefaultSoftware = value; }

        }
        #endregion properties

        #region methods

        /// <summary>
        /// Initializes an instance of the <see cref="VendorManagement"/> class.
        /// </summary>
        public VendorManagement()
        {
            m_oUser = Get.User;
            m_arrVendorSoftware = new List<VendorSoftware>();

            // Runs after the list is created because Init appends to it and then matches defaults
            // against it.
            Init();            
        }

        private void Init()
        {
            DataSet dsVendorSoftware = Get.VendorSoftware();

            // Only the first table is read; each row gives one entry, with Convert.ToInt32 turning
            // the id columns into ints.
            foreach (DataRow drVendorSoftware in dsVendorSoftware.Tables[0].Rows)
            {
                int nID = Convert.ToInt32(drVendorSoftware["id"]);
                int nTypeID = Convert.ToInt32(drVendorSoftware["vendor_software_type_id"]);
                int nPluginID = Convert.ToInt32(drVendorSoftware["plugin_id"]);
                string strDescription = drVendorSoftware["description"].ToString();
                VendorSoftware vs = new VendorSoftware(nID, nTypeID, nPluginID, strDescription);

                m_arrVendorSoftware.Add(vs);
            }

            // With an empty list no default can match, so this sets null.
            m_oDefaultSoftware = VerifyDefaultSoftware();            
        }

        /// <summary>
        /// Shows the wizard for selecting vendor software.
        /// </summary>
        /// <param name="bOverrideDefault">if set to <c>true</c> [override default].</param>
        private void ShowDialog(bool bOverrideDefault)
        {
            Hashtable htSettings = new Hashtable();

            htSettings.Add("vendor_software", m_arrVendorSoftware);
            htSettings.Add("default_software", m_oDefaultSoftware);
            htSettings.Add("override_default", bOverrideDefault);
            htSettings.Add("app_mode", "standard");

            // The form is looked up by module and class name under plugins/PublicModules beside
            // the executable, and it receives the settings through the hashtable keys built above.
            DialogResult drResult = (DialogResult)Utility.LoadForm(Path.Combine(Application.StartupPath, @"plugins/PublicModules"), "Modules.Generic", "SoftwareSelectGeneric", m_oUser.UserID, Application.ProductVersion, m_oUser, Common.AppDomains.Mercury, Common.AppModes.Mercury, htSettings);
        }

        public void ShowSelectionDialog()
        {
            // Public entry that opens the selection form without overriding the current default.
            ShowDialog(false);
        }

        /// <summary>
        /// Verifies the default software.
        /// </summary>
        /// <returns></returns>
        public VendorSoftware VerifyDefaultSoftware()
        {
            VendorSoftware defaultSoftware = null;
            
            DataSet dsDefaultVendorSoftware = Get.DefaultVendorSoftware();
            VendorSoftware vendorSoftware;
            int nVendorSoftwareTypeID;
            int nVendorSoftwareID;
            int nPluginID;
            string strDescription;
            bool bVendorSoftwareFound;

            // Rows are tried in order and the first whose vendor_software_id is in the list wins.
            // For example, with default rows for IDs 7 then 9 and a list holding only 9, row 7 is
            // skipped and row 9 becomes the result; any later rows are ignored.
            foreach (DataRow drDefaultVendorSoftware in dsDefaultVendorSoftware.Tables[0].Rows)
            {
                // These are unboxing casts, so the columns must hold Int32 values; any other
                // stored type throws InvalidCastException.
                nVendorSoftwareTypeID = (int)drDefaultVendorSoftware["vendor_software_type_id"];
                nVendorSoftwareID = (int)drDefaultVendorSoftware["vendor_software_id"];
                nPluginID = (int)drDefaultVendorSoftware["plugin_id"];
                strDescription = drDefaultVendorSoftware["description"].ToString();
                bVendorSoftwareFound = false;

                // Linear search that compares only the ID; the type ID of the list entry is not
                // checked.
                for (int i = 0; i < m_arrVendorSoftware.Count; i++)
                {
                    vendorSoftware = (VendorSoftware)m_arrVendorSoftware[i];

                    if (vendorSoftware.ID == nVendorSoftwareID)
                    {
                        bVendorSoftwareFound = true;
                        break;
                    }
                }

                if (bVendorSoftwareFound)
                {
                    // A new object is built from the default row's columns, so the result is never
                    // the same instance as the matching list entry.
                    VendorSoftware vs = new VendorSoftware(nVendorSoftwareID, nVendorSoftwareTypeID, nPluginID, strDescription);
                    defaultSoftware = vs;
                    break;
                }
            }

            return defaultSoftware;
       }

        public int VerifyDefaultPlugin()
        {
            VendorSoftware oDefaultSoftware = this.VerifyDefaultSoftware();
            // Queries the stored defaults again on every call rather than reading
            // m_oDefaultSoftware, and gives -1 when no default matches.
            return (oDefaultSoftware != null) ? oDefaultSoftware.PluginID : -1;
        }

        /// <summary>
        /// Sets the default software.
        /// </summary>
        /// <param name="vs">The vs.</param>
        public void SetDefaultSoftware(VendorSoftware vs)
        {
            int nResult = Update.DefaultVendorSoftware(vs);

            // Re-reading after the update keeps the field in line with the stored defaults; if the
            // stored ID is not in the loaded list, the field becomes null.
            m_oDefaultSoftware = VerifyDefaultSoftware();      
        }
        #endregion methods

        #region Helper Classes

        public partial class VendorSoftware
        {
            private int m_nVendorSoftwareID;
            private int m_nVendorSoftwareTypeID;
            private int m_nVendorSoftwarePluginID;
            private string m_strDescription;

            #region Properties
            public int ID
            {
                get { return m_nVendorSoftwareID; }
                set { m_nVendorSoftwareID = value; }
            }

            public int TypeID
            {
                get { return m_nVendorSoftwareTypeID; }
                set { m_nVendorSoftwareTypeID = value; }
            }

            public int PluginID
            {
                get { return m_nVendorSoftwarePluginID; }
                set { m_nVendorSoftwarePluginID = value; }
            }

            public string Description
            {
                get { return m_strDescription; }
                set { m_strDescription = value; }
            }
            #endregion Properties

            /// <summary>
            /// Initializes an instance of the <see cref="VendorSoftware"/> class.
            /// </summary>
            /// <param name="nID">The n ID.</param>
            /// <param name="nTypeID">The n type ID.</param>
            /// <param name="nPluginID">The n plugin ID.</param>
            /// <param name="strDesc">The string description.</param>
            public VendorSoftware(int nID, int nTypeID, int nPluginID, string strDesc)
            {
                m_nVendorSoftwareID = nID;
                m_nVendorSoftwareTypeID = nTypeID;
                m_nVendorSoftwarePluginID = nPluginID;
                m_strDescription = strDesc;
            }

            /// <summary>
            /// Returns the description of the software.
            /// </summary>
            /// <returns>
            /// The description of the software.
            /// </returns>
            public override string ToString()
            {
                // Any code that shows this object as text, such as a list item, sees the
                // description.
                return m_strDescription;
            }
        }

        #endregion Helper Classes
    }
}
