/*
 * Contracts for a per-user text-completion store and the manager in front of it. The store
 * addresses entries either by numeric id or by entry text paired with a user Guid. It offers
 * adding, updating, deleting and existence checks in both forms. The manager gets its store and
 * current user through write-only properties. It completes or replaces words using an observable
 * collection of cached entries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace eldefen.Common.Library
{
}

namespace eldefen.Common.Library.AutoCorrect.Interfaces
{
  public interface IAutoCorrectDatabase
  {
    AutoCorrectEntry GetEntryById(int entryID);
    AutoCorrectEntry GetEntryByTextAndGuid(string entry, Guid userGuid);
    IEnumerable<AutoCorrectEntry> GetAllEntriesByUser(Guid userGuid);
    string GetCompletedEntry(string entry, Guid userGuid);
    void AddEntry(string entry, string completedEntry, Guid userGuid);
    void AddEntry(AutoCorrectEntry newEntry);

    void UpdateEntry(AutoCorrectEntry existingEntry);
    void UpdateEntry(int entryID, string entry);
    void UpdateCompleteEntry(int entryID, string completedEntry);
    bool DeleteEntryById(int entryId);

    bool EntryExists(string entry, Guid userGuid);
    bool EntryExists(int entryId);
  }

  public interface IAutoCorrectManager
  {
    IAutoCorrectDatabase EntryDatabase { set; }

    ObservableCollection<AutoCorrectEntry> CachedEntryCollection { get; set; }
    System.Guid CurrentUserGuid { set; }

    string GetAutoCompleteEntry(string textToComplete);
    string ReplaceLastWordFromCurrentPosition(string text, int currentPosition);
    void RefreshCachedCollection();
    void AddEntry(AutoCorrectEntry newEntry);
    void Save();
  }
}
