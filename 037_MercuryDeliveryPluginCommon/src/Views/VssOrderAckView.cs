/*
 * Order confirmation dialog holding a VssOrderHelper. The constructor stores the helper and calls
 * FillUserInfo only after InitializeComponent, so the controls already exist. Send closes with OK,
 * and the Cancel button's DialogResult closes with Cancel.
 */
using System;
using System.Windows.Forms;
using Mercury.Library;
using Mercury.DeliveryPlugin.Common.Model;

namespace Mercury.DeliveryPlugin.Common.Views
{
    public partial class VssOrderAckView : MercuryForm
    {
        private VssOrderHelper m_orderHelper;

        public VssOrderAckView(VssOrderHelper orderHelper)
        {
            InitializeComponent();

            m_orderHelper = orderHelper;
            FillUserInfo();
        }

        private void FillUserInfo()
        {
        }

        private void lnkRetrieveLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
