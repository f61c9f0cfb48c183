/*
 * Runs DeliveryPluginUtility.RecordUploadSuccess against a real PostgreSQL started just for this
 * test. ViewHost's transparent proxy implements IDeliveryPluginHost but answers only the View
 * getter. MercuryDatabase runs initdb, starts the server on a free loopback port and loads the
 * Data037 script, and its psql queries return text that the test compares. The static
 * DBInterface.Instance and DeliveryPluginUtility.Orders are set for the test and cleared in
 * finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Mercury.DeliveryPlugin.Common;
using Mercury.Library;
using Mercury.Orders;
using Xunit;

namespace eldefen.Tests
{
    // A host for the tests: answers View with the given view, nothing else.
    class ViewHost : RealProxy
    {
        readonly DeliveryHostView m_view;
        public ViewHost(DeliveryHostView view) : base(typeof(IDeliveryPluginHost)) { m_view = view; }
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            // Property getters arrive as get_ methods. Any other call throws, so the test fails if
            // the host is asked for more.
            if (call.MethodName != "get_View") throw new NotSupportedException(call.MethodName);
            // A null out-argument array with a count of 0 leaves the view as the only returned
            // value.
            return new ReturnMessage(m_view, null, 0, call.LogicalCallContext, call);
        }
    }

    // A PostgreSQL of its own (initdb in a temp folder, a free port of 127.0.0.1, run as the postgres user when root).
    sealed class MercuryDatabase : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "pg037_" + Guid.NewGuid().ToString("N"));
        readonly string m_bin;
        public int Port { get; private set; }
        public string ConnectionString { get { return "Host=127.0.0.1;Port=" + Port + ";Database=mercury;Username=mercury"; } }

        public MercuryDatabase()
        {
            string[] versions = Directory.GetDirectories("/usr/lib/postgresql");
            Array.Sort(versions);
            // Uses the bin folder of the last version directory in sorted order. This throws if
            // /usr/lib/postgresql is missing.
            m_bin = Path.Combine(versions[versions.Length - 1], "bin");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Directory.CreateDirectory(m_dir);
            // When the tests run as root, initdb runs as postgres, so that user must own the
            // folder.
            Run("chown", "postgres " + m_dir);
            // The mercury superuser with trust authentication matches the password-free
            // ConnectionString.
            AsPostgres(m_bin + "/initdb -D " + m_dir + "/data -U mercury --auth=trust");
            // -k puts the Unix socket in the temp folder. -w -t 30 waits until the server accepts
            // connections, so the psql calls that follow do not race it.
            AsPostgres(m_bin + "/pg_ctl -D " + m_dir + "/data -o '-h 127.0.0.1 -p " + Port + " -k " + m_dir + "' -l " + m_dir + "/pg.log -w -t 30 start");
            Sql("postgres", "create database mercury");
            // ON_ERROR_STOP, set in Args, makes psql exit nonzero on the first failing statement,
            // and Run turns that exit code into an exception.
            Run("psql", Args("mercury") + " -f " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data037", "mercury.sql"));
        }

        /// <summary>
        /// -A -t print rows without alignment or headers, with fields joined by "|" and rows by
        /// newlines. The SQL sits inside double quotes, so it must not contain any.
        /// </summary>
        public string Sql(string db, string sql) { return Run("psql", Args(db) + " -A -t -c \"" + sql + "\"").Trim(); }

        string Args(string db) { return "-h 127.0.0.1 -p " + Port + " -U mercury -d " + db + " -v ON_ERROR_STOP=1"; }

        void AsPostgres(string cmd)
        {
            if (Environment.UserName == "root") Run("su", "postgres -s /bin/sh -c \"" + cmd + "\""); else Run("/bin/sh", "-c \"" + cmd + "\"");
        }

        static string Run(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // Standard error is drained asynchronously while standard output is read, so
                // neither pipe can fill up and block the child.
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(file + " " + args); }
                if (p.ExitCode != 0) throw new Exception(file + " " + args + ": " + err.Result);
                return output;
            }
        }

        public void Dispose()
        {
            // Errors are swallowed so that cleanup still reaches the folder delete.
            try { AsPostgres(m_bin + "/pg_ctl -D " + m_dir + "/data -m immediate -w -t 30 stop"); } catch (Exception) { }
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }
    }

    [Collection("Mercury.Library")]
    public class RecordUploadSuccessTests
    {
        [Fact]
        public void ReportCompletion_IsRecordedOnTheOrderOfItsSequenceNumber_UnderTheTrackingTypeSet()
        {
            using (new MercuryStandIn())
            using (var db = new MercuryDatabase())
            {
                db.Sql("mercury", "insert into orders (order_id) values ('6001'), ('6002')");
                DBInterface.Instance = new DBInterface(db.ConnectionString);
                DeliveryPluginUtility.Orders = new MercOrders(new MercUser { UserName = "reviewer2", Password = "Review#2" });
                var view = new DeliveryHostView();
                view.TrackingData.ReferenceFileNumber = "TRK6001";
                view.TrackingData.ReportSequenceNumber = 2;
                // The surrounding spaces test that the order is still matched; only 6002 is
                // expected to change.
                view.TrackingData.DeliveryReportInfo.OrderIdentifier = " 6002 ";
                var host = (IDeliveryPluginHost)new ViewHost(view).GetTransparentProxy();
                try
                {
                    // No Report_Tracking_Type: the default (standard reports) is not recorded.
                    DeliveryPluginUtility.RecordUploadSuccess(host);
                    Assert.Equal("0", db.Sql("mercury", "select count(*) from orders where reports_performed is not null or report_time is not null"));

                    db.Sql("mercury", "insert into settings values ('Report_Tracking_Type', 'r')");
                    DeliveryPluginUtility.RecordUploadSuccess(host);
                    // psql prints booleans as t and f. The empty field is the null
                    // reports_performed of 6001, which stays untouched.
                    Assert.Equal("6001||f\n6002|R|t", db.Sql("mercury", "select order_id, reports_performed, report_time is not null from orders order by order_id"));
                }
                finally
                {
                    // Clears the statics so later tests never reach this database, which stops
                    // when db is disposed.
                    DBInterface.Instance = null;
                    DeliveryPluginUtility.Orders = null;
                }
            }
        }
    }
}
