/*
 * Tests Service, which reads endpoints from a redundancy INI and checks them against local
 * CoreHttpServer listeners and ports with nothing listening. WriteRedundancy builds the INI in the
 * per-test settings folder. A Service is then constructed from it, and LoadSection is called
 * before counting or probing. The contract tests point the verification-service key in
 * CommonSettings.ini at a local server that returns XML. They then check what Service concludes
 * about verification, expiry, beta status and whether the current service is valid. Request counts
 * on the servers show how often the network was actually used.
 */
using System;
using System.IO;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Core013Settings")]
    public class CoreServiceTests : IDisposable
    {
        readonly CoreSettingsFolder m_folder = new CoreSettingsFolder();

        public void Dispose() { m_folder.Dispose(); }

        /// <summary>
        /// Writes one section with Services set to the count, LoadBalance=1 and entries numbered
        /// from 1. For two endpoints that gives Services=2, Service1=… and Service2=….
        /// </summary>
        string WriteRedundancy(params string[] services)
        {
            // The file name is fixed, so each call overwrites the previous file.
            string file = Path.Combine(m_folder.Root, "alaredun.ini");
            var lines = new System.Collections.Generic.List<string> { "[MERCURY]", "Services=" + services.Length, "LoadBalance=1" };
            for (int i = 0; i < services.Length; i++)
                lines.Add("Service" + (i + 1) + "=" + services[i]);
            File.WriteAllLines(file, lines.ToArray());
            return file;
        }

        [Fact]
        public void TheNextValidServiceIsTheNextOneThatAnswers()
        {
            using (var live1 = new CoreHttpServer(r => Tuple.Create(200, "OK")))
            using (var live2 = new CoreHttpServer(r => Tuple.Create(200, "OK")))
            {
                // ClosedPort returns a port that was just free, so connections to it are refused.
                string dead = "127.0.0.1:" + CoreHttpServer.ClosedPort() + "/svc";
                string one = "127.0.0.1:" + live1.Port + "/svc";
                string two = "127.0.0.1:" + live2.Port + "/svc";
                // The third entry is stored percent-escaped with only the slashes restored, so its
                // colon stays escaped. NextValidService is still expected to return it in plain
                // form.
                string redun = WriteRedundancy(dead, one, Uri.EscapeDataString(two).Replace("%2F", "/"));

                var service = new Service(ProductInfo.Applications.WinTOTAL, "MERCURY", redun, new CommonSettings("node"));
                Assert.Equal(Service.RDREDUN.RD_SUCCESS, service.LoadSection("MERCURY"));
                Assert.Equal(3, service.Count());
                Assert.Equal(redun, service.RedundancyFile);

                // From a freshly loaded section, the first answering endpoint is the second entry.
                Assert.Equal(one, service.NextValidService());
                service.CurrentServiceIndex = 1;
                // With the index on entry 1, the next entry is the escaped third one, and it comes
                // back unescaped.
                Assert.Equal(two, service.NextValidService());
                service.CurrentServiceIndex = 2;
                // From the last entry, the search wraps around to the start of the list.
                Assert.Equal(one, service.NextValidService());   // skips the dead first entry
                // Both listeners must have been contacted, so validity is decided by a real
                // request.
                Assert.True(live1.Requests > 0 && live2.Requests > 0);
            }
        }

        [Fact]
        public void NoServiceIsValidWhenNoneAnswers()
        {
            string redun = WriteRedundancy("127.0.0.1:" + CoreHttpServer.ClosedPort() + "/a", "127.0.0.1:" + CoreHttpServer.ClosedPort() + "/b");
            var service = new Service(ProductInfo.Applications.WinTOTAL, "MERCURY", redun, new CommonSettings("node"));
            service.LoadSection("MERCURY");
            // When every endpoint refuses, the result is null and the possible-services-down bit
            // is set in the diagnostic code.
            Assert.Null(service.NextValidService());
            Assert.NotEqual(0, service.DiagnosticCode & (int)Service.RDDIAGNOSE.RD_POSSIBLESERVICESDOWN);
        }

        [Fact]
        public void LoadBalancingFindsNoServiceWhenNoneAnswers()
        {
            string redun = WriteRedundancy("127.0.0.1:" + CoreHttpServer.ClosedPort() + "/a", "127.0.0.1:" + CoreHttpServer.ClosedPort() + "/b");
            var service = new Service(ProductInfo.Applications.WinTOTAL, "MERCURY", redun, new CommonSettings("node"));
            // With two endpoints that both refuse, LoadSection's own return value is
            // RD_SERVICESNONE.
            Assert.Equal(Service.RDREDUN.RD_SERVICESNONE, service.LoadSection("MERCURY"));
        }

        [Fact]
        public void AMissingRedundancyFileStopsTheService()
        {
            // Construction with a redundancy file that does not exist must throw, and any
            // exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new Service(ProductInfo.Applications.WinTOTAL, "MERCURY", Path.Combine(m_folder.Root, "none.ini"), new CommonSettings("node")));
        }

        [Fact]
        public void TheContractServerRefusalKeepsServicesClosed()
        {
            // Stand-in contract server: whoever asks, the contract has expired.
            using (var contract = new CoreHttpServer(r => Tuple.Create(200,
                "<AbstractResponse><LastValidated>2026-01-01T00:00:00</LastValidated>" +
                "<ContractInfo><IsContractExpired>true</IsContractExpired><ExpireDate>2020-01-31</ExpireDate></ContractInfo>" +
                "<CustomerInformation><CustomerNumber>" + r.QueryString["customer"] + "</CustomerNumber></CustomerInformation></AbstractResponse>")))
            using (var live = new CoreHttpServer(r => Tuple.Create(200, "OK")))
            {
                // Sets the verification-service key in the common INI of the test folder to the
                // local contract server. The reply echoes back the customer query parameter as
                // CustomerNumber.
                INIFile.SetEntry(SettingsManager.INIFILE_SECTION_CM, MiscTools.INIFILE_KEY_VERIFICATIONSERVICE, "http://127.0.0.1:" + contract.Port, Path.Combine(m_folder.Root, "CommonSettings.ini"));
                string redun = WriteRedundancy("127.0.0.1:" + live.Port + "/svc");
                var registration = new Registration(false, true) { CustomerNumber = "4711", ProductName = "WinTOTAL" };

                var service = new Service(4711, "MERCURY", redun, new CommonSettings("node"), registration);

                // Exactly one request: constructing the Service verifies the contract once.
                Assert.Equal(1, contract.Requests);
                Assert.True(service.ContractVerified);
                Assert.True(service.ContractExpired);
                // An expired contract gives a negative day count.
                Assert.True(service.DaysLeftOnContract < 0);
                service.LoadSection("MERCURY");
                // Even with a live endpoint listed, the expired contract keeps the current service
                // invalid.
                Assert.False(service.CurrentServiceValid());
                // The LastValidated value from the reply is written to the registration INI in the
                // month/day/year form that the prefix check expects.
                Assert.StartsWith("01/01/2026", INIFile.GetEntry(SettingsManager.SECTION_LAST_VALIDATED, "LastValidated", "", Registration.IniPath));
            }
        }

        // Beta comes from the verified contract, asked once and then read from the cache:
        // 4711 is in force and beta, 4712 beta but expired, 4713 in force but not beta.
        [Fact]
        public void IsCustomerBeta_OnlyForABetaContractInForce()
        {
            // The handler builds its answer from the customer query parameter, so one server
            // covers all three cases.
            using (var contract = new CoreHttpServer(r => Tuple.Create(200,
                "<AbstractResponse><ContractInfo><IsContractExpired>" + (r.QueryString["customer"] == "4712" ? "true" : "false") +
                "</IsContractExpired><ExpireDate>2030-01-31</ExpireDate><Beta>" + (r.QueryString["customer"] != "4713" ? "true" : "false") +
                "</Beta></ContractInfo><CustomerInformation><CustomerNumber>" + r.QueryString["customer"] + "</CustomerNumber></CustomerInformation></AbstractResponse>")))
            {
                INIFile.SetEntry(SettingsManager.INIFILE_SECTION_CM, MiscTools.INIFILE_KEY_VERIFICATIONSERVICE, "http://127.0.0.1:" + contract.Port, Path.Combine(m_folder.Root, "CommonSettings.ini"));
                var common = new CommonSettings("node");

                Assert.True(Service.IsCustomerBetaFromVerContractCache(ProductInfo.Applications.WinTOTAL, "4711", common));
                Assert.False(Service.IsCustomerBetaFromVerContractCache(ProductInfo.Applications.WinTOTAL, "4712", common));
                Assert.False(Service.IsCustomerBetaFromVerContractCache(ProductInfo.Applications.WinTOTAL, "4713", common));
                // The repeated 4711 must come from the cache: three distinct customers give three
                // requests, not four.
                Assert.True(Service.IsCustomerBetaFromVerContractCache(ProductInfo.Applications.WinTOTAL, "4711", common));
                Assert.Equal(3, contract.Requests);
            }
            // without a verification service nothing is verified: no beta
            Assert.False(Service.IsCustomerBetaFromVerContractCache(ProductInfo.Applications.WinTOTAL, "4799", new CommonSettings("node")));
        }

        [Fact]
        public void WithoutAVerificationServiceTheContractIsNotVerified()
        {
            string redun = WriteRedundancy("127.0.0.1:1/svc");
            var registration = new Registration(false, true) { CustomerNumber = "4711", ProductName = "WinTOTAL" };
            // No verification key is written in this test, and the settings folder is fresh for
            // each test.
            var service = new Service(4711, "MERCURY", redun, new CommonSettings("node"), registration);
            Assert.False(service.ContractVerified);
            service.LoadSection("MERCURY");
            // An unverified contract also leaves the current service invalid.
            Assert.False(service.CurrentServiceValid());
        }
    }
}
