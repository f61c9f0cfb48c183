/*
 * Writes XSDSettings values through one instance into a new settings file, then reads them back
 * through a second instance on the same path. The checks cover typed values, a never-set key
 * falling back to its default, and ImagesDir being filled on save.
 */
using System;
using System.IO;
using eldefen.XSitesDesktop.Common;
using Xunit;

namespace eldefen.Tests
{
    [Collection("XSitesDesktop")]
    public class XSDSettingsTests
    {
        [Fact]
        public void SettingChange_IsSavedAndReadBack()
        {
            // A unique folder for each run, so no older Settings.xml can be read back.
            string strFile = Path.Combine(Path.GetTempPath(), "xsd_set_" + Guid.NewGuid().ToString("N"), "Settings.xml");
            XSDSettings oSettings = new XSDSettings(strFile);
            oSettings.FilesDir = "/data/xsd/files";
            oSettings.SetValue("Root", "PollMinutes", 15);
            oSettings.UsersRequestDomain = "http://127.0.0.1:9/users";
            oSettings.set_Setting(XSDSettings.CONTACTSYNCREQUIREEMAIL, "1");

            XSDSettings oReread = new XSDSettings(strFile);
            Assert.Equal("/data/xsd/files", oReread.FilesDir);
            Assert.Equal(15, oReread.GetInt32Value("Root", "PollMinutes", 0));
            Assert.Equal("http://127.0.0.1:9/users", oReread.UsersRequestDomain);
            Assert.Equal("1", oReread.get_Setting(XSDSettings.CONTACTSYNCREQUIREEMAIL, "0"));
            // The phone key was never set, so the default "0" passed here is returned.
            Assert.Equal("0", oReread.get_Setting(XSDSettings.CONTACTSYNCREQUIREPHONE, "0"));
            // Saving fills an empty ImagesDir with the shared data path.
            Assert.False(string.IsNullOrEmpty(oReread.ImagesDir));
        }
    }
}
