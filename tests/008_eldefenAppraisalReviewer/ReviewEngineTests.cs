/*
 * Tests the review engine end to end. The helper builds a report with a chosen Price value and
 * copies the rule file into the data folder of a MercuryStandIn server. It then downloads and
 * extracts that file through ReviewScriptDownload and runs a ReviewEngine over the opened report.
 * The helper writes shared values into the application's SettingsManager (web folder, download
 * folder, script language, rule file) before the engine is created, so its steps must stay in this
 * order. The last two tests check ReviewExclusions: one loads an exclusion file named in user
 * settings, the other classifies a rule added by hand. Each test instance works in its own
 * temporary folder, which Dispose removes.
 */
using System;
using System.IO;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.Reviewer;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class ReviewEngineTests : IDisposable
    {
        /// <summary>
        /// The folder that holds the test assembly, found from its CodeBase URI; reviewer.xml and
        /// the Data folder used to open reports are read from here.
        /// </summary>
        static readonly string TestDir = Path.GetDirectoryName(new Uri(typeof(ReviewEngineTests).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own folder; the "N" format
        /// writes the GUID as 32 hex digits with no dashes.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t008_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The folder may not exist if a test failed before creating anything; the recursive
            // delete removes reports, downloads and scripts together.
            if (Directory.Exists(m_dir))
                Directory.Delete(m_dir, true);
        }

        /// <summary>Reviews a report whose Price field holds the given value, with the rule file downloaded from the Mercury stand-in.</summary>
        ReviewEngine Review(string price)
        {
            // The price is part of the folder name, so the two calls in one test ("" and "250000")
            // use separate folders: "report" and "report250000".
            string reportDir = Path.Combine(m_dir, "report" + price);
            Directory.CreateDirectory(reportDir);
            // The field markup becomes the report's content; an empty price gives an empty Price
            // field.
            string file = AlaReportTests.MakeReport(reportDir, "TwoPageForm", "<FIELD NAME=\"Price\">" + price + "</FIELD>");
            SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
            using (MercuryStandIn mercury = new MercuryStandIn())
            {
                // The rule file must already sit in the server's reviewscripts folder, because the
                // web folder set next points at that path.
                File.Copy(Path.Combine(TestDir, "reviewer.xml"), Path.Combine(mercury.DataDir, "reviewscripts", "reviewer.xml"));
                settings.ApplicationSettings.SetValue("ReviewScriptsWebFolder", mercury.Server.BaseUrl + "reviewscripts/");
                // A download folder per price keeps each call's downloaded files apart.
                FileSystem.GetInstance().DownloadDir = Path.Combine(m_dir, "Downloads" + price);
                using (ReviewScriptDownload download = new ReviewScriptDownload(m_dir, m_dir, 0, null, settings))
                {
                    // The .fdb is downloaded first, and ExtractFile then writes reviewer.xml into
                    // m_dir/Scripts; that is the path the rule file setting below points at.
                    download.DownloadFdbFile("reviewer.fdb");
                    Assert.True(download.ExtractFile("reviewer.fdb", "reviewer.xml", Path.Combine(m_dir, "Scripts")));
                }
            }
            // Both values are set after extraction and before the engine is created and run.
            settings.UserSettings.ScriptLanguage = "CSharp";
            settings.UserSettings.ReviewRuleFile = Path.Combine(m_dir, "Scripts", "reviewer.xml");
            using (alaReport report = new alaReport(Path.Combine(TestDir, "Data")))
            {
                Assert.True(report.Open(file));
                ReviewEngine engine = new ReviewEngine(report, null);
                engine.RunReview();
                // Checking for compile errors first means a missing review error cannot come from
                // scripts that failed to compile.
                Assert.Empty(engine.CompileErrors);
                // Returning inside the using disposes the report, so callers only read the errors
                // the engine already collected.
                return engine;
            }
        }

        [Fact]
        public void AReviewFindsAPlantedErrorAndPassesACleanReport()
        {
            // An empty Price must break exactly one rule, PRICE1, reported as an Error that jumps
            // to the Price field.
            ReviewEngine planted = Review("");
            ReviewError error = Assert.Single(planted.ReviewErrors);
            Assert.Equal("PRICE1", error.RuleID);
            Assert.Equal(ReviewErrorType.Error, error.ErrorType);
            Assert.Equal("Price", error.JumpToFieldName);
            Assert.Equal(1, planted.ReviewErrorCount);
            Assert.NotNull(planted.ReviewExclusions);

            // Any filled price here passes, so the same rule file yields no errors and a count of
            // 0.
            ReviewEngine clean = Review("250000");
            Assert.Empty(clean.ReviewErrors);
            Assert.Equal(0, clean.ReviewErrorCount);
        }

        [Fact]
        public void ExclusionsOfAReportLoadTheUsersExclusionFile()
        {
            // A report with no extra fields, written straight into m_dir.
            string file = AlaReportTests.MakeReport(m_dir, "TwoPageForm", "");
            UserSettings settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL).UserSettings;
            settings.ScriptLanguage = "CSharp";
            settings.ReportReviewRuleFile = Path.Combine(m_dir, "exclusions.xml");
            // The exclusion file lists PRICE1 under UCD_RULES; the test asserts that LoadSettings
            // returns 0 when it reads it.
            File.WriteAllText(settings.ReportReviewRuleFile, "<REPORT_SETTINGS><UCD_RULES>PRICE1</UCD_RULES></REPORT_SETTINGS>");
            using (alaReport report = new alaReport(Path.Combine(TestDir, "Data")))
            {
                Assert.True(report.Open(file));
                Assert.Equal(0, new ReviewExclusions(report).LoadSettings());
            }
        }

        [Fact]
        public void ARuleTheUserExcludesIsExcludedAndOthersAreNot()
        {
            // Built from user settings and two "SALE" strings, with no report.
            ReviewExclusions exclusions = new ReviewExclusions(SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL).UserSettings, "SALE", "SALE");
            // UserExcludedRules is keyed by rule ID. PRICE1 added with true reports the User
            // exclusion type, while ADDR1, never added, reports None.
            exclusions.UserExcludedRules.Add("PRICE1", true);
            Assert.True(exclusions.IsRuleExcluded("PRICE1"));
            Assert.Equal(ReviewExclusions.ReviewExclusionType.User, exclusions.GetRuleExclusionType("PRICE1"));
            Assert.False(exclusions.IsRuleExcluded("ADDR1"));
            Assert.Equal(ReviewExclusions.ReviewExclusionType.None, exclusions.GetRuleExclusionType("ADDR1"));
        }
    }
}
