/*
 * Verifies that the static Logging and LogEntry APIs append to the file at Logging.LogFilePath.
 * CoreSettingsFolder redirects that path into a fresh temporary folder for each test. The class is
 * in the Core013Settings collection, so xUnit does not run it in parallel with other tests that
 * change the same static paths.
 */
using System;
using System.IO;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class CoreLoggingTests : IDisposable
    {
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        [Fact]
        public void LogEntriesAreWrittenToTheLogFile()
        {
            // The CRLF in the message is expected to appear as two spaces, which keeps each entry
            // on one line.
            Logging.eLog(Logging.eLogProducts.WinTOTAL, new InvalidOperationException("disk full\r\nwhile saving"));
            Logging.Logger.LogWarning("pairing slow", Logging.eLogProducts.Mercury);
            // Constructing the exception writes the third entry by itself; it is never thrown.
            var ex = new ALAException("EldefenSettings.CS", "InitXMLDoc", 61005, "Unable to locate the settings file.",
                Logging.ExceptionHandlingAction.ThrowException, Logging.eLogProducts.COMMON, "tests");

            string[] lines = File.ReadAllLines(Logging.LogFilePath);
            // Exactly three lines are expected, one per call and in call order.
            Assert.Equal(3, lines.Length);
            Assert.Contains("WINTOTAL", lines[0]);
            Assert.Contains("disk full  while saving", lines[0]);
            Assert.Contains("WARNING\tMercury", lines[1]);
            Assert.Contains("InitXMLDoc (61005)", lines[2]);
            Assert.Equal(61005, ex.ErrorCode);
        }

        [Fact]
        public void DebugEntriesAreKeptOnlyAtDebugLevel()
        {
            // LogLevel is static, so it is restored in finally to leave other tests unaffected.
            int level = LogEntry.LogLevel;
            try
            {
                LogEntry.LogLevel = LogEntry.LOGLEVELERROR;
                LogEntry.WriteEntry("hidden", LogEntry.LOGLEVELDEBUG);
                // The surrounding CRLFs must not stop the text from being found in the log.
                LogEntry.WriteEntryLine("\r\nshown\r\n", LogEntry.LOGLEVELERROR);
                string log = File.ReadAllText(Logging.LogFilePath);
                Assert.DoesNotContain("hidden", log);
                Assert.Contains("ERROR", log);
                Assert.Contains("shown", log);
            }
            finally { LogEntry.LogLevel = level; }
        }
    }
}
