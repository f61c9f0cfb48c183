/*
 * Checks how WebZipFileUpdate finds its package when downloading is bypassed. With a zip only in
 * the fallback folder it reads from there. A same-named file in the custom folder takes precedence
 * over the packaged copy when read as a stream. Each test gets five fresh subfolders under a
 * unique temp directory, which Dispose removes.
 */
using System;
using System.IO;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class NetZipUpdateTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "zip013_" + Guid.NewGuid().ToString("N"));

        public NetZipUpdateTests()
        {
            foreach (string sub in new[] { "src", "download", "fallback", "custom", "out" })
                Directory.CreateDirectory(Path.Combine(m_dir, sub));
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private string Dir(string sub) { return Path.Combine(m_dir, sub); }

        [Fact]
        public void WithoutADownload_ThePackageComesFromTheFallbackAndCustomFilesWin()
        {
            File.WriteAllText(Path.Combine(Dir("src"), "form.xsl"), "<xsl>packaged</xsl>");
            File.WriteAllText(Path.Combine(Dir("src"), "uad.xsl"), "<xsl>uad</xsl>");
            // Packs both .xsl files into the fallback zip by wildcard; ZE_OK confirms the package
            // exists before the update object looks for it.
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, new Zip().ZipFiles(Path.Combine(Dir("fallback"), "Styles.zip"), Path.Combine(Dir("src"), "*.xsl")));
            File.WriteAllText(Path.Combine(Dir("custom"), "uad.xsl"), "<xsl>custom</xsl>");

            var update = new WebZipFileUpdate("Styles.zip", "XSLT", Dir("download"), Dir("fallback"), Dir("custom")) { BypassDownload = true };

            Assert.True(update.FileExists("form.xsl"));
            Assert.False(update.FileExists("missing.xsl"));
            // With nothing in the download folder, the package path resolves to the fallback
            // folder.
            Assert.Equal(Path.Combine(Dir("fallback"), "Styles.zip"), update.ZipFilePath);
            Assert.True(update.Extract("form.xsl", Dir("out")));
            Assert.Equal("<xsl>packaged</xsl>", File.ReadAllText(Path.Combine(Dir("out"), "form.xsl")));
            // uad.xsl is also in the zip, yet the custom folder's content is what comes back.
            using (var reader = new StreamReader(update.ExtractToStream("uad.xsl")))
                Assert.Equal("<xsl>custom</xsl>", reader.ReadToEnd());
        }

        [Fact]
        public void WithNoPackageAnywhere_NothingIsFound()
        {
            // With empty download and fallback folders, every lookup fails quietly with false,
            // false and null instead of throwing.
            var update = new WebZipFileUpdate("Styles.zip", "XSLT", Dir("download"), Dir("fallback")) { BypassDownload = true };

            Assert.False(update.FileExists("form.xsl"));
            Assert.False(update.Extract("form.xsl", Dir("out")));
            Assert.Null(update.ExtractToStream("form.xsl"));
        }
    }
}
