/*
 * Fetches a review script through ReviewScriptDownload from the server run by MercuryStandIn. The
 * review script folder setting is pointed at that server's base URL, and FileSystem's download
 * directory is moved under the test's temp folder. The test checks that the zip arrives there and
 * that one named entry extracts with the same text as the server's copy.
 */
using System;
using System.IO;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class ReviewScriptDownloadTests : IDisposable
    {
        /// <summary>
        /// The directory is not created up front. The folders under it are made by the download and
        /// the extraction.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "t046r_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void AReviewScriptIsDownloadedFromTheMercuryServerAndExtracted()
        {
            using (MercuryStandIn mercury = new MercuryStandIn())
            {
                SettingsManager settings = new SettingsManager(ProductInfo.Applications.WinTOTAL);
                settings.ApplicationSettings.SetValue("ReviewScriptsWebFolder", mercury.Server.BaseUrl + "reviewscripts/");
                FileSystem.GetInstance().DownloadDir = Path.Combine(m_dir, "Downloads");

                using (ReviewScriptDownload download = new ReviewScriptDownload(Path.Combine(m_dir, "Forms"), Path.Combine(m_dir, "Custom"), 0, null, settings))
                {
                    // Existence is checked under the .zip name while the download is requested by
                    // its .fdb name, so the stored file is the script name plus .zip.
                    Assert.False(download.DownloadedFileExists("1004.fdb.zip"));
                    download.DownloadFdbFile("1004.fdb");
                    Assert.True(download.DownloadedFileExists("1004.fdb.zip"));

                    string extractDir = Path.Combine(m_dir, "Scripts");
                    Assert.True(download.ExtractFile("1004.fdb", "1004.xml", extractDir));
                    Assert.Equal(File.ReadAllText(Path.Combine(mercury.DataDir, "reviewscripts", "1004.xml")), File.ReadAllText(Path.Combine(extractDir, "1004.xml")));
                    // Asking for an entry that the package does not hold returns false.
                    Assert.False(download.ExtractFile("1004.fdb", "other.xml", extractDir));
                }
            }
        }
    }
}
