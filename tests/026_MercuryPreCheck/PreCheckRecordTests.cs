/*
 * Runs a pre-check through its pages against a MercuryDatabase that holds two orders. It checks
 * that only the report's own order gets reports_performed and report_time written, and only at the
 * third NavigateNext, not before.
 */
using System;
using Mercury.DeliveryPlugin.Common;
using Mercury.Library;
using Mercury.PreCheck.Controllers;
using Xunit;

namespace eldefen.Tests
{
    public partial class PreCheckTests
    {
        [Fact]
        public void APreCheckRunToItsEnd_IsRecordedOnItsOrderInTheMercuryDatabase()
        {
            using (new MercuryStandIn())
            using (var db = new MercuryDatabase())
            {
                // Two orders are inserted so the test can show that the record lands on 5003 alone
                // and leaves 5002 untouched.
                db.Sql("mercury", "insert into orders (order_id) values ('5002'), ('5003')");
                // DBInterface.Instance is static, so it is reset in finally, together with
                // DeliveryPluginUtility.Orders, so that later tests do not reuse this database's
                // connection.
                DBInterface.Instance = new DBInterface(db.ConnectionString);
                try
                {
                    MainController controller = Start("<FIELD NAME=\"FILENUMBER\">TRK5003</FIELD><FIELD NAME=\"Address\">40 Pine Rd</FIELD>" +
                        "<FIELD NAME=\"City\">Chatham</FIELD><FIELD NAME=\"State\">IL</FIELD><FIELD NAME=\"Zip\">62629</FIELD><FIELD NAME=\"Price\">310000</FIELD>");
                    controller.NavigateNext();
                    controller.NavigateNext();
                    Assert.Equal("0", db.Sql("mercury", "select count(*) from orders where reports_performed is not null"));
                    controller.NavigateNext();
                    // db.Sql joins rows with newlines and columns with '|': 5002 has an empty
                    // reports_performed and no report_time, while 5003 has P and a time.
                    Assert.Equal("5002||f\n5003|P|t", db.Sql("mercury", "select order_id, reports_performed, report_time is not null from orders order by order_id"));
                }
                finally
                {
                    DBInterface.Instance = null;
                    DeliveryPluginUtility.Orders = null;
                }
            }
        }
    }
}
