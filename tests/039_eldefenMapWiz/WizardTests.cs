/*
 * Runs the map wizard against a local MapServer.Server started on seed data, then reads what it
 * saved to the report's INI, XML and bitmap. The constructor starts the server, points
 * CommonSettings.SettingsRoot at a temp root and writes a weblocations.ini whose hosted geocoding
 * and map entries are the server's URLs. Dispose stops the server, restores the old root and
 * clears WizardMain's static paths. Full MapWizData runs go through RunInProgram, which compiles
 * and starts a small Mono program that calls StepThrough or CountProperties in this assembly. The
 * other tests drive PropAddrSubject directly, in this process.
 */
using System;
using System.IO;
using System.Xml;
using eldefen.Common.Library;
using eldefen.MapWiz;
using Xunit;

namespace eldefen.Tests
{
    /// <summary>
    /// The map wizard built from MapWizData (the wizard INI of a report: a subject, two comparables and
    /// an address the map stand-in does not know) and stepped through to its saved result.
    /// </summary>
    public class MapWizWizardTests : IDisposable
    {
        /// <summary>
        /// Started per test instance; its URLs go into weblocations.ini.
        /// </summary>
        private readonly MapServer.Server m_oServer;
        private readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "mapwiz-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the instance is created, before the constructor overwrites it, so Dispose
        /// can put it back.
        /// </summary>
        private readonly string m_strOldRoot = CommonSettings.SettingsRoot;

        public MapWizWizardTests()
        {
            m_oServer = new MapServer.Server(0, MapServer.Server.SeedDataDirectory);
            m_oServer.Start();
            // Settings now resolve under the temp root, where the Public folder and
            // weblocations.ini are created next.
            CommonSettings.SettingsRoot = m_strRoot;
            Directory.CreateDirectory(Path.Combine(m_strRoot, "Public"));
            File.WriteAllText(Path.Combine(m_strRoot, "Public", "weblocations.ini"),
                "[WebServices.Hosted]\nIDistinctiveGeocodeISAPIService=" + m_oServer.IdcUrl + "\nVirtualEarthLive=" + m_oServer.MapUrl + "\n");
        }

        public void Dispose()
        {
            m_oServer.Dispose();
            CommonSettings.SettingsRoot = m_strOldRoot;
            // Tests set these statics directly, so they are cleared to keep them out of the next
            // test.
            WizardMain.s_strVEAnnotationsXmlPath = WizardMain.s_strIniFile = WizardMain.s_strUserIni = null;
        }

        [Fact]
        public void WizardSteppedThroughSavesPropertiesFloodAndMap()
        {
            // A subject at 1200 Maple Ave., Comp 1 with a full address, Comp 2 with only a street
            // and zip, and Comp 3 at an address the geocoder cannot place.
            string strIni = Path.Combine(m_strRoot, "Maple.ini");
            File.WriteAllText(strIni,
                "[Subject Info]\nDistanceConstant1=1\n[MapWiz]\nSubjectProp.AddressInput=1200 Maple Ave.\nSubjectProp.City=Springfield\nSubjectProp.State=IL\nSubjectProp.Zip=62704\n" +
                "[Comp 1]\nAddress=1315 Maple Avenue\nCity=Springfield\nState=IL\nZip=62704\n" +
                "[Comp 2]\nAddress=88 River Rd\nZip=62702\n" +
                "[Comp 3]\nAddress=9 Nowhere Street\nCity=Springfield\nState=IL\nZip=62704\n");

            // MapWizData reads the product name of the program it runs in (the entry assembly), which a
            // test run has none of: the wizard is stepped through in a small program of its own.
            Assert.Equal(0, RunInProgram(strIni));

            // The wizard writes its result beside the INI, under the .xml extension.
            XmlDocument oDoc = new XmlDocument();
            oDoc.Load(Path.ChangeExtension(strIni, ".xml"));
            // Compared as an exact string, so the latitude is stored without rounding.
            Assert.Equal("39.781721", oDoc.SelectSingleNode("/MapWiz/Properties/Subject/Latitude").InnerText);
            XmlNodeList oComps = oDoc.SelectNodes("/MapWiz/Properties/Comp");
            // All three comps are listed, including the one that could not be geocoded.
            Assert.Equal(3, oComps.Count);
            Assert.Equal("Comp 1", oComps[0].SelectSingleNode("Caption").InnerText);
            // The XML value is checked only by prefix, while the INI copy below must match
            // exactly.
            Assert.StartsWith("39.782904", oComps[0].SelectSingleNode("Latitude").InnerText);
            // Comp 1 is a block north-west of the subject.
            Assert.Equal("NW", oComps[0].SelectSingleNode("Direction").InnerText);
            // Distance is written with two decimals: 0.17 between the subject's and Comp 1's
            // coordinates.
            Assert.Equal("0.17", oComps[0].SelectSingleNode("Distance").InnerText);
            // Geocoded on its zip only: the city comes back from the service.
            Assert.Equal("Springfield", oComps[1].SelectSingleNode("ScrubbedCity").InnerText);
            // The address the service does not know keeps no coordinates and no distance.
            Assert.Equal("0", oComps[2].SelectSingleNode("Latitude").InnerText);
            Assert.Equal("0.00", oComps[2].SelectSingleNode("Distance").InnerText);
            // Flood zone X for the subject, which is also written to the INI below.
            Assert.Equal("X", oDoc.SelectSingleNode("/MapWiz/Flood/fema/flood/zone").InnerText);

            Assert.Equal("39.782904", IniFile.Read(strIni, "Comp 1", "Latitude"));
            Assert.Equal("X", IniFile.Read(strIni, "MapWiz", "SubjectProp.FEMA_FloodZone"));
            // The map image is saved as a .bmp beside the INI.
            Assert.True(File.Exists(Path.ChangeExtension(strIni, ".bmp")));
        }

