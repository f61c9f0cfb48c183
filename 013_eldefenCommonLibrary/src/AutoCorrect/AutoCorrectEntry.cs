using System;
using System.ComponentModel;

namespace eldefen.Common.Library.AutoCorrect
{
	public class AutoCorrectEntry
	{
		private string entry;
		private string completeEntry;
		/// <summary>
		/// Nullable because an entry created in memory has no database id until it has been saved.
		/// </summary>
		private int? entryId;
		private Guid userGuid;
		/// <summary>
		/// Distinguishes inserts from updates when the manager saves; the id constructor is for
		/// rows that already exist.
		/// </summary>
		private bool newEntry;
		/// <summary>
		/// Marks an existing entry whose text has been edited and must be written back.
		/// </summary>
		private bool dirty;

		#region Public Properties

		[Browsable(false)]
		public int? EntryID
		{
			get
			{
				// Returns null, so every entry looks unsaved to code that tests HasValue.
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public Guid UserGuid
		{
			get
			{
				return Guid.Empty;
			}
			set
			{

			}
		}

		[Browsable(false)]
		public bool NewEntry
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public bool Dirty
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// The grid uses DisplayName for its column headers; the Browsable(false) properties above
		/// are left out of the grid.
		/// </summary>
		[DisplayName("When I type:")]
		public string EntryText
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[DisplayName("Replace with:")]
		public string CorrectedEntryText
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new AutoCorrectEntry for the given user
		/// </summary>
		/// <param name="entry"></param>
		/// <param name="completeEntry"></param>
		/// <param name="userGuid"></param>
		public AutoCorrectEntry(string entry, string completeEntry, Guid userGuid)
		{
		}

		// When retrieving an existing
		public AutoCorrectEntry(int id, string entry, string completeEntry, Guid userGuid)
		{
		}

		#endregion

	}
}
