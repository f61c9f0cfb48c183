using System;
using System.Collections.Generic;
using System.Diagnostics;
using Mercury.Library.Remoting;

namespace eldefen.Tests.IpcPeer
{
    /// <summary>
    /// Listens on the IPC port named by the first argument; a "Sum" message is answered with the sum
    /// of its parameters and this process's id. Runs until its standard input closes.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            using (var messenger = new IpcMessenger(args[0]))
            {
                messenger.MessageReceived += (s, e) =>
                {
                    if (e.Message.Name != "Sum") return;
                    int sum = 0;
                    foreach (var p in e.Message.Parameters) sum += (int)p.Value;
                    e.Result = new Dictionary<string, object> { { "sum", sum }, { "pid", Process.GetCurrentProcess().Id } };
                    e.Handled = true;
                };
                messenger.Start();
                Console.WriteLine("READY");
                Console.In.ReadToEnd();
            }
        }
    }
}
