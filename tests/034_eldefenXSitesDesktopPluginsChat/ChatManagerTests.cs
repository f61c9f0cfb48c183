/*
 * Runs ChatManager end to end against a ProsodyFixture server. The test writes the gateway host
 * and port into a throwaway settings root, then logs in a peer session whose packet handlers
 * answer file-list and file requests from a temp folder. It drives ChatManager to fetch the list
 * and one file. WaitUntil waits for the asynchronous replies. The finally block restores the
 * process-wide TEMP and SettingsRoot before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using eldefen.Common.Library;
using eldefen.XSitesDesktop.Plugins.Chat;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// Puts this class in the XSitesDesktop collection, so xUnit runs it one at a time with the
    /// other tests there, which also change shared process state.
    /// </summary>
    [Collection("XSitesDesktop")]
    public class ChatManagerTests
    {
        /// <summary>
        /// Polls every 100 ms for up to 10 s, then evaluates the condition once more. A result that
        /// arrives during the last sleep still counts.
        /// </summary>
        private static bool WaitUntil(Func<bool> oDone)
        {
            for (DateTime dtEnd = DateTime.Now.AddSeconds(10); !oDone() && DateTime.Now < dtEnd; )
                Thread.Sleep(100);
            return oDone();
        }

        /// <summary>
        /// With TEMP unset, ChatManager connects as 1001@jabber at the gateway the common settings
        /// name (a prosody of the test's own); the remote peer it addresses (a client of the test's
        /// own as remoteuser@jabber/WinTOTAL, answering from its folder) sends its file list, and
        /// a requested file arrives in the temporary folder.
        /// </summary>
        [Fact]
        public void ChatManager_GetsTheRemoteFileList_AndARequestedFile()
        {
            string strRoot = Path.Combine(Path.GetTempPath(), "chatmgr_" + Guid.NewGuid().ToString("N"));
            string strName = "report_" + Guid.NewGuid().ToString("N") + ".zip";
            Directory.CreateDirectory(strRoot);
            // The content is 11 characters, the same size the peer reports for this file in its
            // list.
            File.WriteAllText(Path.Combine(strRoot, strName), "1004 Elm St");
            string strOldRoot = CommonSettings.SettingsRoot;
            string strOldTemp = Environment.GetEnvironmentVariable("TEMP");
            // Created before the fixture so that the finally block, which runs inside the using,
            // disconnects it before the server is disposed.
            ChatManager oManager = new ChatManager();
            using (ProsodyFixture oXmpp = new ProsodyFixture("1001@jabber", "secret", "remoteuser@jabber", "secret"))
            try
            {
                CommonSettings.SettingsRoot = Path.Combine(strRoot, "settings");
                // With TEMP cleared, the TempFolder assertion below expects Path.GetTempPath()
                // with exactly one trailing '/'.
                Environment.SetEnvironmentVariable("TEMP", null);
                CommonSettings oSettings = new CommonSettings(ProductInfo.Applications.WinTOTAL);
                // The gateway settings are saved before Connect so that the manager reads this
                // server's loopback address and port.
                oSettings.SetValue("CHAT", "GATEWAYHOST", "127.0.0.1");
                oSettings.SetValue("CHAT", "GATEWAYPORT", oXmpp.Port.ToString());
                oSettings.SaveSettings();

                // The peer logs in with resource WinTOTAL. Its handlers answer a file-list request
                // with a one-entry response (name, now, 11 bytes) and a file request by sending
                // the named file from strRoot.
                Coversant.SoapBox.Base.Session oPeer = ProsodyFixture.Client(oXmpp.Port, "remoteuser@jabber", "secret", "WinTOTAL", strRoot);
                oPeer.AddPacketHandler(typeof(clsFileListRequest), delegate(Coversant.SoapBox.Core.Packet p)
                {
                    clsFileListResponse r = new clsFileListResponse(p.From, null);
                    r.AddFile(strName, DateTime.Now, 11);
                    oPeer.SendAndForget(r);
                });
                oPeer.AddPacketHandler(typeof(clsFileRequest), p => oPeer.SendFile(p.From, Path.Combine(strRoot, ((clsFileRequest)p).FileName)));

                List<object[]> lstFiles = new List<object[]>();
                string strReceived = null;
                // Each received row array is flattened into lstFiles. Element 0 of a row is the
                // file name checked below.
                oManager.FileListReceived += delegate(int nPassportID, ref object[] files) { lstFiles.AddRange(files.Cast<object[]>()); };
                oManager.IncomingFileTransferComplete += f => strReceived = f;
                oManager.Connect(1001, "secret");
                // Connected is checked without waiting, so Connect is expected to have finished
                // logging in by the time it returns.
                Assert.True(Provider.Instance().Connected);
                Assert.Equal(Path.GetTempPath().TrimEnd('/') + "/", oManager.TempFolder);

                oManager.RequestRemoteFileList(1001);
                Assert.True(WaitUntil(() => lstFiles.Count > 0), "no file list");
                Assert.Equal(strName, lstFiles[0][0]);
                oManager.RequestRemoteFile(1001, strName);
                Assert.True(WaitUntil(() => strReceived != null), "no file");
                // The file arrives in the temp folder under its remote name.
                Assert.Equal(Path.Combine(Path.GetTempPath(), strName), strReceived);
                Assert.Equal("1004 Elm St", File.ReadAllText(strReceived));
                File.Delete(strReceived);
                oPeer.Disconnect();
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the original TEMP and
                // SettingsRoot. A folder still in use is left behind rather than failing the test.
                oManager.Disconnect();
                Environment.SetEnvironmentVariable("TEMP", strOldTemp);
                CommonSettings.SettingsRoot = strOldRoot;
                try { Directory.Delete(strRoot, true); } catch (IOException) { }
            }
        }
    }
}
