using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mercury.Library;
using Mercury.Orders;
using static Mercury.Library.VendorManagement;

namespace Mercury.PowerViews.Orders
{
    public partial class Orders
    {
        /// <summary>The signed-in user's vendor software (loaded on LOGIN).</summary>
        VendorManagement _VendorSoftwares;
    }

    /// <summary>The patterns of the orders view's files.</summary>
    public static class regex
    {
        public static class PATTERNS
        {
            /// <summary>An order file's name: ends in .ORD, in any letter case.</summary>
            public const string ORDER_FILE_EXT = @"(?i)\.ORD$";
        }
    }

    /// <summary>The export dialog: the user's vendor software for orders, the ones selected are exported to.</summary>
    public class PrintSettings : Form
    {
        public ListView chkListView = new ListView { Dock = DockStyle.Fill, View = View.List, HideSelection = false };

        /// <summary>The export entry picked (its plug-in's name).</summary>
        public string SelectedSoftware { get; set; }

        /// <summary>The software the order came from: selected at first.</summary>
        public string CurrentVendorSoftware { get; set; }

        public PrintSettings()
        {
            Button btnOK = new Button { Text = "Export", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(chkListView);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        /// <summary>Fills the list (and lstSoftware) with the user's vendor software for orders.</summary>
        public void FetchmodeVendorSoftwaresForOrders(ref List<VendorSoftware> lstSoftware)
        {
            Text = "Export to " + SelectedSoftware;
            lstSoftware.AddRange(VendorSoftware.GetVendorSoftwaresForOrders());
            foreach (VendorSoftware vs in lstSoftware)
                chkListView.Items.Add(vs.Software).Selected = vs.Software == CurrentVendorSoftware;
        }
    }

    /// <summary>
    /// Imports order files into Mercury's import folder (MercOrder.ImportFolder): those exported to the user's vendor
    /// software folders on the desktop (&lt;desktop&gt;/&lt;software&gt;), moved there when bMove is set.
    /// </summary>
    public class ImportOrders
    {
        readonly bool m_bMove;
        List<string> m_lstFiles = new List<string>();

        public ImportOrders(MercUser oUser, Constants.OrderSources eSource, bool bMove)
        {
            Source = eSource;
            m_bMove = bMove;
        }

        public Constants.OrderSources Source { get; private set; }

        /// <summary>Finds the files whose names match the pattern in the vendor software folders.</summary>
        public void Browse(string strPattern)
        {
            string strDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            m_lstFiles = VendorSoftware.GetVendorSoftwaresForOrders().Select(vs => Path.Combine(strDesktop, vs.Software)).Where(Directory.Exists)
                .SelectMany(Directory.GetFiles).Where(f => Regex.IsMatch(f, strPattern)).ToList();
        }

        /// <summary>Copies the files found into the import folder (moves them: their folder goes when emptied).</summary>
        public void Import()
        {
            Directory.CreateDirectory(MercOrder.ImportFolder);
            foreach (string strFile in m_lstFiles)
            {
                File.Copy(strFile, Path.Combine(MercOrder.ImportFolder, Path.GetFileName(strFile)), true);
                if (!m_bMove)
                    continue;
                File.Delete(strFile);
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(strFile)).Any())
                    Directory.Delete(Path.GetDirectoryName(strFile));
            }
        }
    }
}
