/*
 * Shows three kinds of toast through clsToastBackground and checks that they become visible and
 * are counted on the shared toast stack. It then clicks the site toast's title to open its detail,
 * and closes the orders toast with its close box. Controls are found by a recursive search, and
 * the protected OnClick and OnMouseDown are raised by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.UI;
using eldefen.XSitesDesktop.UI.Forms;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class ToastTests
    {
        private static UserSite Site()
        {
            return new UserSite { SiteID = 1, Domain = "demo.xsite.example", Name = "Demo XSite", XSiteType = XSiteType.Server, Expires = new DateTime(2027, 1, 31) };
        }

        /// <summary>
        /// Searches depth first: each child is tested before its own children, and the first match
        /// in control order is returned, or null if nothing matches.
        /// </summary>
        private static T Find<T>(Control oParent, Func<T, bool> bMatch) where T : Control
        {
            foreach (Control c in oParent.Controls)
            {
                if (c is T && bMatch((T)c))
                    return (T)c;
                T oFound = Find(c, bMatch);
                if (oFound != null)
                    return oFound;
            }
            return null;
        }

        [Fact]
        public void OrdersRenewalsAndXSiteManagerToasts_Show_AndTheSiteToastOpensItsDetail()
        {
            XSitesServerFixture.UseWinFormsContext();
            UserData oUser = new UserData();
            // Toasts of earlier tests that were disposed stay on the shared stack.
            int nEarlier = frmToastBase.ToastCount;

            frmToast frmOrders = new frmToast("New orders", "2 new appraisal orders arrived.");
            frmToastRenewals frmRenewals = new frmToastRenewals(Site());
            frmToastXSiteManager frmSite = new frmToastXSiteManager(Site(), "XSite expiring", "Demo XSite expires on 1/31/2027.", 10);

            clsToastBackground.ShowToastBackground(frmOrders, oUser);
            clsToastBackground.ShowToastBackground(frmRenewals, oUser);
            clsToastBackground.ShowToastBackground(frmSite, oUser, false);

            // The loop is pumped until all three toasts are visible, for at most 5 seconds.
            Assert.True(XSitesServerFixture.PumpUntil(() => frmOrders.Visible && frmRenewals.Visible && frmSite.Visible, 5000));
            Assert.Equal(nEarlier + 3, frmToastBase.ToastCount);
            Assert.NotNull(Find<Label>(frmOrders, l => l.Text == "2 new appraisal orders arrived."));

            // Clicking the site toast's title opens the site's detail.
            Label lblTitle = Find<Label>(frmSite, l => l.Text == "XSite expiring");
            // Invoking the protected OnClick raises the label's Click event the same way a real
            // click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lblTitle, new object[] { EventArgs.Empty });
            // The detail opens as a form owned by the site toast, so it is looked up among
            // OwnedForms, and Single requires exactly one.
            frmToastXSiteManagerDetail frmDetail = frmSite.OwnedForms.OfType<frmToastXSiteManagerDetail>().Single();
            Assert.Contains("demo.xsite.example", frmDetail.Controls.OfType<Label>().Single().Text);
            frmDetail.Close();

            // The close box fades the orders toast out and takes it off the stack.
            PictureBox pbClose = Find<PictureBox>(frmOrders, p => true);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pbClose, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Assert.True(XSitesServerFixture.PumpUntil(() => frmOrders.IsDisposed || !frmOrders.Visible, 5000));
            // The stack count can drop after the toast is already hidden, so it is waited for on
            // its own.
            Assert.True(XSitesServerFixture.PumpUntil(() => frmToastBase.ToastCount == nEarlier + 2, 3000));

            // Closes the two remaining toasts so they do not stay open into later tests.
            frmRenewals.Close();
            frmSite.Close();
        }
    }
}
