/*
 * Checks IpcMessenger.Send across processes. Mercury.IpcPeer.exe is started under mono on a unique
 * port name and sent a Sum message. StartPeer waits for the peer's READY line before any send.
 * StopPeer closes the peer's standard input, which ends it, and kills it after 10 s if it has not
 * exited. Results carry the peer's process id, which proves that the answer came from the other
 * process.
 */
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
        static Process StartPeer(string port)
        {
            string peer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mercury.IpcPeer.exe");
            // The path is quoted so a base directory containing spaces stays a single argument.
            var start = new ProcessStartInfo("mono", "\"" + peer + "\" " + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            Process process = Process.Start(start);
            // The 20 s wait keeps a peer that never starts from hanging the test.
            var ready = process.StandardOutput.ReadLineAsync();
            Assert.True(ready.Wait(20000), "peer did not start");
            Assert.Equal("READY", ready.Result);
            return process;
        }

        static void StopPeer(Process process)
        {
            if (process == null) return;
            process.StandardInput.Close();
            if (!process.WaitForExit(10000)) process.Kill();
            process.Dispose();
        }

        static Dictionary<string, object> Sum(string port, int a, int b)
        {
            return IpcMessenger.Send(port, "Sum", new KeyValuePair<string, object>("a", a), new KeyValuePair<string, object>("b", b));
        }

        [Fact]
        public void SendsAMessageToAnotherProcessAndGetsItsResult()
        {
            // A fresh GUID keeps the port name apart from leftover or parallel peers.
            string port = "MercuryIpcTest" + Guid.NewGuid().ToString("N");
            Process process = null;
            try
            {
                process = StartPeer(port);
                Dictionary<string, object> result = Sum(port, 2, 40);

                // 2 + 40; the boxed int compares equal to the literal.
                Assert.Equal(42, result["sum"]);
                Assert.Equal(process.Id, result["pid"]);
                Assert.NotEqual(Process.GetCurrentProcess().Id, result["pid"]);
            }
            finally
            {
                StopPeer(process);
            }
        }

        [Fact]
        public void SendsToTwoPortsFromOneProcess()
        {
            string port1 = "MercuryIpcTest" + Guid.NewGuid().ToString("N"), port2 = "MercuryIpcTest" + Guid.NewGuid().ToString("N");
            Process first = null, second = null;
            try
            {
                first = StartPeer(port1);
                second = StartPeer(port2);

                // The first port is used first, so the second send has to work beside an existing
                // channel.
                Assert.Equal(first.Id, Sum(port1, 1, 2)["pid"]);
                // The second port needs a client channel of its own beside the first one's.
                Dictionary<string, object> result = Sum(port2, 3, 4);
                Assert.Equal(7, result["sum"]);
                Assert.Equal(second.Id, result["pid"]);
            }
            finally
            {
                StopPeer(first);
                StopPeer(second);
            }
        }
    }
}
