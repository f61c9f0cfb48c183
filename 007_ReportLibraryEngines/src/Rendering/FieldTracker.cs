/*
 * Keeps a set of field commands keyed by AssociatedGuid and skips any whose Guid is null. Add
 * replaces an entry that has the same Guid, while the constructor that takes starting fields uses
 * Dictionary.Add and throws ArgumentException on a repeated Guid. GetDelta checks another list
 * against the tracked keys, and enumeration yields the stored commands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
  class FieldTracker : IEnumerable<BaseFieldCommand>
  {
    readonly Dictionary<System.Guid, BaseFieldCommand> fields;

    public int Count { get { return fields.Count; } }

    public FieldTracker()
		{
			fields = new Dictionary<System.Guid, BaseFieldCommand>();
		}

		public FieldTracker(IEnumerable<BaseFieldCommand> startFields)
			: this()
		{
			var toAdd = startFields.Where(acn => acn.AssociatedGuid != null);

			foreach (var f in toAdd)
			{
				fields.Add((Guid)f.AssociatedGuid, f);
			}
		}

		public bool Add(BaseFieldCommand field)
    {
      // False is returned both for a null Guid and for an overwrite, so false does not mean
      // nothing was stored.
      if (field.AssociatedGuid == null) return false;

      if (fields.ContainsKey((Guid)field.AssociatedGuid))
      {
        fields[(Guid) field.AssociatedGuid] = field;
        return false; // overwrote an existing entry
      }
      else
      {
        fields.Add((Guid)field.AssociatedGuid, field);
        return true; // added a new entry
      }
    }
		
		public void AddRange(IEnumerable<BaseFieldCommand> fieldsToAdd)
		{
			foreach (var f in fieldsToAdd) Add(f);
		}

		public bool Remove(BaseFieldCommand field)
    {
      if (field.AssociatedGuid == null) return false;
      // Removal is by Guid, so another command object with the same Guid removes the stored entry.
      return fields.Remove((Guid)field.AssociatedGuid);
    }

    /// <summary>
    /// Returns an IEnumerable of fields from the otherFields enumerable that do not exist in the current FieldTracker
    /// </summary>
    /// <param name="otherFields"></param>
    /// <returns></returns>
    public IEnumerable<BaseFieldCommand> GetDelta(IEnumerable<BaseFieldCommand> otherFields)
    {
	    var otherDict = new Dictionary<Guid, BaseFieldCommand>();
	    foreach (var f in otherFields)
	    {
		    if (f.AssociatedGuid == null) continue;
		    // For repeated Guids in otherFields the first occurrence is kept.
		    if (!otherDict.ContainsKey((Guid) f.AssociatedGuid))
		    {
			    otherDict.Add((Guid) f.AssociatedGuid, f);
		    }
	    }

	    // The query runs lazily, so the tracker's contents at enumeration time decide the result;
	    // e.g. tracking A with other fields A, B, B' (B' sharing B's Guid) yields only B.
	    return otherDict.Where(ac => this.fields.ContainsKey(ac.Key) == false).Select(af => af.Value);
    }

    /// <summary>
    /// Changing the tracker while this enumerator is in use makes Dictionary throw
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<BaseFieldCommand> GetEnumerator() => fields.Values.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
