// Stand-in for the map wizard's servers, which cannot be had here: the IDC geocoding service
// (IDCService: geocode, GeocodeFlood, GeocodeWithSource, GeocodeScrub(Ex), Scrub, GeoCodeBatch(WithSource),
// get_county, flood, GetFloodByLatLon(Ex), FloodLatLon, geocode_status, AddressObjectVersion) and the
// map renderer (GET /map?lat=&lon=&zoom=&width=&height=), and of the MapPoint common service the
// distances between points (GetGreatCircleDistances) and a client token (GetClientToken).
// It listens on 127.0.0.1, answers the SOAP 1.1 literal calls from the places in its data folder
// (places.xml) and renders a map as a plain image of the size asked for, marked with its centre
// (a renderer stand-in: no streets are drawn). An address it does not hold is "not found": match
// type 10 (No Match Found) and no coordinates; a point farther than about a kilometre from every
// place has no flood data (a SOAP fault "not found").
// Usage: MapServer <port> [dataFolder]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace MapServer
{
    public class Server : IDisposable
    {
        const int kMatchExact = 1, kMatchCorrected = 2, kNoMatch = 10;
        static readonly XNamespace Idc = "http://eldefen.com/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly HttpListener m_listener = new HttpListener();
        readonly string m_dataDir;

        public static string SeedDataDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "MapServerData"); }
        }

        public Server(int port, string dataDir)
        {
            m_dataDir = dataDir;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener.Prefixes.Add(BaseUrl);
        }

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
        public string IdcUrl { get { return BaseUrl + "IDCService/IDCService.asmx"; } }
        public string MapUrl { get { return BaseUrl + "map"; } }

        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : SeedDataDirectory);
            server.Start();
            Console.WriteLine("MapServer listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "MapServer" }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception ex) { Write(ctx, Fault(ex.Message), 500); }
                try { ctx.Response.Close(); } catch (Exception) { }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath.Equals("/map", StringComparison.OrdinalIgnoreCase))
            {
                RenderMap(ctx);
                return;
            }
            XDocument request = XDocument.Load(ctx.Request.InputStream);
            XElement call = request.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            string op = call.Name.LocalName;
            Func<string, string> arg = n => (string)call.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            Func<string, double> num = n => double.Parse(arg(n), CultureInfo.InvariantCulture);
            XNamespace ns = call.Name.Namespace;
            XElement result = new XElement(ns + (op + "Result"));
            switch (op)
            {
                case "GetGreatCircleDistances":
                    {
                        // The distance in kilometres from each point to the next.
                        var points = call.Elements().First(e => e.Name.LocalName == "latLongs").Elements()
                            .Select(p => p.Elements().ToDictionary(e => e.Name.LocalName, e => double.Parse((string)e, CultureInfo.InvariantCulture))).ToList();
                        for (int i = 1; i < points.Count; i++)
                            result.Add(new XElement(ns + "double", Km(points[i - 1]["Latitude"], points[i - 1]["Longitude"],
                                points[i]["Latitude"], points[i]["Longitude"]).ToString("R", CultureInfo.InvariantCulture)));
                        break;
                    }
                case "GetClientToken":
                    // A sign-in token service: a plain stand-in that hands out a fresh token.
                    result.Value = Guid.NewGuid().ToString("N");
                    break;
                case "geocode":
                case "geocode_old":
                    {
                        int match;
                        XElement p = Find(arg("address"), arg("city"), arg("state"), arg("zip"), out match);
                        result.Value = p == null ? "not found" : (string)p.Attribute("lat") + "," + (string)p.Attribute("lon");
                        break;
                    }
                case "GeocodeFlood":
                case "GeocodeWithSource":
                case "GeocodeScrub":
                case "GeocodeScrubEx":
                case "Scrub":
                    result.Add(PropertyInfo(arg("address"), arg("city"), arg("state"), arg("zip")));
                    break;
                case "GeoCodeBatch":
                case "GeoCodeBatchWithSource":
                    foreach (XElement prop in call.Elements().First(e => e.Name.LocalName == "aProps").Elements())
                    {
                        Func<string, string> field = n => (string)prop.Elements().FirstOrDefault(e => e.Name.LocalName == n);
                        result.Add(new XElement(Idc + "PropertyInfo", PropertyInfo(field("Address"), field("City"), field("State"), field("Zip"))));
                    }
                    break;
                case "get_county":
                    {
                        XElement p = Places().FirstOrDefault(e => (string)e.Attribute("zip") == (arg("Zip") ?? "").Trim());
                        if (p == null)
                            throw new ArgumentException("not found");
                        result.Add(El("County", p, "county"), El("State", p, "state"), El("City", p, "city"), El("StateCountyFIPS", p, "fips"),
                            El("Latitude", p, "lat"), El("Longitude", p, "lon"), El("TimeZoneCode", p, "timeZone"));
                        break;
                    }
                case "flood":
                case "flood_ta":
                case "flood_riptide":
                    {
                        int match;
                        XElement p = Find(arg("address"), arg("city"), arg("state"), arg("zip"), out match);
                        result.Value = p == null ? "not found" : (string)p.Attribute("zone");
                        break;
                    }
                case "GetFloodByLatLon":
                case "GetFloodByLatLonEx":
                    {
                        XElement p = Nearest(num("Latitude"), num("Longitude"));
                        result.Add(El("StateCountyFIPS", p, "fips"), El("FloodZone", p, "zone"), new XElement(Idc + "Source", "MapServer"),
                            El("FloodPanel", p, "panel"), El("FloodPanelDate", p, "panelDate"), El("MSA", p, "msa"),
                            El("BlockGroup", p, "blockGroup"), El("FEMASpecialFloodHazardArea", p, "sfha"));
                        if (op == "GetFloodByLatLonEx")
                            result.Add(El("Census", p, "census"));
                        break;
                    }
                case "FloodLatLon":
                    {
                        XElement p = Nearest(num("Latitude"), num("Longitude"));
                        result.Add(PropertyInfoOf(p, kMatchExact, (string)p.Attribute("address")));
                        break;
                    }
                case "geocode_status":
                    result.Add(new XElement(Idc + "ServerID", 1), new XElement(Idc + "Max_GeoCoders", 1),
                        new XElement(Idc + "Max_GeoCode_InUseTime", 0), new XElement(Idc + "Max_Geocode_Fail", 0),
                        new XElement(Idc + "Geocoders"), new XElement(Idc + "Version", "MapServer stand-in"));
                    break;
                case "AddressObjectVersion":
                    result.Value = "MapServer stand-in";
                    break;
                default:
                    throw new ArgumentException("Unknown operation " + op);
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(ns + (op + "Response"), result)));
            Write(ctx, envelope.ToString(SaveOptions.DisableFormatting), 200);
        }

        IEnumerable<XElement> Places()
        {
            return XElement.Load(Path.Combine(m_dataDir, "places.xml")).Elements("place");
        }

        static string Norm(string s)
        {
            s = Regex.Replace((s ?? "").ToUpperInvariant(), @"[^A-Z0-9 ]", " ");
            s = " " + Regex.Replace(s, @"\s+", " ").Trim() + " ";
            foreach (var abbr in new[] { new[] { "AVE", "AVENUE" }, new[] { "RD", "ROAD" }, new[] { "ST", "STREET" }, new[] { "LN", "LANE" }, new[] { "DR", "DRIVE" } })
                s = s.Replace(" " + abbr[0] + " ", " " + abbr[1] + " ");
            return s.Trim();
        }

        /// <summary>
        /// The place of this street address in the city and state given or in the zip given; the
        /// match is exact when every field given agrees with the place, else corrected.
        /// </summary>
        XElement Find(string address, string city, string state, string zip, out int match)
        {
            match = kNoMatch;
            string a = Norm(address), c = Norm(city), s = Norm(state), z = (zip ?? "").Trim();
            if (z.Length > 5) z = z.Substring(0, 5);
            foreach (XElement p in Places())
            {
                if (Norm((string)p.Attribute("address")) != a)
                    continue;
                bool cityOk = c == Norm((string)p.Attribute("city")) && s == Norm((string)p.Attribute("state"));
                bool zipOk = z == (string)p.Attribute("zip");
                if (!cityOk && !zipOk)
                    continue;
                match = cityOk && zipOk ? kMatchExact : kMatchCorrected;
                return p;
            }
            return null;
        }

        XElement Nearest(double lat, double lon)
        {
            XElement best = null;
            double bestKm = double.MaxValue;
            foreach (XElement p in Places())
            {
                double km = Km(lat, lon, (double)p.Attribute("lat"), (double)p.Attribute("lon"));
                if (km < bestKm) { bestKm = km; best = p; }
            }
            if (best == null || bestKm > 1.0)
                throw new ArgumentException("not found");
            return best;
        }

        static double Km(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180, dLat = (lat2 - lat1) * r, dLon = (lon2 - lon1) * r;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 6371 * 2 * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        IEnumerable<XElement> PropertyInfo(string address, string city, string state, string zip)
        {
            int match;
            XElement p = Find(address, city, state, zip, out match);
            if (p == null)
                return new[] { new XElement(Idc + "Latitude", 0), new XElement(Idc + "Longitude", 0), new XElement(Idc + "MatchType", kNoMatch),
                    new XElement(Idc + "LogID", 0), new XElement(Idc + "Address", address), new XElement(Idc + "City", city),
                    new XElement(Idc + "State", state), new XElement(Idc + "Zip", zip) };
            return PropertyInfoOf(p, match, (string)p.Attribute("address"));
        }

        static IEnumerable<XElement> PropertyInfoOf(XElement p, int match, string address)
        {
            return new[] { El("Latitude", p, "lat"), El("Longitude", p, "lon"), new XElement(Idc + "MatchType", match),
                El("StateCountyFIPS", p, "fips"), new XElement(Idc + "LogID", 0), new XElement(Idc + "Address", address),
                El("City", p, "city"), El("State", p, "state"), El("Zip", p, "zip"), El("County", p, "county"),
                El("Census", p, "census"), El("FloodZone", p, "zone"), new XElement(Idc + "Source", "MapServer"),
                El("FloodPanel", p, "panel"), El("FloodPanelDate", p, "panelDate"), El("MSA", p, "msa"), El("BlockGroup", p, "blockGroup") };
        }

        static XElement El(string name, XElement p, string attribute)
        {
            return new XElement(Idc + name, (string)p.Attribute(attribute));
        }

        /// <summary>
        /// A plain map image of the size asked for: a pale ground with a grid every 64 pixels and a
        /// cross at the centre, captioned with the centre and zoom it was asked for.
        /// </summary>
        static void RenderMap(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            int width = int.Parse(q["width"] ?? "640"), height = int.Parse(q["height"] ?? "480");
            string caption = string.Format(CultureInfo.InvariantCulture, "{0}, {1}  zoom {2}", q["lat"], q["lon"], q["zoom"] ?? "");
            using (var bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var grid = new Pen(Color.FromArgb(210, 220, 200)))
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            {
                g.Clear(Color.FromArgb(240, 238, 228));
                for (int x = 0; x < width; x += 64) g.DrawLine(grid, x, 0, x, height);
                for (int y = 0; y < height; y += 64) g.DrawLine(grid, 0, y, width, y);
                g.DrawLine(Pens.DimGray, width / 2 - 8, height / 2, width / 2 + 8, height / 2);
                g.DrawLine(Pens.DimGray, width / 2, height / 2 - 8, width / 2, height / 2 + 8);
                g.DrawString(caption, font, Brushes.DimGray, 4, height - 18);
                var ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                ctx.Response.ContentType = "image/png";
                ctx.Response.ContentLength64 = ms.Length;
                ctx.Response.OutputStream.Write(ms.ToArray(), 0, (int)ms.Length);
            }
        }

        static string Fault(string message)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"), new XElement("faultstring", message)))).ToString(SaveOptions.DisableFormatting);
        }

        static void Write(HttpListenerContext ctx, string xml, int status)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
