/*
 * Drives MobileSyncManager against a MobileSyncServer started for each test. The constructor
 * copies the seed pairings into a per-test server folder, starts the server on port 0 and writes
 * the server's URL into the MobileSync part's settings by reflection before any manager exists.
 * Tests pair report folders with device codes, then validate and break pairings through
 * asynchronous calls waited on with an event. They also check what a second manager reads back
 * from the saved sync file. Dispose stops the server and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using eldefen.Appraisal.MobileSync;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// MobileSyncManager against the MobileSync stand-in server (a free 127.0.0.1 port, a fresh copy of
    /// its pairing data), with the sync file in a folder of its own.
    /// </summary>
    [Collection("MobileSync")]
    public class MobileSyncTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "sync005_" + Guid.NewGuid().ToString("N"));
        readonly MobileSyncServer.Server m_server;

        public MobileSyncTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "server"));
            // Each test works on its own copy of the pairings, so a code used up in one test is
            // still unused in the next.
            File.Copy(Path.Combine(MobileSyncServer.Server.SeedDataDirectory, "pairings.xml"), Path.Combine(m_dir, "server", "pairings.xml"));
            m_server = new MobileSyncServer.Server(0, Path.Combine(m_dir, "server"));
            m_server.Start();
            // The proxy's URL setting (Properties.Settings is internal to the part).
            var settings = (ApplicationSettingsBase)typeof(MobileSyncManager).Assembly
                .GetType("eldefen.Appraisal.MobileSync.Properties.Settings").GetProperty("Default").GetValue(null);
            // Properties.Settings.Default is one instance for the whole process, so the URL is set
            // here, before any manager in the test is built.
            settings["eldefen_Appraisal_Common_MobileSync_wsSync_MobileSync"] = m_server.MobileSyncUrl;
        }

        public void Dispose()
        {
            m_server.Dispose();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        string Folder(string name)
        {
            // The folders are real directories, because saving drops folders that are gone from
            // disk (see the last test).
            string path = Path.Combine(m_dir, "Reports", name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The handler is attached before start runs, so a result raised at once is not missed. The
        /// wait is up to 10 seconds, and the handler is then removed so later calls on the same
        /// manager do not write into this closure.
        /// </summary>
        static ValidatePairingEventArgs Validate(MobileSyncManager manager, Action start)
        {
            ValidatePairingEventArgs result = null;
            var done = new ManualResetEvent(false);
            MobileSyncManager.ValidatePairingFinishedDelegate handler = (s, e) => { result = e; done.Set(); };
            manager.ValidatePairingFinished += handler;
            start();
            Assert.True(done.WaitOne(10000), "no validation result");
            manager.ValidatePairingFinished -= handler;
            return result;
        }

        [Fact]
        public void PairValidateBreak_AndAnUnknownCodeIsRefused()
        {
            string smith = Folder("Smith"), sync = Path.Combine(m_dir, "sync");
            var manager = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, sync);
            manager.CreateSyncFile();

            // PairWithDevice returns the pairing GUID as a string and marks the folder
            // SyncFolderPaired.
            string guid = manager.PairWithDevice(smith, "482913", "100200");
            Assert.True(Guid.TryParse(guid, out _));
            Assert.Equal(MobileSyncFolderState.SyncFolderPaired, manager.GetSyncFolderState(smith));

            // The pairing is kept in the sync file, in the sync folder made for it: another manager reads it back.
            var reader = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, sync);
            // RefreshXMLDoc reloads the sync file written by the first manager.
            Assert.True(reader.RefreshXMLDoc());
            // With false, GetSyncFolders gives bare paths. With true, unpaired folders carry a
            // trailing "*".
            Assert.Equal(new[] { smith }, reader.GetSyncFolders(false));
            Assert.Equal(guid, reader.GetSyncFolderInfo(smith).PairingGUID);

            ValidatePairingEventArgs valid = Validate(manager, manager.ValidatePairingAllFoldersAsync);
            // A valid pairing reports ReasonCode 0 and names its folder.
            Assert.Equal(0, valid.ReasonCode);
            Assert.Equal(smith, valid.FolderPath);

            manager.BreakPairing(guid);
            Assert.Equal(MobileSyncFolderState.None, manager.GetSyncFolderState(smith));
            // After the break, validating the same GUID gives ReasonCode 1, and breaking it again
            // throws MobileSyncException.
            Assert.Equal(1, Validate(manager, () => manager.ValidatePairingAsync(guid)).ReasonCode);
            Assert.Throws<MobileSyncException>(() => manager.BreakPairing(guid));

            string jones = Folder("Jones");
            var refused = Assert.Throws<MobileSyncException>(() => manager.PairWithDevice(jones, "111111", "100200"));
            // A code the server does not know throws with this message and leaves the folder
            // unpaired.
            Assert.Equal("Pairing Failed. Please try again.", refused.Message);
            Assert.Equal(MobileSyncFolderState.None, manager.GetSyncFolderState(jones));
            // A used code pairs only once.
            Assert.Throws<MobileSyncException>(() => manager.PairWithDevice(jones, "482913", "100200"));
        }

        [Fact]
        public void AFolderNamedWithAnApostropheIsPaired_AndItsBrokenPairingIsSaved()
        {
            string obrien = Folder("O'Brien"), sync = Path.Combine(m_dir, "sync");
            var manager = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, sync);
            manager.CreateSyncFile();
            string guid = manager.PairWithDevice(obrien, "482913", "100200");
            Assert.Equal(MobileSyncFolderState.SyncFolderPaired, manager.GetSyncFolderState(obrien));

            // The apostrophe in the path goes through pairing, breaking and saving. After the
            // break, a fresh reader finds no folders.
            manager.BreakPairing(guid);
            var reader = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, sync);
            Assert.True(reader.RefreshXMLDoc());
            Assert.Empty(reader.GetSyncFolders(false));
        }

        [Fact]
        public void SavingDropsFoldersGoneFromDisk_AndKeepsUnpairedOnesMarked()
        {
            string smith = Folder("Smith"), jones = Folder("Jones");
            // Here the sync file is kept directly in the test folder, not in a sync subfolder.
            var manager = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, m_dir);
            manager.CreateSyncFile();
            // An empty second argument registers the folder without pairing, giving
            // SyncFolderNotPaired.
            manager.AddSyncFolder(smith, "");
            manager.PairWithDevice(jones, "735102", "100200");
            Assert.Equal(MobileSyncFolderState.SyncFolderNotPaired, manager.GetSyncFolderState(smith));
            // The unpaired folder carries "*" and the paired one does not.
            Assert.Equal(new List<string> { smith + "*", jones }, manager.GetSyncFolders(true));

            // Adding another folder saves the file after the paired folder was deleted. The saved
            // list drops the missing folder and keeps both unpaired folders marked.
            Directory.Delete(jones);
            manager.AddSyncFolder(Folder("Brown"), "");
            var reader = new MobileSyncManager(ProductInfo.Applications.WinTOTAL, m_dir);
            // CreateSyncFile on this second manager still yields the saved folders, so it does not
            // empty an existing file.
            reader.CreateSyncFile();
            Assert.Equal(MobileSyncFolderState.None, reader.GetSyncFolderState(jones));
            Assert.Equal(new List<string> { smith + "*", Path.Combine(m_dir, "Reports", "Brown") + "*" }, reader.GetSyncFolders(true));
        }
    }
}
