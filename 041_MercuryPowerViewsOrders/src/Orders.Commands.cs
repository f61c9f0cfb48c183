using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;
using Mercury.Orders;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// A delivery of orders through a delivery plug-in: the delivery program (021, PluginConfiguration.DeliveryProcessPath,
    /// whose folder holds AvailablePlugins.xml) started as 022's LaunchDeliveryPlugin starts it, with the plug-in, the
    /// user and the order (PRODUCTITEMID) on its command line, and waited for. Exit code 0 completes the delivery.
    /// </summary>
    public class DeliveryCore
    {
        readonly AvailablePlugin m_oPlugin;
        readonly MercUser m_oUser;

        public DeliveryCore(ref AvailablePlugin oPlugin, ref MercUser oUser)
        {
            m_oPlugin = oPlugin;
            m_oUser = oUser;
        }

        public event EventHandler DeliveryCompleted;
        public event ThreadExceptionEventHandler DeliveryException;

        public void Deliver(List<MercOrder> oOrders)
        {
            foreach (MercOrder oOrder in oOrders)
                Deliver(oOrder);
        }

        public void Deliver(MercOrder oOrder)
        {
            try
            {
                string strProgram = PluginConfiguration.DeliveryProcessPath;
                ProcessStartInfo info = new ProcessStartInfo(strProgram, "/PLUGIN=\"" + m_oPlugin.Code + "\" /USERID=\"" + m_oUser.UserName + "\" /PASSWORD=\"" + m_oUser.Password
                    + "\" /PRODUCTITEMID=" + oOrder.ProductItemID) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(strProgram)) };
                using (Process program = Process.Start(info))
                {
                    program.WaitForExit();
                    if (program.ExitCode != 0)
                        throw new InvalidOperationException("The delivery of order " + oOrder.ProductItemID + " through " + m_oPlugin.Name + " did not complete: "
                            + Path.GetFileName(strProgram) + " ended with exit code " + program.ExitCode + ".");
                }
                if (DeliveryCompleted != null)
                    DeliveryCompleted(this, EventArgs.Empty);
            }
            catch (Exception exc)
            {
                if (DeliveryException != null)
                    DeliveryException(this, new ThreadExceptionEventArgs(exc));
            }
        }
    }
}

namespace eldefen.Mercury.Orders
{
    /// <summary>
    /// Picks the client (agency) orders are moved to: the clients of the agency (GetAgencies), the order's own
    /// (its NEA key) selected first. With no other client to pick it is not shown (ShowsSelectAgency).
    /// </summary>
    public class SelectAgencyDialog : Form
    {
        readonly ListBox m_lstAgencies = new ListBox { Name = "lstAgencies", Dock = DockStyle.Fill, DisplayMember = "NAME", ValueMember = "NEAKEY" };

        public SelectAgencyDialog(int nAgencyID, string strNEAKey)
        {
            Text = "Select Client";
            Width = 320;
            Height = 260;
            StartPosition = FormStartPosition.CenterParent;
            DataTable oAgencies = global::Mercury.Library.WebServices._MercuryDesktopSvc_Mercury().GetAgencies(nAgencyID);
            ShowsSelectAgency = oAgencies.Rows.Cast<DataRow>().Any(r => (string)r["NEAKEY"] != strNEAKey);
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(m_lstAgencies);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            m_lstAgencies.DataSource = oAgencies;
            m_lstAgencies.HandleCreated += (s, e) => m_lstAgencies.SelectedValue = strNEAKey ?? "";
        }

        /// <summary>True when the agency has a client other than the order's to pick.</summary>
        public bool ShowsSelectAgency { get; private set; }

        /// <summary>The NEA key of the client picked; the order's own key when none is.</summary>
        public string GetSelectedNEAKey(string strCurrentNEAKey)
        {
            return m_lstAgencies.SelectedValue as string ?? strCurrentNEAKey;
        }
    }
}
