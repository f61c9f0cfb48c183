using System;
using System.Threading;
using Mercury.DeliveryPlugin.Common;
using Mercury.Library;
using Mercury.Orders;
using Xunit;

namespace eldefen.Tests
{
    // Uses the Mercury.Library URL settings through MercuryStandIn: runs in the 040 collection.
    [Collection("Mercury.Library")]
    public class MercOrdersTests
    {
        static MercOrders Reviewer()
        {
            return new MercOrders(new MercUser { UserName = "reviewer2", Password = "Review#2" });
        }

        [Fact]
        public void SearchByReferenceFileNumber_LoadsTheOrdersOfThatFile()
        {
            using (new MercuryStandIn())
            {
                MercOrders orders = Reviewer();
                orders.SearchByReferenceFileNumber("TRK6001", 0, false);

                Assert.Equal(2, orders.Count);
                Assert.Equal(new[] { 6001, 6002 }, new[] { orders[0].ProductItemID, orders[1].ProductItemID });
                Assert.Equal("1007 Rent Schedule", orders[1].ProductDesc);
                Assert.Equal("Accepted", orders[1].StatusDesc);
                Assert.Equal(101020, orders[1].StatusTypeID);
                Assert.Equal(new DateTime(2026, 12, 14), orders[1].DueDate);
                Assert.Equal("77 Main St Peoria, IL 61602", orders[0].Address);

                orders.SearchByReferenceFileNumber("TRK5001", 0, false);
                Assert.Equal(0, orders.Count);

                orders.User.Password = "wrong";
                Assert.Throws<InvalidOperationException>(() => orders.SearchByReferenceFileNumber("TRK6001", 0, false));
            }
        }

        [Fact]
        public void StatusChangedUnderTheOrderStatusForm_IsReadBack_UnknownStatusRefused()
        {
            using (new MercuryStandIn())
            {
                MercOrders orders = Reviewer();
                orders.SearchByReferenceFileNumber("TRK6001", 0, false);
                MercOrder order = orders[0];

                int result = 0;
                Exception error = null;
                var thread = new Thread(() => { try { result = OrderStatusForm.Execute(null, f => orders.SetStatus(order, 201040, "Inspection set for Friday"),
                    "Order Processing", "Changing the order's status"); } catch (Exception ex) { error = ex; } });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(20000));
                Assert.Null(error);
                Assert.Equal(201040, result);
                Assert.Equal(-1, orders.SetStatus(order, 999, ""));

                orders.SearchByReferenceFileNumber("TRK6001", 0, false);
                Assert.Equal("Inspection Scheduled", orders[0].StatusDesc);
                Assert.Equal(201040, orders[0].StatusTypeID);
                Assert.Equal("Accepted", orders[1].StatusDesc);

                orders.SearchByReferenceFileNumber("TRK6001", 0, true);
                Assert.Equal(2, orders.Count);
                orders.SetStatus(orders[1], 301000, "");
                orders.SearchByReferenceFileNumber("TRK6001", 0, true);
                Assert.Equal(1, orders.Count);
                Assert.Equal(6001, orders[0].ProductItemID);
            }
        }
    }
}