        [Fact]
        public void SubjectInZoneAEIsSavedAsInAFloodZone()
        {
            string strIni = Path.Combine(m_strRoot, "River.ini");
            File.WriteAllText(strIni, "[MapWiz]\n");
            // Static INI path used by the subject in this process; Dispose clears it again.
            WizardMain.s_strIniFile = strIni;
            Config oConfig = new Config(1001d);
            PropAddrSubject oSubject = new PropAddrSubject(oConfig, new PropDispOptions(oConfig));
            // 88 River Road, which the map stand-in's data puts in zone AE.
            oSubject.SetLatLong(39.809113, -89.624377);
            oSubject.GetFloodInfo(oConfig);
            oSubject.SaveIni(strIni);
            Assert.Equal("AE", IniFile.Read(strIni, "MapWiz", "SubjectProp.FEMA_FloodZone"));
            // Zone AE is saved as in a flood zone, flag "1".
            Assert.Equal("1", IniFile.Read(strIni, "MapWiz", "SubjectProp.FEMA_InFloodZone"));
        }

        [Fact]
        public void SubjectPostalItemWithASecondAddressLineSavesBothLines()
        {
            string strIni = Path.Combine(m_strRoot, "Postal.user");
            File.WriteAllText(strIni, "[subjectprop]\n");
            // The user INI that Save_PostalItems_Armstrong writes below.
            WizardMain.s_strUserIni = strIni;
            Config oConfig = new Config(1001d);
            PropAddrSubject oSubject = new PropAddrSubject(oConfig, new PropDispOptions(oConfig));
            // After the postal lookup, the last primary item is overwritten with a two-line
            // address, so the assertions depend only on these two lines.
            oSubject.GetPostalInfo(oConfig);
            PostalInfoItem oItem = oSubject.PostalItems.FindLast(i => i.m_Primary);
            oItem.m_PrimaryAddr = "1200 MAPLE AVE 62704";
            // The trailing ZIP+4 is split off the second line: the address text keeps "SPRINGFIELD
            // IL" and zip-code holds "62704-1234".
            oItem.m_SecondAddr = "SPRINGFIELD IL 62704-1234";

            XmlDocument oDoc = new XmlDocument();
            oSubject.SaveXml_PostalItems(oDoc.AppendChild(oDoc.CreateElement("Subject")));
            // FirstChild.Value is the text node that comes before the zip-code child element.
            Assert.Equal("SPRINGFIELD IL", oDoc.SelectSingleNode("/Subject/USPS/postal-item/address1").FirstChild.Value);
            Assert.Equal("62704-1234", oDoc.SelectSingleNode("/Subject/USPS/postal-item/address1/zip-code").InnerText);

            // The same split reaches the user INI under the "#1" keys.
            oSubject.Save_PostalItems_Armstrong(false);
            Assert.Equal("SPRINGFIELD IL", IniFile.Read(strIni, "subjectprop", "_USPS_StandardizedAddress#1"));
            Assert.Equal("62704-1234", IniFile.Read(strIni, "subjectprop", "_USPS_ZipCode#1"));
        }

