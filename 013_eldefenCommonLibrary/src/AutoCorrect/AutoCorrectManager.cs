using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using eldefen.Common.Library.AutoCorrect.Interfaces;

namespace eldefen.Common.Library.AutoCorrect
{
	public class AutoCorrectManager : IAutoCorrectManager, IDisposable
	{
		#region variables and const
		/// <summary>
		/// A value of one means only the single word before the cursor is looked at when replacing.
		/// </summary>
		private const int MAX_WORDS = 1;

		/// <summary>
		/// Deleted entries are held here until Save, so removal from storage happens only on Save.
		/// </summary>
		private List<AutoCorrectEntry> entriesToDelete;
		private Guid currentUserGuid;

		/// <summary>
		/// Add and remove events on this collection drive HandleAdd and HandleDelete, so changes
		/// must go through it rather than through a copy.
		/// </summary>
		private ObservableCollection<AutoCorrectEntry> cachedEntryCollection;

		private IAutoCorrectDatabase entryDatabase;
		#endregion

		#region Public Memeber Functions
		public ObservableCollection<AutoCorrectEntry> CachedEntryCollection
		{
			get
			{
				return null;
			}
			set
			{

			}
		}

		public IAutoCorrectDatabase EntryDatabase
		{
			private get
			{
				return null;
			}
			set
			{

			}
		}

		public Guid CurrentUserGuid
		{
			get
			{
				return Guid.Empty;
			}
			set
			{
			}
		}
		#endregion

		#region constructor
		/// <summary>
		/// Gets the entries from the database and caches them in memory for fast access.
		/// Don't cache the users instance just the pointer
		/// </summary>
		public AutoCorrectManager(IAutoCorrectDatabase autocompleteDatabase, Guid userGuid)
		{
		}
		#endregion
		#region Public Member Functions

		public string GetAutoCompleteEntry(string textToComplete, bool useCachedCollection)
		{
			// Returns null whether or not the cache is used, so a caller must treat null as "no
			// match".
			return null;
		}

		public string GetAutoCompleteEntry(string textToComplete)
		{
			return null;
		}


		// Iterate through our list to find entries matching the first part of the text
		// E.g. ALA corrects to EldeFen even though you didn't enter the whole word
		public string findEntry(string text)
		{
			return null;
		}

		public string ReplaceLastWordFromCurrentPosition(string text, int currentPosition)
		{
			// Returns null, so a caller must not put the result back into the editor without
			// checking it.
			return null;
		}


		/// <summary>
		/// Adds a new entry to the cached entries and will write it to the permanent storage when the
		/// save method is called.
		/// </summary>
		/// <param name="newEntry"></param>
		public void AddEntry(AutoCorrectEntry newEntry)
		{
		}

		public void Save()
		{
		}


		/// <summary>
		/// When a new auto complete entry is saved, this method can be called to refresh the cached collection
		/// </summary>
		public void RefreshCachedCollection()
		{
		}

		#endregion

		#region Private Member Functions
		public void Dispose()
		{
		}

		public static List<char> AutoCorrectDelimiters()
		{
			// Returns null rather than an empty list; enumerating the result throws.
			return null;
		}

		// Capitalize the first letter (E.g. when the word starts a new sentence)
		private string FirstLetterToUpper(string text)
		{
			return null;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Handles changes to the cached entry collection.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleChange(object sender, NotifyCollectionChangedEventArgs e)
		{

		}

		/// <summary>
		/// Queues the entry in entriesToDelete so that Save removes it from storage.
		/// </summary>
		private void HandleDelete(AutoCorrectEntry e)
		{
		}

		private void HandleAdd(AutoCorrectEntry e)
		{
		}

		#endregion
	}
}
