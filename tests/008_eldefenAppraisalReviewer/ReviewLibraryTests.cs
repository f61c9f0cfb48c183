/*
 * Builds a small SALE report on disk for each fact, opens it with alaReport and runs ReviewEngine
 * over it with a chosen rule file. Each fact then checks which rule IDs fired, how each finding is
 * classified and the engine's counts. ReviewWith starts from subject and three-comp fields that
 * raise no finding, applies "Name=Value" overrides, writes and zips Report.xml in a fresh folder,
 * and sets the rule file and comp limits in the user settings before opening. Review adds a check
 * that the rules compiled, and Ids reduces the findings to one sorted string. xUnit makes a new
 * instance per fact and calls Dispose, which deletes that instance's temp directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.Reviewer;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>rules.xml (each group of ReviewLibrary's helpers) run through ReviewEngine on SALE reports.</summary>
    public class ReviewLibraryTests : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly, where rules.xml and the Forms008 form definitions are
        /// looked up.
        /// </summary>
        static readonly string TestDir = Path.GetDirectoryName(new Uri(typeof(ReviewLibraryTests).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// Unique per test instance, so facts do not share report folders or zips.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t008r_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The directory exists only if a report was written or a file was created in it.
            if (Directory.Exists(m_dir))
                Directory.Delete(m_dir, true);
        }

        /// <summary>A report that passes rules.xml, with the fields given ("Name=Value") changed, reviewed with the rule file given.</summary>
        ReviewEngine ReviewWith(string ruleFile, params string[] changes)
        {
            var fields = new Dictionary<string, string> {
                ["FILENUMBER"] = "TRK6001", ["Address"] = "77 Main St", ["City"] = "Peoria", ["State"] = "IL", ["Zip"] = "61602",
                ["Price"] = "250000", ["Value"] = "255000", ["GLA"] = "1800", ["EstTotalValue"] = "03/01/2024", ["InspectionDate"] = "03/01/2024" };
            string[] prices = { "240000", "260000", "250000" };
            for (int c = 1; c <= 3; c++)
                foreach (string f in new[] { "Address=" + c + " Oak St", "City=Peoria", "Zip=61602", "SalePrice=" + prices[c - 1], "GLA=1800", "Age=20", "NetAdj=1000", "GrossAdj=9000" })
                    fields["Comp" + c + " " + f.Split('=')[0]] = f.Split('=')[1];
            foreach (string change in changes)
                fields[change.Split('=')[0]] = change.Split('=')[1];
            string src = Path.Combine(m_dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(src);
            // One SALE form numbered 1 with three comp slots, and each field becomes a FIELD
            // element. Values are inserted as raw text, so they must not contain XML markup
            // characters. The Address value "no photo" leaves out the subject photo, which is how
            // the photo rule is triggered.
            File.WriteAllText(Path.Combine(src, "Report.xml"), "<REPORT><V101><FILENAME>Report.xml</FILENAME></V101><FORMS>" +
                "<FORM NUM=\"1\" ID=\"SALE\" SECID=\"\" DESCRIPTION=\"Sale\" MAJOR=\"true\" COMPSLOTS=\"3\" RENTALSLOTS=\"1\" LISTINGSLOTS=\"1\">" +
                string.Concat(fields.Select(kv => "<FIELD NAME=\"" + kv.Key + "\">" + kv.Value + "</FIELD>")) +
                (fields["Address"] == "no photo" ? "" : "<PHOTO NUM=\"1\" DESCRIPTION=\"Subject Front\">front.jpg</PHOTO>") +
                "</FORM></FORMS><ADDENDA><ATTACHMENTS/><ESIGNATURES/></ADDENDA></REPORT>");
            // The report is opened from this zip, not from the folder itself.
            ZipFile.CreateFromDirectory(src, src + ".zip");
            // All settings are written before the report is opened and reviewed, so the engine
            // reads this fact's rule file and limits.
            SettingsManager settings = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL);
            settings.UserSettings.ScriptLanguage = "CSharp";
            settings.UserSettings.ReviewRuleFile = ruleFile;
            foreach (string limit in new[] { "SizeVar=20", "NetAdj=15", "GrossAdj=25" })
                settings.UserSettings.SetValue(limit.Split('=')[0], limit.Split('=')[1]);
            using (alaReport report = new alaReport(Path.Combine(TestDir, "Forms008")))
            {
                Assert.True(report.Open(src + ".zip"));
                // The engine is returned after the report is disposed. RunReview has already
                // collected its findings and counts.
                ReviewEngine engine = new ReviewEngine(report, null);
                engine.RunReview();
                return engine;
            }
        }

        ReviewEngine Review(params string[] changes)
        {
            ReviewEngine engine = ReviewWith(Path.Combine(TestDir, "rules.xml"), changes);
            Assert.Empty(engine.CompileErrors);
            return engine;
        }

        static string Ids(ReviewEngine engine)
        {
            // Ordinal order makes the result independent of culture. For example, "EFFINSP" sorts
            // before "Evl2" because 'F' comes before 'v'.
            return string.Join(" ", engine.ReviewErrors.Select(e => e.RuleID).OrderBy(id => id, StringComparer.Ordinal));
        }

        [Fact]
        public void EachAddReviewErrorFormRecordsItsJumpCategoryAndCounts()
        {
            // Three blanks: the file number, the city and Comp3's sale price.
            ReviewEngine engine = Review("FILENUMBER=", "City=", "Comp3 SalePrice=");
            ReviewError city = engine.ReviewErrors.Single(e => e.RuleID == "CITY");
            Assert.Equal(new object[] { ReviewErrorType.Information, 4, 1, "SALE", "City" }, new object[] { city.ErrorType, city.ErrorCategory, city.JumpToFormNumber, city.FormCode, city.JumpToFieldName });
            ReviewError comp = engine.ReviewErrors.Single(e => e.RuleID == "CPRICE");
            Assert.Equal(new object[] { 2, 1, "Comp3 SalePrice" }, new object[] { comp.ErrorCategory, comp.JumpToFormNumber, comp.JumpToFieldName });
            // The file-number rule sets no RuleID, so it is picked out by the empty ID.
            ReviewError fileNumber = engine.ReviewErrors.Single(e => e.RuleID == "");
            // No form number: no form code, not that of the report's hidden ORDER form (number 0).
            Assert.Equal(new object[] { "FILENUMBER", 0, null }, new object[] { fileNumber.JumpToFieldName, fileNumber.JumpToFormNumber, fileNumber.FormCode });
            Assert.Equal(new[] { 3, 1, 3 }, new[] { engine.ReviewErrorCount, engine.ReviewInformationCount, engine.WarningCount });
        }

        [Fact]
        public void FieldTestsFindBlankZeroAndCompFieldsAndPassAFullReport()
        {
            // The baseline report alone raises nothing.
            Assert.Equal("", Ids(Review()));
            // Many is two or more but not all (ALLBLANK stays quiet); only "0" is zero (ZERO2 stays quiet); dates are m/d/yyyy.
            Assert.Equal("ANYBLANK C1SUBJ C2ADDR COMP1 EFFDATE GLA MANYBLANK ZERO",
                Ids(Review("Address=", "Price=0", "Value=0.00", "GLA=", "InspectionDate=", "EstTotalValue=2024-03-01", "Comp1 GLA=", "Comp1 Address=same as subject", "Comp2 Address=", "Comp2 City=", "Rental1 Address=")));
            // Giving the rental slot only a city is enough to fire RENTAL and nothing else.
            Assert.Equal("RENTAL", Ids(Review("Rental1 City=Peoria")));
        }

        [Fact]
        public void ValueHelpersCheckStatesPatternsDatesRangesAndComps()
        {
            // GLA "1,800" is no number as 009's ValidateNumericFormat takes it; the comps' limits are the settings SizeVar, NetAdj, GrossAdj.
            Assert.Equal("EFFINSP Evl2 Evl3 Evl4 Evl5 Evl7 GLA PRICEVALUE SPREAD STATE",
                Ids(Review("State=XX", "GLA=1,800", "EstTotalValue=03/05/2024", "Value=400000", "Comp1 SalePrice=80000", "Comp1 GLA=900",
                    "Comp2 NetAdj=-60000", "Comp3 Age=80")));
        }

        [Fact]
        public void MinCountsABlankPriceAsZero()
        {
            Assert.Equal("PRICEVALUE", Ids(Review("Price=")));
        }

        [Fact]
        public void ReportHelpersCountCompsAndPhotos()
        {
            // Emptying every Comp3 field leaves two comps, and the "no photo" address leaves out
            // the subject photo.
            Assert.Equal("COMPCOUNT PHOTO", Ids(Review("Address=no photo", "Comp3 Address=", "Comp3 City=", "Comp3 Zip=", "Comp3 SalePrice=", "Comp3 GLA=", "Comp3 Age=", "Comp3 NetAdj=", "Comp3 GrossAdj=")));
        }

        [Fact]
        public void AWarningReachesTheEngineCountsWithoutAFinding()
        {
            // An unknown city yields a warning that is counted but adds no review error.
            ReviewEngine engine = Review("City=Nowhere");
            Assert.Empty(engine.ReviewErrors);
            Assert.Equal(new[] { 1, 1 }, new[] { engine.ReviewWarningCount, engine.WarningCount });
        }

        [Fact]
        public void AMissingOrBrokenRuleFileIsReported()
        {
            // A rule file that does not exist is not a compile error. It comes back as a single
            // CONFIG finding.
            ReviewEngine missing = ReviewWith(Path.Combine(m_dir, "none.xml"));
            Assert.Empty(missing.CompileErrors);
            Assert.Equal("CONFIG", Assert.Single(missing.ReviewErrors).RuleID);

            Directory.CreateDirectory(m_dir);
            string broken = Path.Combine(m_dir, "broken.xml");
            // The script calls a helper the test expects ReviewLibrary not to have, so compiling
            // the rule fails.
            File.WriteAllText(broken, "<REVIEWS><REVIEW><SCRIPT>public static class R { public static void Review(eldefen.Appraisal.Reviewer.ReviewLibrary r) { r.NoSuchHelper(); } }</SCRIPT></REVIEW></REVIEWS>");
            Assert.NotEmpty(ReviewWith(broken).CompileErrors);
        }
    }
}
