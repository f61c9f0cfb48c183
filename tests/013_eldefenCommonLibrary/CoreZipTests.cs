/*
 * Exercises the Zip wrapper on a small source tree created for each test in a unique temporary
 * folder: an XML report, a fake PDF and a JPEG header in a photos subfolder. Tests build archives
 * from file lists in which each path is wrapped in double quotes. They then count, inspect,
 * extract, delete and append members, and compare the extracted content with what the constructor
 * wrote. The password test also tries many wrong passwords, because an early key check can let
 * some of them through.
 */
using System;
using System.IO;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class CoreZipTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "core013zip_" + Guid.NewGuid().ToString("N"));

        public CoreZipTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "src", "photos"));
            File.WriteAllText(Path.Combine(m_dir, "src", "report.xml"), "<REPORT>1 Main St</REPORT>");
            File.WriteAllText(Path.Combine(m_dir, "src", "report.pdf"), "%PDF-1.4 fake");
            File.WriteAllBytes(Path.Combine(m_dir, "src", "photos", "front.jpg"), new byte[] { 0xFF, 0xD8, 1, 2, 3 });
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Joins any number of parts under the test folder. For example, src and report.xml give a
        /// path to report.xml inside src under m_dir.
        /// </summary>
        string P(params string[] parts) { return Path.Combine(m_dir, Path.Combine(parts)); }

        [Fact]
        public void FilesAreZippedAndUnzippedWithTheirContent()
        {
            var zip = new Zip();
            string archive = P("out.xap");
            // Each path is wrapped in double quotes inside the file-list string. Several quoted
            // paths can be given in one string, separated by a space.
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, zip.ZipFiles(archive, "\"" + P("src", "report.xml") + "\""));
            // Zipping into an existing archive adds the member, as the count of 2 shows. The third
            // argument becomes the archive comment that is read back below.
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, zip.ZipFiles(archive, "\"" + P("src", "report.pdf") + "\"", "delivery"));

            Assert.Equal(2, zip.CountAllZipMembers(archive));
            Assert.Equal("delivery", zip.GetZipComment(archive));
            // A single file is stored under its bare name, without its folder.
            Assert.Equal("<REPORT>1 Main St</REPORT>", zip.UnZIPItemToString(archive, "report.xml"));

            Assert.Equal(Zip.UNZIPRESPONSE.UE_OK, zip.UnZIPFiles(archive, P("dest"), "*.*"));
            Assert.Equal("%PDF-1.4 fake", File.ReadAllText(P("dest", "report.pdf")));
        }

        [Fact]
        public void FoldersKeepTheirStructureUnlessFlattened()
        {
            var zip = new Zip();
            string archive = P("tree.zip");
            // The folder is passed and the last flag is set, so all three files are stored with
            // paths that start at the src folder.
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, zip.ZipFiles(archive, "\"" + P("src") + "\"", null, null, true));
            Assert.Equal(3, zip.CountAllZipMembers(archive));
            Assert.Equal(1, zip.CountNamedZipMembers(archive, "*.jpg"));

            // With the second flag true, extraction recreates src/photos. The flat extraction
            // below sets it false, so the file lands directly in the destination.
            Assert.Equal(Zip.UNZIPRESPONSE.UE_OK, zip.UnZIPFiles(archive, P("tree"), "*.*", true, true, null));
            Assert.Equal(new byte[] { 0xFF, 0xD8, 1, 2, 3 }, File.ReadAllBytes(P("tree", "src", "photos", "front.jpg")));

            Assert.Equal(Zip.UNZIPRESPONSE.UE_OK, zip.UnZIPFiles(archive, P("flat"), "*.jpg", true, false, null));
            Assert.True(File.Exists(P("flat", "front.jpg")));
            // A pattern that matches no member gives UE_NOFILE rather than OK.
            Assert.Equal(Zip.UNZIPRESPONSE.UE_NOFILE, zip.UnZIPFiles(archive, P("none"), "*.doc"));
        }

        [Fact]
        public void PasswordArchivesNeedTheRightPassword()
        {
            var zip = new Zip();
            string archive = P("secret.zip");
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, zip.ZipFilesEncrpyt(archive, "\"" + P("src", "report.xml") + "\"", "pa55word"));

            // One wrong key in 256 passes the key check byte; each must still be refused.
            for (int i = 0; i < 1200; i++)
                Assert.NotEqual(Zip.UNZIPRESPONSE.UE_OK, zip.UnZIPFilesDecrypt(archive, P("bad"), "*.*", "wrong" + i));
            // Whatever a wrong password produced, the destination must not contain the correct
            // plaintext.
            Assert.False(File.Exists(P("bad", "report.xml")) && File.ReadAllText(P("bad", "report.xml")) == "<REPORT>1 Main St</REPORT>");

            Assert.Equal(Zip.UNZIPRESPONSE.UE_OK, zip.UnZIPFilesDecrypt(archive, P("good"), "*.*", "pa55word"));
            Assert.Equal("<REPORT>1 Main St</REPORT>", File.ReadAllText(P("good", "report.xml")));
            // GetAllZipInfo returns the properties of a named member, including an Encrypted flag.
            Assert.Equal(true, zip.GetAllZipInfo(archive, "report.xml")["Encrypted"]);
        }

        [Fact]
        public void MembersCanBeDeletedAndStreamsAdded()
        {
            var zip = new Zip();
            string archive = P("edit.zip");
            zip.ZipFiles(archive, "\"" + P("src", "report.xml") + "\" \"" + P("src", "report.pdf") + "\"");
            Assert.Equal(2, zip.CountAllZipMembers(archive));

            // DeleteFromZip receives the archive path and the member names through a ZipArgs
            // object.
            var args = new Zip.ZipArgs { ZipFile = archive, Items = new System.Collections.Generic.List<string> { "report.pdf" } };
            Assert.Equal(Zip.ZIPRESPONSE.ZE_OK, zip.DeleteFromZip(args));
            Assert.Equal(1, zip.CountAllZipMembers(archive));

            // The static AddStreamToZip adds a member from stream content, with no file on disk.
            Zip.AddStreamToZip(archive, "notes.txt", new MemoryStream(System.Text.Encoding.UTF8.GetBytes("hello")));
            Assert.Equal("hello", zip.UnZIPItemToString(archive, "notes.txt"));
            // On a file that is not an archive, the static GetZipComment returns null when its
            // flag is false and throws when it is true.
            Assert.Null(Zip.GetZipComment(P("src", "report.pdf"), false));
            Assert.ThrowsAny<Exception>(() => Zip.GetZipComment(P("src", "report.pdf"), true));
        }
    }
}