        [Fact]
        public void SubjectFloodXmlKeepsTheSpecialFloodHazardAreaBesideItsFlag()
        {
            Config oConfig = new Config(1001d);
            PropAddrSubject oSubject = new PropAddrSubject(oConfig, new PropDispOptions(oConfig));
            // A Verified special-flood-hazard-area item with the value "Yes".
            oSubject.FloodItems.Add(new FloodInfoItem("FEMASpecialFloodHazardArea", "FEMA Special Flood Hazard Area", "Yes", PropAddrBase.GeocodingConfidence.Verified, true));

            XmlDocument oDoc = new XmlDocument();
            oSubject.SaveXml_FloodItems(oDoc.AppendChild(oDoc.CreateElement("Flood")));
            // The value is the element's text, and its flag is saved beside it as a
            // participation-status child "Y".
            Assert.Equal("Yes", oDoc.SelectSingleNode("/Flood/fema/special-flood-hazard-area").FirstChild.Value);
            Assert.Equal("Y", oDoc.SelectSingleNode("/Flood/fema/special-flood-hazard-area/participation-status").InnerText);
        }

        [Fact]
        public void RentalModeListsEachCompOnce()
        {
            string strIni = Path.Combine(m_strRoot, "Rental.ini");
            // RentalMode=1 with a single comp, so a count of 1 shows the comp is not listed twice
            // in rental mode.
            File.WriteAllText(strIni, "[RentalTotals]\nRentalMode=1\n[Comp 1]\nAddress=1315 Maple Avenue\nCity=Springfield\nState=IL\nZip=62704\n");
            Assert.Equal(1, RunInProgram(strIni, "CountProperties"));
        }

        /// <summary>The number of properties MapWizData loads from the INI (run inside the program RunInProgram makes).</summary>
        public static int CountProperties(string strIni, string strSettingsRoot)
        {
            // Runs in the child process, so the settings root arrives as an argument and is set
            // again there.
            CommonSettings.SettingsRoot = strSettingsRoot;
            // MapWizData is given the .user file beside the INI.
            return new MapWizData(Path.ChangeExtension(strIni, ".user")).AllProperties.Count;
        }

        /// <summary>Steps the wizard through (run inside the program RunInProgram makes); 0 when every step went as expected.</summary>
        public static int StepThrough(string strIni, string strSettingsRoot)
        {
            CommonSettings.SettingsRoot = strSettingsRoot;
            MapWizData oData = new MapWizData(Path.ChangeExtension(strIni, ".user"));
            using (WizardMain oWizard = new WizardMain(oData))
            {
                // Expected path: three properties loaded, Back refused on the first step, Next
                // reaching the map step with a map, one more Next succeeding and the following
                // Next refused. Any deviation returns 1.
                if (oData.AllProperties.Count != 3 || oWizard.Back() || !oWizard.Next() || oWizard.Map == null
                    || oWizard.CurrentStep != WizardMain.WizardStep.Step_Map || !oWizard.Next() || oWizard.Next())
                    return 1;
            }
            return 0;
        }

        private int RunInProgram(string strIni, string strMethod = "StepThrough")
        {
            // Passed to the child as MONO_PATH, so it finds the test assembly and the assemblies
            // beside it.
            string strDir = Path.GetDirectoryName(typeof(MapWizWizardTests).Assembly.Location);
            string strExe = Path.Combine(m_strRoot, "StepThrough.exe");
            // The executable is written into the temp root and references only the test assembly.
            var oParams = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(MapWizWizardTests).Assembly.Location }, strExe) { GenerateExecutable = true };
            // The generated program carries the product name "Aurora" and passes its two
            // arguments, the INI path and the settings root, to the chosen static method, whose
            // result becomes its exit code.
            var oResults = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(oParams,
                "[assembly: System.Reflection.AssemblyProduct(\"Aurora\")] static class P { static int Main(string[] a) { " +
                "return eldefen.Tests.MapWizWizardTests." + strMethod + "(a[0], a[1]); } }");
            // Compile errors fail the test before any process starts.
            Assert.Empty(oResults.Errors);
            // Its own process (Mono), with the test's folder as its assembly path.
            var oStart = new System.Diagnostics.ProcessStartInfo("mono", "\"" + strExe + "\" \"" + strIni + "\" \"" + m_strRoot + "\"") { UseShellExecute = false };
            oStart.EnvironmentVariables["MONO_PATH"] = strDir;
            using (var oProcess = System.Diagnostics.Process.Start(oStart))
            {
                // A two-minute limit: a hung wizard fails the assertion instead of blocking the
                // test run.
                Assert.True(oProcess.WaitForExit(120000));
                // The exit code is the value the called method returned.
                return oProcess.ExitCode;
            }
        }
    }
}
