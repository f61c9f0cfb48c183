/*
 * Tests PointFile, which holds borrower and co-borrower values by numeric field ID, using a field
 * map read from PointFieldIDs.csv. Values are written with Save through a BinaryWriter to .brw and
 * .cb1 files, and read back through the constructor that takes both streams. Malformed data, an
 * empty map path and streams in the wrong mode must each raise an ApplicationException subtype,
 * which is checked by its type name.
 */
using System;
using System.IO;
using System.Text;
using eldefen.Mortgage.LoanApp.Calyx;
using Xunit;

namespace eldefen.Tests
{
	public class PointFileTests : IDisposable
	{
		/// <summary>
		/// The counts, IDs and descriptions asserted below all depend on this map's contents.
		/// </summary>
		private readonly string m_strCsv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "049_eldefenMortgageLoanAppCalyx", "PointFieldIDs.csv");
		private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "pointfile_" + Guid.NewGuid().ToString("N"));

		public PointFileTests()
		{
			Directory.CreateDirectory(m_strFolder);
		}

		public void Dispose()
		{
			Directory.Delete(m_strFolder, true);
		}

		/// <summary>
		/// Save takes the path as well as the writer. The using block closes the file before
		/// anything reads it back.
		/// </summary>
		private void SaveTo(PointFile pf, PointFile.Applicant app, string strPath)
		{
			using (var w = new BinaryWriter(File.Create(strPath)))
				pf.Save(w, app, strPath);
		}

		[Fact]
		public void WritesBorrowerAndCoBorrowerFilesAndReadsThemBack()
		{
			var pf = new PointFile(m_strCsv);
			pf.SetValueByID((int)PointFile.LoanMap.LOANNUMBER, "LN-1001");
			pf.SetValueByID((int)PointFile.PersonalMap.LAST_NAME, "Smith");
			pf.SetValueByID((int)PointFile.LoanMap.AMOUNT, "250000");
			pf.SetValueByIDCB1((int)PointFile.PersonalMap.COBORROWER_FIRST, "Ann");
			pf.SetValueByIDCB1((int)PointFile.PersonalMap.COBORROWER_LAST, "Smith-Jones");
			string strBrw = Path.Combine(m_strFolder, "loan.brw");
			string strCb1 = Path.Combine(m_strFolder, "loan.cb1");
			// The same object is saved once per applicant: borrower values go to the .brw file and
			// co-borrower values to the .cb1 file.
			SaveTo(pf, PointFile.Applicant.Borrower, strBrw);
			SaveTo(pf, PointFile.Applicant.CoBorrower, strCb1);

			PointFile pfRead;
			using (var sBrw = File.OpenRead(strBrw))
			using (var sCb1 = File.OpenRead(strCb1))
				pfRead = new PointFile(sBrw, sCb1, m_strCsv);

			// The enum members stand for IDs 1, 2 and 11. IDs 150 and 151, the co-borrower names,
			// exist only in the CB1 set, so the borrower lookup of 150 gives null and so does the
			// CB1 lookup of 2.
			Assert.Equal("LN-1001", pfRead.GetValueByID(1));
			Assert.Equal("Smith", pfRead.GetValueByID(2));
			Assert.Equal("250000", pfRead.GetValueByID(11));
			Assert.Null(pfRead.GetValueByID(150));
			Assert.Equal("Ann", pfRead.GetValueByIDCB1(150));
			Assert.Equal("Smith-Jones", pfRead.GetValueByIDCB1(151));
			Assert.Null(pfRead.GetValueByIDCB1(2));
			// Only the two co-borrower values that were set are counted.
			Assert.Equal(2, pfRead.FieldCountCB1);
		}

		[Fact]
		public void FieldMapGivesIdsAndDescriptionsInFileOrder()
		{
			var pf = new PointFile(m_strCsv);
			pf.SetValueByID(2, "Smith");
			// FieldCount is 7 with a single value set, so it does not count values. Position 1 in
			// file order holds ID 2, Last name, and its value Smith.
			Assert.Equal(7, pf.FieldCount);
			Assert.Equal(2, pf.GetFieldID(1));
			Assert.Equal("Last name", pf.GetDescription(1));
			Assert.Equal("Smith", pf.GetValue(1));
			// The description keeps commas after the first one.
			Assert.Equal("Subject property street, with unit", pf.GetDescription(6));
			// Whether an ID exists depends on the map, not on values: 31 was never set yet exists.
			Assert.True(pf.FieldIDExists(31));
			Assert.False(pf.FieldIDExists(999));
		}

		[Fact]
		public void RefusesInvalidFiles()
		{
			string strText = Path.Combine(m_strFolder, "notes.brw");
			// Plain text where a loan file is expected is refused as InvalidPointFile.
			File.WriteAllText(strText, "This is a text file, not a loan");
			using (var s = File.OpenRead(strText))
				Assert.Equal("InvalidPointFile", Assert.ThrowsAny<ApplicationException>(() => new PointFile(s, null, m_strCsv)).GetType().Name);

			// A file cut short inside its values.
			var pf = new PointFile(m_strCsv);
			pf.SetValueByID(2, "Smith");
			pf.SetValueByID(3, "John");
			string strBrw = Path.Combine(m_strFolder, "loan.brw");
			SaveTo(pf, PointFile.Applicant.Borrower, strBrw);
			byte[] arrBytes = File.ReadAllBytes(strBrw);
			// Dropping three bytes from a file holding two values is enough for it to be refused
			// the same way.
			using (var s = new MemoryStream(arrBytes, 0, arrBytes.Length - 3))
				Assert.Equal("InvalidPointFile", Assert.ThrowsAny<ApplicationException>(() => new PointFile(s, null, m_strCsv)).GetType().Name);
		}

		[Fact]
		public void RefusesMissingFieldMapPathAndWrongStreamModes()
		{
			// An empty map path is refused at construction.
			Assert.Equal("PointIDEnvPathNotDefined", Assert.ThrowsAny<ApplicationException>(() => new PointFile("")).GetType().Name);

			string strBrw = Path.Combine(m_strFolder, "loan.brw");
			SaveTo(new PointFile(m_strCsv), PointFile.Applicant.Borrower, strBrw);
			// A write-only stream cannot be read, and a writer over a closed stream cannot write.
			// Both cases are refused as InvalidFileMode.
			using (var s = new FileStream(strBrw, FileMode.Open, FileAccess.Write))
				Assert.Equal("InvalidFileMode", Assert.ThrowsAny<ApplicationException>(() => new PointFile(s, null, m_strCsv)).GetType().Name);
			var sClosed = new MemoryStream();
			var w = new BinaryWriter(sClosed);
			sClosed.Close();
			Assert.Equal("InvalidFileMode", Assert.ThrowsAny<ApplicationException>(() => new PointFile(m_strCsv).Save(w, PointFile.Applicant.Borrower, strBrw)).GetType().Name);
		}
	}
}
