/*
 * Covers the settings stores against a fresh temporary folder that CoreSettingsFolder installs as
 * CommonSettings.SettingsRoot. The tests cover per-user XML settings, typed reads with fallbacks,
 * the shared common file, the cached per-application SettingsManager, INI writing and reading, and
 * command-line startup options with a file round trip. Most tests write through one instance and
 * read back through a new one, so the values must come from disk rather than memory. The
 * Core013Settings collection keeps these tests from running in parallel with others that change
 * the same static root.
 */
using System;
using System.IO;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class CoreSettingsTests : IDisposable
    {
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        [Fact]
        public void UserSettingsAreWrittenAndReadBackFromTheirFile()
        {
            // Here the second argument is a folder. The file name inside it comes from
            // CurrentUserSettings.UserSettingsFilename, as the existence check below shows.
            var settings = new UserSettings("TEST", m_folder.Root);
            settings.SetValue("Color", "Red");
            // The three-argument SetValue names a section, and the value is read back with the
            // matching three-argument GetValue.
            settings.SetValue("WINDOW", "Width", "640");
            settings.Save();

            Assert.True(File.Exists(Path.Combine(m_folder.Root, CurrentUserSettings.UserSettingsFilename)));
            // A new instance shows that the values came from the saved file.
            var reread = new UserSettings("TEST", m_folder.Root);
            Assert.Equal("Red", reread.GetValue("Color", "none"));
            // The stored value comes back as a string, so the number is parsed.
            Assert.Equal(640, int.Parse(reread.GetValue("WINDOW", "Width", "0")));
            // A missing key returns the supplied default.
            Assert.Equal("none", reread.GetValue("Missing", "none"));
        }

        [Fact]
        public void EldefenSettingsTypedReadsFallBackOnBadValues()
        {
            string file = Path.Combine(m_folder.Root, "app.xml");
            // Here the second argument is a full file path rather than a folder.
            var settings = new UserSettings("APP", file);
            settings.SetValue("Count", 12);
            settings.SetValue("Flag", true);
            settings.SetValue("Broken", "twelve");
            settings.SaveSettings();

            var reread = new UserSettings("APP", file);
            Assert.Equal(12, reread.GetInt32Value("Count", -1));
            Assert.True(reread.GetBooleanValue("Flag", false));
            // A non-numeric stored string falls back to the default instead of throwing.
            Assert.Equal(-1, reread.GetInt32Value("Broken", -1));
            reread.RemoveSetting("Count", false);
            // After RemoveSetting the key reads as absent, so the default comes back.
            Assert.Equal(-1, reread.GetInt32Value("Count", -1));
        }

        [Fact]
        public void CommonSettingsKeepTheCurrentCompanyInTheCommonFile()
        {
            var common = new CommonSettings("node");
            // The value is kept in CommonSettings.xml directly under the settings root.
            common.CurrentCompany = "Acme Appraisals";
            common.Save();

            Assert.True(File.Exists(Path.Combine(m_folder.Root, "CommonSettings.xml")));
            Assert.Equal("Acme Appraisals", new CommonSettings("node").CurrentCompany);

            // Null must also persist: saving null and reloading gives null, not the previous
            // company.
            common.CurrentCompany = null;
            common.Save();
            Assert.Null(new CommonSettings("node").CurrentCompany);
        }

        [Fact]
        public void SettingsManagerReadsApplicationAndUserSettings()
        {
            // The managers are cached per application; another test's (040 ColumnLayoutTests) is on another folder.
            var cache = (System.Collections.IDictionary)typeof(SettingsManager).GetField("cache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            // The entry is removed while holding a lock on the dictionary, so the next call builds
            // a manager against this test's folder instead of reusing one from elsewhere.
            lock (cache) cache.Remove(ProductInfo.Applications.MercuryDesktop);
            SettingsManager manager = SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop);
            // Managers are cached per application, so a second call returns the same instance.
            Assert.Same(manager, SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop));

            manager.ApplicationSettings.SetValue("MercuryServer", "http://127.0.0.1/mercury");
            manager.ApplicationSettings.SetValue("MaximumSnapshots", "25");
            manager.ApplicationSettings.SetValue("UseTimeline", "True");
            manager.UserSettings.SetValue("UserLogin", "jdoe");
            // One SaveSettings call persists both the application store and the user store.
            manager.SaveSettings();

            Assert.Equal("http://127.0.0.1/mercury", manager.GetSetting("MercuryServer"));
            // GetInt and GetBool parse the stored strings, and a missing key reads as false.
            Assert.Equal(25, manager.GetInt("MaximumSnapshots"));
            Assert.True(manager.GetBool("UseTimeline"));
            Assert.False(manager.GetBool("NotThere"));
            Assert.Equal("jdoe", manager.GetUserSetting("UserLogin"));
            // LoadSetting takes a slash-separated path and returns a node whose InnerText is the
            // raw stored value.
            Assert.Equal("http://127.0.0.1/mercury", manager.LoadSetting("settings/MercuryServer").InnerText);

            // A separate ApplicationSettings object reads the same values back, so SaveSettings
            // wrote them to disk.
            var reread = new ApplicationSettings(ProductInfo.Applications.MercuryDesktop);
            Assert.Equal("25", reread.GetValue("MaximumSnapshots", null));
        }

        [Fact]
        public void IniEntriesAreAddedUpdatedAndReadPerSection()
        {
            string ini = Path.Combine(m_folder.Root, "eldefen.ini");
            INIFile.SetEntry("WINTOTAL", "ProgramDir", @"C:\WinTOTAL", ini);
            INIFile.SetEntry("DataCourier", "DebugMode", "1", ini);
            // Writing the same section and key again updates it in place: the file ends up with
            // one ProgramDir line, holding this second value.
            INIFile.SetEntry("WINTOTAL", "ProgramDir", @"D:\WT", ini);
            INIFile.SetEntry("WINTOTAL", "Version", "7", ini);

            // Lookup ignores case in section and key names. IniReader takes a bare file name and
            // finds the file written under the settings root.
            Assert.Equal(@"D:\WT", IniReader.ReadString("eldefen.ini", "wintotal", "programdir", ""));
            // CreateINIKey packs file, section and key into one value that GetEntry accepts.
            Assert.Equal("7", INIFile.GetEntry(INIFile.CreateINIKey(ini, "WINTOTAL", "Version"), null));
            // A stored 1 reads as true, and a missing key returns the supplied default.
            Assert.True(IniReader.ReadBoolean("eldefen.ini", "DataCourier", "DebugMode", false));
            Assert.False(IniReader.ReadBoolean("eldefen.ini", "DataCourier", "Missing", false));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(ini), "ProgramDir"));
            // Reads a query-style parameter whose name matches case-insensitively: HOST finds
            // host=x.example, and the value stops at the &.
            Assert.Equal("x.example", INIFile.SafeGetKeyEquals("svc.example/a?host=x.example&port=8", "HOST", null));
        }

        [Fact]
        public void StartupSettingsComeFromTheCommandLineAndGoThroughAFile()
        {
            // Options use either = or : as the separator. Only the first separator splits, so a
            // value can contain a colon. Quotes around the folder value are removed, and the stray
            // argument without a slash does not stop parsing.
            StartupSettings settings = StartupSettings.Parse(new[]
            {
                "/AUTORUN", "/HANDLE=1234", "/APPID:2", "/USERID=jdoe", "/PASSWORD=s3cr:et",
                "/FOLDER=\"C:\\Orders\\1\"", "/ORDER=order.xml", "/REPORT=report.pdf", "/PROPERTYGUID=abc",
                "/INSTALLONLY", "/HIDECONFIRMATION=false", "stray"
            });

            Assert.True(settings.AutoRun);
            Assert.Equal(1234, Convert.ToInt32(settings.CallingWindowHandle));
            Assert.Equal("2", settings.ApplicationIdentifier);
            Assert.Equal("jdoe", settings.UserId);
            Assert.Equal("s3cr:et", settings.Password);
            Assert.Equal("C:\\Orders\\1", settings.FolderPath);
            Assert.Equal("order.xml", settings.OrderPath);
            Assert.Equal("report.pdf", settings.ReportPath);
            Assert.Equal("abc", settings.PropertyGUID);
            Assert.True(settings.InstallOnly);
            // An explicit false overrides the switch, while a bare switch such as /INSTALLONLY
            // sets true.
            Assert.False(settings.HideConfirmation);
            // An option that was not given stays null.
            Assert.Null(settings.OrderOriginalPath);

            string file = Path.Combine(m_folder.Root, "startup.xml");
            // The ToFile and FromFile round trip keeps both flags and values. GetSetting<T> looks
            // an option up by its name without the slash.
            settings.ToFile(file);
            StartupSettings reread = StartupSettings.FromFile(file);
            Assert.Equal("jdoe", reread.UserId);
            Assert.True(reread.AutoRun);
            Assert.True(reread.InstallOnly);
            Assert.Equal("C:\\Orders\\1", reread.GetSetting<string>("FOLDER"));
        }
    }
}
