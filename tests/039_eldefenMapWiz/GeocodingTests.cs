using System;
using System.Threading;
using System.Web.Services.Protocols;
using eldefen.MapWiz.Geocoding;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// The map wizard's geocoding and flood proxy against the MapServer stand-in on a free port of 127.0.0.1.
    /// </summary>
    public class MapWizGeocodingTests : IDisposable
    {
        private readonly MapServer.Server m_oServer;
        private readonly IDCService m_oService;

        public MapWizGeocodingTests()
        {
            m_oServer = new MapServer.Server(0, MapServer.Server.SeedDataDirectory);
            m_oServer.Start();
            m_oService = new IDCService();
            m_oService.Url = m_oServer.IdcUrl;
        }

        public void Dispose()
        {
            m_oService.Dispose();
            m_oServer.Dispose();
        }

        [Fact]
        public void GeocodesSubjectAndComparablesAndReportsAnUnknownAddress()
        {
            PropertyInfo oSubject = m_oService.GeocodeFlood("1001", "1200 Maple Ave.", "Springfield", "IL", "62704", 510);
            // With a precision of 6, both values are rounded to six decimals before they are
            // compared.
            Assert.Equal(39.781721, oSubject.Latitude, 6);
            Assert.Equal(-89.650148, oSubject.Longitude, 6);
            Assert.Equal(1, oSubject.MatchType);
            Assert.Equal("Sangamon", oSubject.County);
            Assert.Equal("X", oSubject.FloodZone);

            PropertyInfo[] aComps = m_oService.GeoCodeBatch("1001", new[] {
                new cProperty { Address = "1315 Maple Avenue", City = "Springfield", State = "IL", Zip = "62704" },
                // No city: matched on the zip, with a correction.
                new cProperty { Address = "88 River Rd", City = "", State = "", Zip = "62702" } });
            // Results come back in request order, one for each property sent.
            Assert.Equal(2, aComps.Length);
            Assert.Equal(39.782904, aComps[0].Latitude, 6);
            Assert.Equal(1, aComps[0].MatchType);
            Assert.Equal(-89.624377, aComps[1].Longitude, 6);
            Assert.Equal(2, aComps[1].MatchType);
            // The city left empty in the request is filled in from the zip match.
            Assert.Equal("Springfield", aComps[1].City);

            // An unknown address gives a result with zero coordinates rather than a fault, while
            // the plain geocode call returns the text "not found".
            PropertyInfo oUnknown = m_oService.GeocodeWithSource("1001", "9 Nowhere Street", "Springfield", "IL", "62704", 510);
            Assert.Equal(10, oUnknown.MatchType);
            Assert.Equal(0, oUnknown.Latitude);
            Assert.Equal("not found", m_oService.geocode("9 Nowhere Street", "Springfield", "IL", "62704"));
        }

        [Fact]
        public void FloodAndCountyDataForTheSubject()
        {
            PropertyInfo oSubject = m_oService.GeocodeScrubEx("1001", "42 Harbor Lane", "Mystic", "CT", "06355");
            // Uses the coordinates from the scrub result, so this test also depends on that
            // geocode.
            FloodInfoEx oFlood = m_oService.GetFloodByLatLonEx("1001", oSubject.Latitude, oSubject.Longitude, 510);
            Assert.Equal("VE", oFlood.FloodZone);
            Assert.Equal("09011C0508J", oFlood.FloodPanel);
            Assert.Equal("Yes", oFlood.FEMASpecialFloodHazardArea);
            Assert.Equal("7051.00", oFlood.Census);

            cGetCounty oCounty = m_oService.get_county("06355");
            Assert.Equal("New London", oCounty.County);
            Assert.Equal("09011", oCounty.StateCountyFIPS);

            // Far from every known place: the service has no flood data there.
            SoapException oFault = Assert.ThrowsAny<SoapException>(() => m_oService.GetFloodByLatLon("1001", 45.0, -100.0, 510));
            Assert.Equal("not found", oFault.Message);
        }

        [Fact]
        public void MapPointDistancesBetweenSubjectAndComparables()
        {
            using (var oCommon = new eldefen.MapWiz.MapPointService.CommonServiceSoap())
            {
                oCommon.Url = m_oServer.BaseUrl + "MapPoint/CommonService.asmx";
                // Distances run between consecutive points, so three points give two legs: about
                // 0.267 km from the first to the second and 3.80 km from the second to the third.
                double[] adblKm = oCommon.GetGreatCircleDistances(new[] {
                    new eldefen.MapWiz.MapPointService.LatLong { Latitude = 39.781721, Longitude = -89.650148 },
                    new eldefen.MapWiz.MapPointService.LatLong { Latitude = 39.782904, Longitude = -89.652871 },
                    new eldefen.MapWiz.MapPointService.LatLong { Latitude = 39.809113, Longitude = -89.624377 } });
                Assert.Equal(2, adblKm.Length);
                Assert.Equal(0.267, adblKm[0], 2);
                Assert.Equal(3.80, adblKm[1], 2);
            }
        }

        [Fact]
        public void AsyncCallsRaiseTheirCompletedEvents()
        {
            var oDone = new ManualResetEvent(false);
            GetFloodByLatLonCompletedEventArgs oFloodArgs = null;
            get_countyCompletedEventArgs oCountyArgs = null;
            int nCalls = 0;
            // Interlocked is used because the two completions may run on different threads;
            // whichever arrives second sets the event.
            m_oService.GetFloodByLatLonCompleted += (s, e) => { oFloodArgs = e; if (Interlocked.Increment(ref nCalls) == 2) oDone.Set(); };
            m_oService.get_countyCompleted += (s, e) => { oCountyArgs = e; if (Interlocked.Increment(ref nCalls) == 2) oDone.Set(); };

            // The last argument is the user state handed back in the event args.
            m_oService.GetFloodByLatLonAsync("1001", 39.80911, -89.62437, 510, "flood");
            m_oService.get_countyAsync("99999", "county");

            // Waits up to 15 s for both events.
            Assert.True(oDone.WaitOne(15000));
            Assert.Equal("flood", oFloodArgs.UserState);
            Assert.Equal("AE", oFloodArgs.Result.FloodZone);
            // The county call for this zip is expected to complete with an error rather than a
            // result.
            Assert.NotNull(oCountyArgs.Error);
            // Result on failed AsyncCompletedEventArgs throws TargetInvocationException with Error
            // as the inner exception.
            Assert.Throws<System.Reflection.TargetInvocationException>(() => oCountyArgs.Result);
        }
    }
}
