using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Mercury.Library.Remoting;
using Xunit;

namespace eldefen.Tests
{
    // Shares the Mercury.Library URL settings and the system proxy: never run beside the other 040 tests.
    [Collection("Mercury.Library")]
    public class IpcMessengerTests
    {
        [Fact]
        public void SendsAMessageToAnotherProcessAndGetsItsResult()
        {
            string port = "MercuryIpcTest" + Guid.NewGuid().ToString("N");
            string peer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mercury.IpcPeer.exe");
            var start = new ProcessStartInfo("mono", "\"" + peer + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                try
                {
                    var ready = process.StandardOutput.ReadLineAsync();
                    Assert.True(ready.Wait(20000), "peer did not start");
                    Assert.Equal("READY", ready.Result);

                    Dictionary<string, object> result = IpcMessenger.Send(port, "Sum",
                        new KeyValuePair<string, object>("a", 2), new KeyValuePair<string, object>("b", 40));

                    Assert.Equal(42, result["sum"]);
                    Assert.Equal(process.Id, result["pid"]);
                    Assert.NotEqual(Process.GetCurrentProcess().Id, result["pid"]);
                }
                finally
                {
                    process.StandardInput.Close();
                    if (!process.WaitForExit(10000)) process.Kill();
                }
            }
        }
    }
}
