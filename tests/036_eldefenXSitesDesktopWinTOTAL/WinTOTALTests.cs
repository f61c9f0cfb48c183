/*
 * Exercises the WinTOTAL lookups. The private static date and path helpers are reached by
 * reflection, and the public folder and report lookups are checked to give null when no database
 * answers. Each test works inside a temporary settings folder from CoreSettingsFolder, which is
 * released in Dispose. The class belongs to the "Core013Settings" collection, so xUnit never runs
 * it in parallel with the other tests of that collection.
 */
using System;
using System.IO;
using System.Reflection;
using eldefen.Common.Library;
using WT = eldefen.XSitesDesktop.WinTOTAL.WinTOTAL;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class WinTOTALLookupTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and Root.
        /// </summary>
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        // the date and path rules are private helpers of the SQL lookups
        static object Call(string strMethod, params object[] args)
        {
            // GetMethod returns null for an unknown name, so a renamed helper fails here as a
            // NullReferenceException rather than as an assertion.
            return typeof(WT).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void DateNamesStandForTheNumbersOfTheDate()
        {
            var dt = new DateTime(2026, 6, 9);
            Assert.Equal(2026, Call("ConvertString", "YYYY", dt));
            Assert.Equal(26, Call("ConvertString", "yy", dt));
            Assert.Equal(6, Call("ConvertString", "MM", dt));
            // Padding is trimmed before the name is matched; any other word and null give 0.
            Assert.Equal(9, Call("ConvertString", " dd ", dt));
            Assert.Equal(0, Call("ConvertString", "Reports", dt));
            Assert.Equal(0, Call("ConvertString", null, dt));
        }

        [Fact]
        public void DateFoldersAndFilesAreFoundWithOrWithoutALeadingZero()
        {
            string root = m_folder.Root + "/";
            Directory.CreateDirectory(root + "2026/6");
            File.WriteAllText(root + "2026/6/09.zap", "report");

            // Results use backslashes even though the folders were made with forward slashes. A
            // number that has no folder (7) is expected back zero-padded as "07".
            Assert.Equal(root + "2026\\", Call("FindFolder", root, 2026));
            Assert.Equal(root + "2026\\6\\", Call("FindFolder", root + "2026\\", 6));
            Assert.Equal(root + "2026\\07\\", Call("FindFolder", root + "2026\\", 7));
            // The file is named "09" but asked for as 9. Backslashes are turned into slashes so
            // that Path.GetFileName works on Linux.
            Assert.Equal("09.zap", Path.GetFileName(((string)Call("FindFile", root + "2026\\6\\", 9)).Replace('\\', '/')));
            Assert.Null(Call("FindFile", root + "2026\\6\\", 10));
            Assert.Null(Call("FindFile", root + "2027\\", 9));
        }

        [Fact]
        public void WithoutWinTOTALsDatabaseThereAreNoFoldersOrReports()
        {
            // neither Aurora nor DaVinci installed
            Assert.Null(WT.GetFolders(0));
            Assert.Null(WT.GetReportFullPath(1));

            // Aurora installed, its database server not answering
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string ini = Path.Combine(m_folder.Root, "eldefen.ini");
            // ProgramDir makes WinTOTAL look installed, and the test expects null rather than an
            // exception from the failed connection.
            INIFile.SetEntry("WINTOTAL", "ProgramDir", m_folder.Root, ini);
            INIFile.SetEntry("WINTOTAL", "ConnectionString", "Data Source=127.0.0.1," + port + ";Initial Catalog=WinTOTAL;User ID=wt;Password=wt;Connect Timeout=3", ini);
            Assert.Null(WT.GetReports(1));
        }
    }
}
