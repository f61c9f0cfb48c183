/*
 * Opens the library's dialogs and forms and drives them through their own buttons, checking
 * results, button states and saved window settings. Modal dialogs block the test thread, so
 * WhenOpen first arms a WinForms timer. Its ticks run inside the dialog's message loop, find the
 * visible form by type name, and perform the actions that end the modal call. Non-modal forms are
 * shown and clicked directly. Each instance gets a temp directory for user settings and splash
 * files, deleted in Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// 013 dialogs under Mono WinForms (xvfb): open, drive through their own handlers, close.
    /// </summary>
    [Collection("WinForms")]
    public class UiTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ui013_" + Guid.NewGuid().ToString("N"));

        public UiTests()
        {
            Directory.CreateDirectory(m_dir);
            // alaMessageBox loads OpenSans-Regular.ttf from the working directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws if the name is missing or repeated, so a
            // renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Runs action on the first open form of the given type once the modal loop is running.</summary>
        private static void WhenOpen(string formType, Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal Show
            // is pumping messages; it polls every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Requiring Visible skips a form that exists but is not on screen yet.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null)
                    return;
                // Stopping and disposing before the action ensures it runs only once.
                timer.Stop();
                timer.Dispose();
                action(form);
            };
            timer.Start();
        }

        [Fact]
        public void AlaMessage_ShowsTheBoxAndReturnsTheClickedButton()
        {
            string[] labels = null;
            WhenOpen("alaMessageBox", form =>
            {
                // Button texts are captured before the click, so the test can check that
                // YesNoCancel fills all three visible buttons in order.
                labels = new[] { "btnButton1", "btnButton2", "btnButton3" }.Select(n => Find<Button>(form, n)).Where(b => b.Visible).Select(b => b.Text).ToArray();
                Find<Button>(form, "btnButton2").PerformClick();
            });

            // Blocks until the timer callback clicks the second button, which is No.
            DialogResult result = AlaMessage.Show("Save the report?", "Reports", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            Assert.Equal(DialogResult.No, result);
            Assert.Equal(new[] { "Yes", "No", "Cancel" }, labels);
        }

        [Fact]
        public void AlaMessage_ClosedWithoutAButton_GivesCancelOrIgnoreFromDontShowAgain()
        {
            WhenOpen("alaMessageBox", form =>
            {
                CheckBox box = Find<CheckBox>(form, "chkDontShowAgain");
                Assert.True(box.Visible);
                box.Checked = true;
                form.Close();
            });
            // The trailing true shows the don't-show-again box, whose visibility the callback
            // asserts.
            DialogResult checkedResult = AlaMessage.Show("Tip", "Tips", MessageBoxButtons.OK, MessageBoxIcon.Information, true);
            // Read at once, because the next Show replaces it.
            bool dontShowAgain = AlaMessage.DontShowAgainResult;

            WhenOpen("alaMessageBox", form => form.Close());
            DialogResult plainResult = AlaMessage.Show("Tip", "Tips", MessageBoxButtons.OK, MessageBoxIcon.Information, true);

            // Closing the form without a button gives Ignore when the box was ticked and Cancel
            // when not, and the flag reflects only the latest dialog.
            Assert.Equal(DialogResult.Ignore, checkedResult);
            Assert.True(dontShowAgain);
            Assert.Equal(DialogResult.Cancel, plainResult);
            Assert.False(AlaMessage.DontShowAgainResult);
        }

        [Fact]
        public void InputBox_OkKeepsTrimmedTextAndRejectsInvalidCharacters()
        {
            // OK accepts the text with its leading and trailing spaces trimmed.
            using (var box = new InputBox("Name of the report", "Save", "  Smith Appraisal  ", true))
            {
                box.Show();
                Find<Button>(box, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, box.DialogResult);
                Assert.Equal("Smith Appraisal", box.InputBoxText);
            }

            using (var box = new InputBox("Name of the report", "Save", "a/b", true))
            {
                box.InvalidCharacters = "";
                box.Show();
                Find<Button>(box, "btnOK").PerformClick();
                Assert.NotEqual(DialogResult.OK, box.DialogResult);
                Assert.False(box.Visible);
            }
        }

        /// <summary>
        /// Its flags decide whether Next and Finish are allowed, and it counts OnSetActive calls to
        /// show when the wizard activates it.
        /// </summary>
        private class Page : AlaWizardForm.WizardPage
        {
            public bool AllowNext = true, AllowFinish = true;
            public int Activated;
            public override bool OnSetActive() { Activated++; return true; }
            public override bool OnWizardNext() { return AllowNext; }
            public override bool OnWizardFinish() { return AllowFinish; }
        }

        [Fact]
        public void AlaWizardForm_MovesThroughPagesAndClosesOnFinish()
        {
            // The FINISH state makes the wizard show Finish instead of Next on the last page.
            var first = new Page { AllowNext = false };
            var last = new Page { AllowFinish = false, WizardState = AlaWizardPage.WizardButtonState.FINISH };
            var wizard = new AlaWizardForm();
            wizard.WizardPages.Add(first);
            wizard.WizardPages.Add(last);
            wizard.LoadWizardPages();
            wizard.Show();

            Assert.Same(first, wizard.ActiveWizardPage);
            // OnWizardNext returning false vetoes the move, so the first page stays active.
            wizard.ButtonNext.PerformClick();
            Assert.Same(first, wizard.ActiveWizardPage);

            first.AllowNext = true;
            wizard.ButtonNext.PerformClick();
            Assert.Same(last, wizard.ActiveWizardPage);
            // The successful Next activated the last page exactly once and set its WizardParent to
            // the hosting wizard.
            Assert.Equal(1, last.Activated);
            Assert.True(wizard.ButtonFinish.Visible);
            Assert.False(wizard.ButtonNext.Visible);
            Assert.Same(wizard, last.WizardParent);

            // A vetoed Finish leaves the form open; once allowed, Finish closes the shown form,
            // which also disposes it.
            wizard.ButtonFinish.PerformClick();
            Assert.False(wizard.IsDisposed);
            last.AllowFinish = true;
            wizard.ButtonFinish.PerformClick();
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void AlaWizardForm_BackFromTheFinishPageOffersNextAgainAndStopsAtTheFirstPage()
        {
            var first = new Page();
            var last = new Page { WizardState = AlaWizardPage.WizardButtonState.FINISH };
            var wizard = new AlaWizardForm();
            wizard.WizardPages.Add(first);
            wizard.WizardPages.Add(last);
            wizard.LoadWizardPages();
            wizard.Show();

            // Going back from the FINISH page restores Next and hides Finish, and Back on the
            // first page changes nothing.
            wizard.ButtonNext.PerformClick();
            wizard.ButtonBack.PerformClick();
            Assert.Same(first, wizard.ActiveWizardPage);
            Assert.True(wizard.ButtonNext.Visible);
            Assert.False(wizard.ButtonFinish.Visible);

            wizard.ButtonBack.PerformClick();
            Assert.Same(first, wizard.ActiveWizardPage);
            wizard.Close();
        }

        [Fact]
        public void SplashScreen_ShowsClosesAndHonoursDoNotShow()
        {
            string xml = Path.Combine(m_dir, "splash.xml");
            File.WriteAllText(xml, "<splash><item x=\"0\" y=\"0\" width=\"300\" height=\"200\"><frame x=\"5\" y=\"5\" /></item></splash>");
            // A fresh key keeps the do-not-show choice of an earlier run from hiding this splash.
            string key = Guid.NewGuid().ToString("N");

            var splash = new SplashScreen("http://127.0.0.1/splash", key, xml, null, false, m_dir, SplashScreen.eSplashPosition.Center);
            // The constructor shows the splash itself, so no Show call is needed.
            Assert.True(splash.Visible);
            Find<CheckBox>(splash, "chkDoNotShow").Checked = true;
            Find<Button>(splash, "btnOK").PerformClick();
            Assert.True(splash.IsDisposed);

            // Same key after ticking the box, so the constructor leaves this one hidden; the extra
            // true on the third splash shows it anyway.
            var skipped = new SplashScreen("http://127.0.0.1/splash", key, xml, null, false, m_dir, SplashScreen.eSplashPosition.Center);
            Assert.False(skipped.Visible);
            skipped.Dispose();

            var forced = new SplashScreen("http://127.0.0.1/splash", key, xml, null, false, m_dir, SplashScreen.eSplashPosition.Center, true);
            Assert.True(forced.Visible);
            // Cancel, like OK, closes and disposes the splash.
            Find<Button>(forced, "btnCancel").PerformClick();
            Assert.True(forced.IsDisposed);
        }

        [Fact]
        public void EldefenForm_SavesItsWindowStateAndRestoresIt()
        {
            // Closing writes the location and size under "MAINFORM" in the user settings in m_dir.
            // A new form with the same name and store restores them on Show, overriding its
            // default start position.
            using (var form = new EldefenForm("MAINFORM", new UserSettings("TEST", m_dir)))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Show();
                form.Location = new Point(120, 80);
                form.Size = new Size(500, 350);
                form.Close();
            }

            using (var form = new EldefenForm("MAINFORM", new UserSettings("TEST", m_dir)))
            {
                form.Show();
                Assert.Equal(new Point(120, 80), form.Location);
                Assert.Equal(new Size(500, 350), form.Size);
                form.Close();
            }
        }

        [Fact]
        public void EldefenForm_HandlersCanCancelOrAdjustAndSaveSettingsOffStoresNothing()
        {
            using (var form = new EldefenForm("DIALOG", new UserSettings("TEST", m_dir)))
            {
                // The handler changes the values before they are written, so 200,150 is stored
                // instead of 10,10.
                form.SaveWindowState += a => a.Location = new Point(200, 150);
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(10, 10);
                form.Show();
                form.Close();
            }

            using (var form = new EldefenForm("DIALOG", new UserSettings("TEST", m_dir)))
            {
                form.Show();
                Assert.Equal(new Point(200, 150), form.Location);
                form.Close();
            }

            using (var form = new EldefenForm("DIALOG", new UserSettings("TEST", m_dir)))
            {
                // Setting Cancel skips the restore, so the form stays where its own code placed
                // it.
                form.RestoreWindowState += a => a.Cancel = true;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(30, 40);
                form.Show();
                Assert.Equal(new Point(30, 40), form.Location);
                form.Close();
            }

            // With SaveSettings off nothing is written, so reading "Left" under "OTHER" falls back
            // to the given default.
            using (var form = new EldefenForm("OTHER", new UserSettings("TEST", m_dir)) { SaveSettings = false })
            {
                form.Show();
                form.Close();
            }
            Assert.Equal("none", new UserSettings("TEST", m_dir).GetValue("OTHER", "Left", "none"));
        }
    }
}
