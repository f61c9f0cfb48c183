/*
 * Drives AutoCorrectManager and the AutoCorrectConfig control against an in-memory
 * IAutoCorrectDatabase. The tests check that Save pushes cached additions, edits and removals to
 * the store. They check that the word just before the cursor is replaced, with capitals following
 * the text. They also check that the config button adds or replaces entries. Entries belong to a
 * user GUID, and rows of another user stay in the store but are never loaded into the manager's
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library.AutoCorrect;
using eldefen.Common.Library.AutoCorrect.Interfaces;
using Xunit;

namespace eldefen.Tests
{
    [Collection("WinForms")]
    public class UiAutoCorrectTests
    {
        /// <summary>In-memory entry store standing in for the auto-correct database.</summary>
        private class MemoryDatabase : IAutoCorrectDatabase
        {
            /// <summary>
            /// Rows are keyed by id; ids come from m_nextId, start at 1 and are not reused after a
            /// delete.
            /// </summary>
            public readonly Dictionary<int, AutoCorrectEntry> Rows = new Dictionary<int, AutoCorrectEntry>();
            private int m_nextId = 1;

            public AutoCorrectEntry GetEntryById(int entryID) { return Rows[entryID]; }
            public AutoCorrectEntry GetEntryByTextAndGuid(string entry, Guid userGuid) { return Rows.Values.FirstOrDefault(r => r.EntryText == entry && r.UserGuid == userGuid); }
            /// <summary>
            /// Returns fresh copies, so edits the manager makes to its cached entries do not reach
            /// Rows until Save writes them back.
            /// </summary>
            public IEnumerable<AutoCorrectEntry> GetAllEntriesByUser(Guid userGuid) { return Rows.Values.Where(r => r.UserGuid == userGuid).Select(r => new AutoCorrectEntry(r.EntryID.Value, r.EntryText, r.CorrectedEntryText, r.UserGuid)).ToList(); }
            public string GetCompletedEntry(string entry, Guid userGuid) { var row = GetEntryByTextAndGuid(entry, userGuid); return row == null ? null : row.CorrectedEntryText; }
            /// <summary>
            /// An entry passed as an object gets the next id here, whatever id it carried.
            /// </summary>
            public void AddEntry(string entry, string completedEntry, Guid userGuid) { int id = m_nextId++; Rows[id] = new AutoCorrectEntry(id, entry, completedEntry, userGuid); }
            public void AddEntry(AutoCorrectEntry newEntry) { AddEntry(newEntry.EntryText, newEntry.CorrectedEntryText, newEntry.UserGuid); }
            public void UpdateEntry(AutoCorrectEntry existingEntry) { Rows[existingEntry.EntryID.Value] = new AutoCorrectEntry(existingEntry.EntryID.Value, existingEntry.EntryText, existingEntry.CorrectedEntryText, existingEntry.UserGuid); }
            public void UpdateEntry(int entryID, string entry) { Rows[entryID].EntryText = entry; }
            public void UpdateCompleteEntry(int entryID, string completedEntry) { Rows[entryID].CorrectedEntryText = completedEntry; }
            public bool DeleteEntryById(int entryId) { return Rows.Remove(entryId); }
            public bool EntryExists(string entry, Guid userGuid) { return GetEntryByTextAndGuid(entry, userGuid) != null; }
            public bool EntryExists(int entryId) { return Rows.ContainsKey(entryId); }
        }

        /// <summary>
        /// One GUID shared by every test in the class; rows added with a new GUID show that other
        /// users' entries are filtered out.
        /// </summary>
        private static readonly Guid User = Guid.NewGuid();

        [Fact]
        public void Manager_SaveWritesAddsChangesAndDeletesToTheDatabase()
        {
            var db = new MemoryDatabase();
            db.AddEntry("teh", "the", User);
            db.AddEntry("adn", "and", User);
            db.AddEntry("recieve", "receive", Guid.NewGuid());
            var manager = new AutoCorrectManager(db, User);
            // Only the two rows owned by User are cached; the third row belongs to another GUID.
            Assert.Equal(2, manager.CachedEntryCollection.Count);

            manager.AddEntry(new AutoCorrectEntry("ala", "Eldefen", User));
            manager.CachedEntryCollection.Single(e => e.EntryText == "teh").CorrectedEntryText = "THE";
            manager.CachedEntryCollection.Remove(manager.CachedEntryCollection.Single(e => e.EntryText == "adn"));
            // Cache changes are not written yet, so the store still holds its three original rows.
            Assert.Equal(3, db.Rows.Count);

            manager.Save();

            // After Save, "teh" now maps to THE, "adn" is gone, the new entry was added and the
            // other user's row is untouched, giving three rows.
            Assert.Equal(new[] { "THE", "Eldefen", "receive" }.OrderBy(x => x), db.Rows.Values.Select(r => r.CorrectedEntryText).OrderBy(x => x));
            Assert.Equal(2, manager.CachedEntryCollection.Count);
            // Save also clears the NewEntry and Dirty flags on every cached entry.
            Assert.All(manager.CachedEntryCollection, e => Assert.False(e.NewEntry || e.Dirty));
        }

        /// <summary>
        /// Position is the cursor index, and only the word ending there is looked up. A match at
        /// the start of the text or after ". " comes back capitalised, and a capitalised typo keeps
        /// its capital. "tehm" matches nothing, and with the cursor after "cat" the earlier "teh"
        /// is left alone.
        /// </summary>
        [Theory]
        [InlineData("i saw teh", 9, "i saw the")]
        [InlineData("Done. teh end", 9, "Done. The end")]
        [InlineData("teh", 3, "The")]
        [InlineData("i saw Teh", 9, "i saw The")]
        [InlineData("i saw tehm", 10, "i saw tehm")]
        [InlineData("teh cat", 7, "teh cat")]
        public void Manager_ReplacesTheWordBeforeTheCursor(string text, int position, string expected)
        {
            var db = new MemoryDatabase();
            db.AddEntry("teh", "the", User);
            var manager = new AutoCorrectManager(db, User);

            Assert.Equal(expected, manager.ReplaceLastWordFromCurrentPosition(text, position));
        }

        [Fact]
        public void Config_AddsAndReplacesEntriesThroughItsButtons()
        {
            var db = new MemoryDatabase();
            db.AddEntry("teh", "the", User);
            var manager = new AutoCorrectManager(db, User);
            using (var form = new Form())
            {
                // Controls are found by name. The button reads Add for a new word and Replace once
                // the typed word matches an existing entry, even in different case ("TEH" finds
                // "teh").
                var config = new AutoCorrectConfig(manager, User);
                form.Controls.Add(config);
                form.Show();
                var replace = (TextBox)config.Controls.Find("txtReplace", true).Single();
                var with = (TextBox)config.Controls.Find("txtReplaceWith", true).Single();
                var add = (Button)config.Controls.Find("btnAddOrReplace", true).Single();

                replace.Text = "ala";
                with.Text = "Eldefen";
                Assert.Equal("Add", add.Text);
                add.PerformClick();

                replace.Text = "TEH";
                Assert.Equal("Replace", add.Text);
                // Only the last replacement text counts: the intermediate "the " must not end up
                // stored.
                with.Text = "the ";
                with.Text = "THE";
                add.PerformClick();
                // Nothing reaches the database until Save, which runs before the form closes.
                config.Save();
                form.Close();
            }

            // The store ends with the new "ala" row and "teh" corrected to THE; the replace did
            // not add a second row.
            Assert.Equal(new[] { "Eldefen", "THE" }, db.Rows.Values.Select(r => r.CorrectedEntryText).OrderBy(x => x).ToArray());
        }
    }
}
