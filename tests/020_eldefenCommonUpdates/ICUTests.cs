/*
 * Drives ICU against a local HTTP server whose root holds DaVinci packages built by Publish, with
 * separate program and user-data folders, all under one GUID-named temp folder per test. NewICU
 * builds the ICU from settings and data hashtables, then sets its contract flags directly, so each
 * test picks whether the contract check passes. The tests call UpdatesAreAvailable and GetUpdates,
 * then check the files in the program folder, the downloads, the recorded status of each build and
 * the error codes returned. Dispose closes the server and deletes the whole folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using eldefen.Common.Updates;
using Xunit;

namespace eldefen.Tests
{
	public class ICUTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets fresh folders and its own
		/// server.
		/// </summary>
		private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "t020_" + Guid.NewGuid().ToString("N"));
		private readonly string m_strSite;
		private readonly string m_strProg;
		private readonly string m_strData;
		private readonly IcuUpdateServer m_server;

		public ICUTests()
		{
			// One call creates both site and site\DaVinci; Parent is the site folder, which the
			// server uses as its root.
			m_strSite = Directory.CreateDirectory(Path.Combine(m_strDir, "site", "DaVinci")).Parent.FullName;
			m_strProg = Directory.CreateDirectory(Path.Combine(m_strDir, "prog")).FullName;
			m_strData = Directory.CreateDirectory(Path.Combine(m_strDir, "data")).FullName;
			m_server = new IcuUpdateServer(m_strSite);
		}

		public void Dispose()
		{
			m_server.Dispose();
			Directory.Delete(m_strDir, true);
		}

		// An update package on the site holding the given files (name, text).
		private void Publish(int nBuild, params string[] astrFiles)
		{
			// astrFiles alternates entry name and text, so ("a.txt", "3") is one entry. A name
			// with a slash, such as "sub/form.htm", installs into a subfolder.
			using (ZipArchive zip = ZipFile.Open(Path.Combine(m_strSite, "DaVinci", "DaVinci_" + nBuild + ".zip"), ZipArchiveMode.Create))
				for (int i = 0; i < astrFiles.Length; i += 2)
					using (StreamWriter sw = new StreamWriter(zip.CreateEntry(astrFiles[i]).Open()))
						sw.Write(astrFiles[i + 1]);
		}

		private ICU NewICU(bool bContractValid, bool bContractExpired, string strUrl = null)
		{
			Hashtable htSettings = new Hashtable();
			htSettings[ICU.HT_PROGDIR] = m_strProg;
			htSettings[ICU.HT_USERDATADIR] = m_strData;
			htSettings[ICU.HT_UPDATEURL] = strUrl ?? m_server.Url;
			Hashtable htData = new Hashtable();
			htData[ICU.HT_CUSTOMERNUMBER] = "123456";
			ICU icu = new ICU(htSettings, htData);
			// The contract stand-in always refuses, so the tests begin behind the check.
			Assert.False(icu.m_bAccountIsValid);
			// Setting the fields directly replaces the refused contract check with the test's own
			// answer.
			icu.m_bAccountIsValid = bContractValid;
			icu.m_bAccountIsExpired = bContractExpired;
			return icu;
		}

		[Fact]
		public void NoUpdate_WhenLatestBuildIsInstalled()
		{
			Publish(3, "a.txt", "3");
			Publish(4, "a.txt", "4");
			ICU icu = NewICU(true, false);
			// Builds 3 and 4 are published and 4 is recorded as installed, so nothing is newer: no
			// download happens, and the last download stays 0.
			Assert.Equal(4, icu.SetLastInstall(ICU.UpdateApps.DaVinci, 4));

			Assert.Equal(ICU.UpdateErrors.NoUpdatesNeeded, icu.GetUpdates(ICU.UpdateApps.DaVinci, m_strProg, true, false, true, false, 0));
			Assert.Equal(0, icu.GetLastDownload(ICU.UpdateApps.DaVinci));
			Assert.False(File.Exists(Path.Combine(m_strProg, "a.txt")));
		}

		[Fact]
		public void UpdateAvailable_IsDownloadedAndRecorded()
		{
			Publish(5, "readme.txt", "build five");
			ICU icu = NewICU(true, false);
			List<UpdateEventArgs> progress = new List<UpdateEventArgs>();
			icu.UpdateProgress += (s, e) => progress.Add(e);

			Assert.Equal(ICU.UpdateErrors.UpdatesAreAvailable, icu.UpdatesAreAvailable(ICU.UpdateApps.DaVinci));
			// With the first flag false, unlike the other GetUpdates calls, build 5 is downloaded
			// and recorded but not installed.
			Assert.Equal(ICU.UpdateErrors.None, icu.GetUpdates(ICU.UpdateApps.DaVinci, m_strProg, false, false, true, false, 0));

			Assert.True(File.Exists(Path.Combine(m_strData, "Updates", "DaVinci_5.zip")));
			Assert.Equal(ICU.UpdateStatus.Downloaded, icu.GetUpdateStatus(ICU.UpdateApps.DaVinci, 5));
			Assert.Equal(5, icu.GetLastDownload(ICU.UpdateApps.DaVinci));
			Assert.Equal(0, icu.GetLastInstall(ICU.UpdateApps.DaVinci));
			// "Build 5" is the Description that the server writes into its list for DaVinci_5.zip.
			Assert.Equal("Build 5", icu.GetUpdateValue(ICU.UpdateApps.DaVinci, ICU.UpdateValues.Description, 5));
			Assert.Contains(progress, e => e.CurrentUpdate == 5 && e.Finished);
			Assert.False(File.Exists(Path.Combine(m_strProg, "readme.txt")));
		}

		[Fact]
		public void UpdatesInstalled_InBuildOrderAndCleanedUp()
		{
			File.WriteAllText(Path.Combine(m_strProg, "old.dll"), "old");
			Publish(6, "app.cfg", "six", "sub/form.htm", "f6");
			// Build 7's ICUClean.txt names old.dll twice with a blank line between; the test
			// expects the file removed, no failure from the repeat or the blank line, and the list
			// itself not left in the program folder.
			Publish(7, "app.cfg", "seven", "ICUClean.txt", "old.dll\r\n\r\nold.dll");
			ICU icu = NewICU(true, false);

			Assert.Equal(ICU.UpdateErrors.None, icu.GetUpdates(ICU.UpdateApps.DaVinci, m_strProg, true, false, true, false, 0));

			// Builds install in order 6 then 7, so app.cfg holds "seven" while build 6's form.htm
			// stays.
			Assert.Equal("seven", File.ReadAllText(Path.Combine(m_strProg, "app.cfg")));
			Assert.Equal("f6", File.ReadAllText(Path.Combine(m_strProg, "sub", "form.htm")));
			Assert.False(File.Exists(Path.Combine(m_strProg, "old.dll")));
			Assert.False(File.Exists(Path.Combine(m_strProg, "ICUClean.txt")));
			Assert.Equal(7, icu.GetLastInstall(ICU.UpdateApps.DaVinci));
			Assert.Equal(ICU.UpdateStatus.Installed, icu.GetUpdateStatus(ICU.UpdateApps.DaVinci, 6));
			Assert.False(string.IsNullOrEmpty(icu.GetUpdateValue(ICU.UpdateApps.DaVinci, ICU.UpdateValues.InstallDate, 7)));

			// a new ICU reads the record: nothing left, unless build 7 is asked for again
			ICU icu2 = NewICU(true, false);
			// A new ICU sees build 7 as installed through the record kept in the data folder.
			Assert.Equal(ICU.UpdateErrors.NoUpdatesNeeded, icu2.UpdatesAreAvailable(ICU.UpdateApps.DaVinci));
			Assert.Equal(ICU.UpdateErrors.UpdatesAreAvailable, icu2.UpdatesAreAvailable(ICU.UpdateApps.DaVinci, 1));
		}

		[Fact]
		public void Contract_InvalidOrExpired_IsRefusedBeforeAnyRequest()
		{
			Publish(8, "a.txt", "8");

			ICU icuInvalid = NewICU(false, false);
			Assert.Equal(ICU.UpdateErrors.ContractInvalid, icuInvalid.GetUpdates(ICU.UpdateApps.DaVinci, m_strProg, true, false, true, false, 0));
			ICU icuExpired = NewICU(true, true);
			Assert.Equal(ICU.UpdateErrors.ContractExpired, icuExpired.UpdatesAreAvailable(ICU.UpdateApps.DaVinci));
			// with no contract state from the host at all, the contract is not valid either
			Hashtable htSettings = new Hashtable();
			htSettings[ICU.HT_USERDATADIR] = m_strData;
			htSettings[ICU.HT_UPDATEURL] = m_server.Url;
			// These settings hold no HT_PROGDIR and the data table is empty, yet the result is
			// still a contract code, not a different error.
			Assert.Equal(ICU.UpdateErrors.ContractInvalid, new ICU(htSettings, new Hashtable()).UpdatesAreAvailable(ICU.UpdateApps.DaVinci));

			// Each test has its own server, so zero shows that none of the three refusals reached
			// the network.
			Assert.Equal(0, m_server.Requests);
			Assert.Equal(ICU.UpdateStatus.Missing, icuInvalid.GetUpdateStatus(ICU.UpdateApps.DaVinci, 8));
			Assert.Equal("Your contract has expired.", icuExpired.ErrorDescription(ICU.UpdateErrors.ContractExpired));
		}

		[Fact]
		public void Failures_AreReportedAsErrorCodes()
		{
			ICU icu = NewICU(true, false);
			Assert.Equal(ICU.UpdateErrors.InvalidApp, icu.UpdatesAreAvailable(ICU.UpdateApps.Invalid));

			// nothing listens at the site
			m_server.Dispose();
			// After Dispose nothing listens on the port, and the failed connection comes back as
			// the NoInternet code, not as an exception.
			Assert.Equal(ICU.UpdateErrors.NoInternet, icu.UpdatesAreAvailable(ICU.UpdateApps.DaVinci));
		}

		[Fact]
		public void DamagedPackage_IsZipErrorAndNotInstalled()
		{
			// Text under a .zip name is listed like a real package and downloads fine (status
			// Downloaded), but unpacking fails, so the result is ZipError and no install is
			// recorded.
			File.WriteAllText(Path.Combine(m_strSite, "DaVinci", "DaVinci_9.zip"), "not a zip archive");
			ICU icu = NewICU(true, false);

			Assert.Equal(ICU.UpdateErrors.ZipError, icu.GetUpdates(ICU.UpdateApps.DaVinci, m_strProg, true, false, true, false, 0));
			Assert.Equal(ICU.UpdateStatus.Downloaded, icu.GetUpdateStatus(ICU.UpdateApps.DaVinci, 9));
			Assert.Equal(0, icu.GetLastInstall(ICU.UpdateApps.DaVinci));
		}
	}
}
