/*
 * Holds one autocorrect pair, the typed text and its replacement, for one user, and tracks what
 * storage still needs. The three-argument constructor marks it new with no id. The four-argument
 * one gives a stored entry its id and leaves it not new. The text setters mark a stored entry
 * dirty when its text changes.
 */
using System;
using System.ComponentModel;

namespace eldefen.Common.Library.AutoCorrect
{
	public class AutoCorrectEntry
	{
		private string entry;
		private string completeEntry;
		private int? entryId;
		private Guid userGuid;
		private bool newEntry;
		private bool dirty;

		#region Public Properties

		/// <summary>
		/// Browsable(false) keeps this out of bound grid columns, so only the two DisplayName
		/// headers show.
		/// </summary>
		[Browsable(false)]
		public int? EntryID
		{
			get
			{
				return entryId;
			}
			set
			{
				entryId = value;
			}
		}

		[Browsable(false)]
		public Guid UserGuid
		{
			get
			{
				return userGuid;
			}
			set
			{
				userGuid = value;
			}
		}

		[Browsable(false)]
		public bool NewEntry
		{
			get
			{
				return newEntry;
			}
			set
			{
				newEntry = value;
			}
		}

		[Browsable(false)]
		public bool Dirty
		{
			get
			{
				return dirty;
			}
			set
			{
				dirty = value;
			}
		}

		[DisplayName("When I type:")]
		public string EntryText
		{
			get
			{
				return entry;
			}
			set
			{
				// Only a stored entry turns dirty, and only on a real change: with "teh" stored,
				// setting "teh" again leaves Dirty false, while "the" sets it.
				if (!newEntry && entry != value)
					dirty = true;
				entry = value;
			}
		}

		[DisplayName("Replace with:")]
		public string CorrectedEntryText
		{
			get
			{
				return completeEntry;
			}
			set
			{
				if (!newEntry && completeEntry != value)
					dirty = true;
				completeEntry = value;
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
			this.entry = entry;
			this.completeEntry = completeEntry;
			this.userGuid = userGuid;
			this.newEntry = true;
		}

		// When retrieving an existing
		public AutoCorrectEntry(int id, string entry, string completeEntry, Guid userGuid)
		{
			this.entryId = id;
			this.entry = entry;
			this.completeEntry = completeEntry;
			this.userGuid = userGuid;
		}

		#endregion

	}
}
