using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Mercury.Library
{
    // The vendor software of the signed-in user as the orders view (041) exports and opens orders with it, and the data
    // layer VendorManagement reads and writes through: the order service's GetVendorInformation (tables VendorSoftware and
    // DefaultVendorSoftware) and SetVendorDefaultSoftware.
    public partial class VendorManagement
    {
        /// <summary>Loads the vendor software of the user (who signs the service calls).</summary>
        public VendorManagement(MercUser oUser)
        {
            m_oUser = Get.User = oUser;
            m_arrVendorSoftware = new List<VendorSoftware>();
            Init();
            VendorSoftware.Loaded = this;
        }

        public bool HasVendorSoftware(int nID)
        {
            return m_arrVendorSoftware.Exists(vs => vs.ID == nID);
        }

        public VendorSoftware GetSoftwareByName(string strName)
        {
            return m_arrVendorSoftware.Find(vs => vs.Software == strName);
        }

        public partial class VendorSoftware
        {
            /// <summary>The vendor software last loaded (a VendorManagement of the signed-in user).</summary>
            internal static VendorManagement Loaded;

            public int RecordID { get { return ID; } }
            public string Software { get { return Description; } }
            /// <summary>The user's default software for orders.</summary>
            public bool OrderDefault { get { return Software == DefaultSofware; } }
            public static string DefaultSofware { get { return Loaded == null || Loaded.DefaultSoftware == null ? null : Loaded.DefaultSoftware.Software; } }
            public static List<VendorSoftware> GetVendorSoftwaresForOrders()
            {
                return Loaded == null ? new List<VendorSoftware>() : Loaded.VendorSoftwareList;
            }
        }

        /// <summary>Picks the vendor software an order is exported to.</summary>
        public class ExportOrderForm : Form
        {
            readonly ListBox m_lbSoftware = new ListBox { Dock = DockStyle.Fill };

            public ExportOrderForm()
            {
                Text = "Export Order";
                m_lbSoftware.Items.AddRange(VendorSoftware.GetVendorSoftwaresForOrders().ToArray());
                Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                Controls.Add(m_lbSoftware);
                Controls.Add(btnOK);
                AcceptButton = btnOK;
            }

            public VendorSoftware VendorSoftware { get { return (VendorSoftware)m_lbSoftware.SelectedItem; } }
        }
    }

    /// <summary>The vendor software's order formats: their vendor_software_type_id.</summary>
    public enum vsFormats { ORD = 1, PDF = 2 }

    /// <summary>An order that has a file (024's MercOrder): its local path, fetched from the order service.</summary>
    public interface IOrderFile
    {
        string Path { get; }
    }

    public static partial class GlobalUtilities
    {
        /// <summary>The order format of the user's vendor software of that name (ORD for one the user has not).</summary>
        public static vsFormats GetVendorSoftwareFormat(string strVendorName)
        {
            VendorManagement.VendorSoftware vs = VendorManagement.VendorSoftware.GetVendorSoftwaresForOrders().Find(v => v.Software == strVendorName);
            return vs == null ? vsFormats.ORD : (vsFormats)vs.TypeID;
        }

        /// <summary>
        /// Opens the order's file: fetched from the order service into Mercury (its Path); given the vendor format, also in the
        /// program the desktop opens that file with (for an .ORD the vendor's software).
        /// </summary>
        public static void OpenFile(IOrderFile oOrder, object oOrders, vsFormats? eFormat = null)
        {
            string strFile = oOrder.Path;
            if (!File.Exists(strFile))
                throw new FileNotFoundException("The order's file could not be fetched.", strFile);
            if (eFormat != null)
                Process.Start(strFile);
        }
    }

    /// <summary>Reads the signed-in user's vendor software from the order service.</summary>
    public static class Get
    {
        public static MercUser User;

        public static DataSet VendorSoftware() { return VendorInformation("DefaultVendorSoftware"); }

        public static DataSet DefaultVendorSoftware() { return VendorInformation("VendorSoftware"); }

        static DataSet VendorInformation(string strLeaveOut)
        {
            DataSet ds = WebServices._MercuryDesktopSvc_Mercury().GetVendorInformation(User.UserName, User.Password);
            ds.Tables.Remove(strLeaveOut);
            return ds;
        }
    }

    /// <summary>Writes the signed-in user's vendor software to the order service.</summary>
    public static class Update
    {
        public static int DefaultVendorSoftware(VendorManagement.VendorSoftware vs)
        {
            return WebServices._MercuryDesktopSvc_Mercury().SetVendorDefaultSoftware(Get.User.UserName, Get.User.Password, vs.ID);
        }
    }

    internal static class Utility
    {
        /// <summary>Shows the form strClass of the module strModule (strFolder/strModule.dll), made with the caller's arguments; its result.</summary>
        public static object LoadForm(string strFolder, string strModule, string strClass, params object[] aArgs)
        {
            Type oType = Assembly.LoadFrom(Path.Combine(strFolder, strModule + ".dll")).GetType(strModule + "." + strClass, true);
            using (Form frm = (Form)Activator.CreateInstance(oType, aArgs))
                return frm.ShowDialog();
        }
    }
}

namespace Mercury.Library.Common
{
    /// <summary>The application and mode a loaded module (Utility.LoadForm) runs for.</summary>
    public enum AppDomains { Mercury }
    public enum AppModes { Mercury }
}
