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
				return cachedEntryCollection;
			}
			set
			{
				if (cachedEntryCollection != null)
					cachedEntryCollection.CollectionChanged -= HandleChange;
				cachedEntryCollection = value;
				if (cachedEntryCollection != null)
					cachedEntryCollection.CollectionChanged += HandleChange;
			}
		}

		public IAutoCorrectDatabase EntryDatabase
		{
						private get
			{
				return entryDatabase;
			}
			set
			{
				entryDatabase = value;
			}
		}

				public Guid CurrentUserGuid
		{
			get
			{
				return currentUserGuid;
			}
			set
			{
				currentUserGuid = value;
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
			entryDatabase = autocompleteDatabase;
			currentUserGuid = userGuid;
			entriesToDelete = new List<AutoCorrectEntry>();
			RefreshCachedCollection();
		}
		#endregion
		#region Public Member Functions

		public string GetAutoCompleteEntry(string textToComplete, bool useCachedCollection)
		{
			if (string.IsNullOrEmpty(textToComplete))
				return null;
			if (!useCachedCollection)
				return entryDatabase.GetCompletedEntry(textToComplete, currentUserGuid);
			foreach (AutoCorrectEntry entry in cachedEntryCollection)
			{
				if (string.Equals(entry.EntryText, textToComplete, StringComparison.OrdinalIgnoreCase))
					return entry.CorrectedEntryText;
			}
			return null;
		}

		public string GetAutoCompleteEntry(string textToComplete)
		{
			return GetAutoCompleteEntry(textToComplete, true);
		}


		// Iterate through our list to find entries matching the first part of the text
		// E.g. ALA corrects to EldeFen even though you didn't enter the whole word
		public string findEntry(string text)
		{
			if (string.IsNullOrEmpty(text))
				return null;
			foreach (AutoCorrectEntry entry in cachedEntryCollection)
			{
				if (entry.EntryText != null && entry.EntryText.StartsWith(text, StringComparison.OrdinalIgnoreCase))
					return entry.CorrectedEntryText;
			}
			return null;
		}

		public string ReplaceLastWordFromCurrentPosition(string text, int currentPosition)
		{
			// The word ending at currentPosition is replaced by its entry; a word that starts a
			// sentence or was typed with a capital gets a capital. Without a match the text comes
			// back unchanged.
			if (string.IsNullOrEmpty(text) || currentPosition <= 0 || currentPosition > text.Length)
				return text;
			List<char> delimiters = AutoCorrectDelimiters();
			int start = currentPosition;
			while (start > 0 && !delimiters.Contains(text[start - 1]))
				start--;
			string word = text.Substring(start, currentPosition - start);
			string replacement = GetAutoCompleteEntry(word);
			if (replacement == null)
				return text;
			string before = text.Substring(0, start).TrimEnd(' ');
			if (before.Length == 0 || before.EndsWith(".") || before.EndsWith("!") || before.EndsWith("?") || char.IsUpper(word[0]))
				replacement = FirstLetterToUpper(replacement);
			return text.Substring(0, start) + replacement + text.Substring(currentPosition);
		}


		/// <summary>
		/// Adds a new entry to the cached entries and will write it to the permanent storage when the
		/// save method is called.
		/// </summary>
		/// <param name="newEntry"></param>
		public void AddEntry(AutoCorrectEntry newEntry)
		{
			cachedEntryCollection.Add(newEntry);
		}

		public void Save()
		{
			foreach (AutoCorrectEntry entry in entriesToDelete)
			{
				if (entry.EntryID.HasValue)
					entryDatabase.DeleteEntryById(entry.EntryID.Value);
			}
			entriesToDelete.Clear();
			foreach (AutoCorrectEntry entry in cachedEntryCollection)
			{
				if (entry.NewEntry)
					entryDatabase.AddEntry(entry);
				else if (entry.Dirty)
					entryDatabase.UpdateEntry(entry);
			}
			RefreshCachedCollection();
		}


		/// <summary>
		/// When a new auto complete entry is saved, this method can be called to refresh the cached collection
		/// </summary>
		public void RefreshCachedCollection()
		{
			CachedEntryCollection = new ObservableCollection<AutoCorrectEntry>(
				entryDatabase != null ? entryDatabase.GetAllEntriesByUser(currentUserGuid) : new List<AutoCorrectEntry>());
		}

		#endregion

		#region Private Member Functions
		public void Dispose()
		{
			CachedEntryCollection = null;
			entriesToDelete.Clear();
		}

		public static List<char> AutoCorrectDelimiters()
		{
			return new List<char> { ' ', '\t', '\r', '\n', '.', ',', ';', ':', '!', '?', '(', ')', '"' };
		}

		// Capitalize the first letter (E.g. when the word starts a new sentence)
		private string FirstLetterToUpper(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			return char.ToUpper(text[0]) + text.Substring(1);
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
			if (e.OldItems != null)
				foreach (AutoCorrectEntry entry in e.OldItems)
					HandleDelete(entry);
			if (e.NewItems != null)
				foreach (AutoCorrectEntry entry in e.NewItems)
					HandleAdd(entry);
		}

		/// <summary>
		/// Queues the entry in entriesToDelete so that Save removes it from storage.
		/// </summary>
		private void HandleDelete(AutoCorrectEntry e)
		{
			if (!e.NewEntry)
				entriesToDelete.Add(e);
		}

		private void HandleAdd(AutoCorrectEntry e)
		{
			// An entry added here belongs to the current user; one removed and added back before
			// Save is no longer deleted.
			if (e.UserGuid == Guid.Empty)
				e.UserGuid = currentUserGuid;
			entriesToDelete.Remove(e);
		}

		#endregion
	}
}
