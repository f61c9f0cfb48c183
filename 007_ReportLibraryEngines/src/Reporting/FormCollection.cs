using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Reporting
{
  /// <summary>
  /// Threadsafe collection of form commands, keyed by command ID and by form name.
  /// </summary>
  public class FormCollection : ICollection<Commands.FormCommand>
  {
    /// <summary>
    /// Insertion order is kept here, and the number indexer reads from this list; every add or
    /// remove must also update both dictionaries so all three stay in step.
    /// </summary>
    List<Commands.FormCommand> m_lsForms;
    /// <summary>
    /// Keys come from GetFormName(), so two commands with the same form name cannot both be added:
    /// the second Add throws after the list and the command ID map have already taken it.
    /// </summary>
    Dictionary<string, Commands.FormCommand> m_dcFormsKeyedByFormName;
    Dictionary<Guid, Commands.FormCommand> m_dcFormsKeyedByCommandID;

    /// <summary>
    /// One lock guards all three containers. ReaderWriterLock lets a thread that holds the writer
    /// lock take a reader lock as well, so property getters that call ExecuteRead still work inside
    /// an ExecuteWrite delegate.
    /// </summary>
    ReaderWriterLock m_Lock;

    bool m_bSuppressChangedEvents;
    bool m_bSuppressedEventOccurred;

    /// <summary>
    /// Provides internal access to the Forms list object in a threadsafe way
    /// </summary>
    private List<Commands.FormCommand> Forms
    {
      // Returns the live list, not a copy, and the lock is held only while the reference is read.
      // Callers that iterate it afterwards do so with no lock.
      get
      {
        List<Commands.FormCommand> lsReturn = null;
        ExecuteRead(

        delegate
        {
          lsReturn = m_lsForms;
        });

        return lsReturn;
      }
    }

    /// <summary>
    /// Provides internal access to the protected Forms Dictionary object in a threadsafe manner
    /// </summary>
    private Dictionary<Guid, Commands.FormCommand> FormsKeyedByCommandID
    {
      get
      {
        Dictionary<Guid, Commands.FormCommand> dcReturn = null;
        ExecuteRead(

        delegate
        {
          dcReturn = m_dcFormsKeyedByCommandID;
        });

        return dcReturn;
      }
      set
      {
        ExecuteWrite(

        delegate
        {
          m_dcFormsKeyedByCommandID = value;
        });
      }
    }
    /// <summary>
    /// Provides internal access to the protected Forms Dictionary object in a threadsafe manner
    /// </summary>
    private Dictionary<string, Commands.FormCommand> FormsKeyedByFormName
    {
      get
      {
        Dictionary<string, Commands.FormCommand> dcReturn = null;
        ExecuteRead(

        delegate
        {
          dcReturn = m_dcFormsKeyedByFormName;
        });

        return dcReturn;
      }
    }

    /// <summary>
    /// Read/write property to determine when the change event gets triggered...true prevents the event from being triggered.
    /// </summary>
    public bool SuppressChangedEvents
    {
      get { return m_bSuppressChangedEvents; }
      // Turning suppression off raises at most one CollectionChanged, however many changes
      // happened while it was on.
      set
      {
        // Don't waste time if there's no value change.
        if (value == m_bSuppressChangedEvents)
          return;

        m_bSuppressChangedEvents = value;
        if (value == false)
        {
          // Turning the value back on...check to see if a suppressed event occurred.
          if (m_bSuppressedEventOccurred)
          {
            m_bSuppressedEventOccurred = false;
            // The flag is cleared before the event is raised, so a handler that changes the
            // collection starts a fresh change record.
            OnCollectionChanged(new EventArgs());
          }
        }
      }
    }


    #region  Element Access Methods

    /// <summary>
    /// Retreives an element in the Collection indexed by the command's id.
    /// </summary>
    public Commands.FormCommand this[Guid a_gCommandID]
    {
      get
      {

        Commands.FormCommand result = null;
        ExecuteRead(
        delegate
        {
          // Let's be nice and do a little range checking.
          if (FormsKeyedByCommandID.ContainsKey(a_gCommandID) == true)
          {
            result = FormsKeyedByCommandID[a_gCommandID];
          }
          else
          // We will return NULL if the ID is not found.
          {
            result = null;
          }
        });
        return result;
      }
    }

    /// <summary>
    /// Retreives an element in the Collection indexed by the form's order number.
    /// The elements are stored in order of the form command's Navigation First field command execution.
    /// </summary>
    public Commands.FormCommand this[int a_iIndex]
    {
      get
      {

        Commands.FormCommand result = null;

        // Let's be nice and do a little range checking.
        ExecuteRead(
        delegate
        {
          // An out of range index gives null rather than an exception. For example, with 3 forms,
          // indexes 0 to 2 return forms and both -1 and 3 return null.
          if ((a_iIndex >= 0) && (a_iIndex < m_lsForms.Count))
          {
            result = m_lsForms[a_iIndex];
          }
          else
          // We will return NULL if the index is out of range.
          {
            result = null;
          }
        });
        return result;
      }
    }

    /// <summary>
    /// Retreives an element indexed by the form's name.
    /// Which form name is decided by the FormCommand's FormBeingEditedName.
    /// </summary>
    public Commands.FormCommand this[string a_strFormName]
    {
      // A null name throws from ContainsKey, because Dictionary does not accept null keys.
      get
      {

        Commands.FormCommand result = null;
        ExecuteRead(
        delegate
        {
          // Let's be nice and do a little range checking.
          if (FormsKeyedByFormName.ContainsKey(a_strFormName) == true)
          {
            result = FormsKeyedByFormName[a_strFormName];
          }
          else
          // We will return NULL if the ID is not found.
          {
            result = null;
          }
        });
        return result;
      }
    }

    #endregion

    #region CollectionChanged Event

    /// <summary>
    /// This event gets triggered any time an item is added or removed from the
    /// node collection.
    /// </summary>
    public event System.EventHandler CollectionChanged;
    #endregion

    #region Constructor(s)
    /// <summary>
    /// Standard constructor.
    /// </summary>
    public FormCollection()
    {
      m_lsForms = new List<Commands.FormCommand>();
      m_dcFormsKeyedByCommandID = new Dictionary<Guid, Commands.FormCommand>();
      m_dcFormsKeyedByFormName = new Dictionary<string, Commands.FormCommand>();

      m_Lock = new ReaderWriterLock();
    }

    #endregion

    #region Private Helper Methods

    /// <summary>
    /// Helper method to perform threadsafe read operations
    /// </summary>
    /// <param name="action"></param>
    private void ExecuteRead(AlaAction action)
    {
      m_Lock.AcquireReaderLock(-1);
      try { action(); }
      finally { m_Lock.ReleaseReaderLock(); }
    }

    /// <summary>
    /// Helper method to perform threadsafe write operations
    /// </summary>
    /// <param name="action"></param>
    private void ExecuteWrite(AlaAction action)
    {
      m_Lock.AcquireWriterLock(-1);
      try { action(); }
      finally { m_Lock.ReleaseWriterLock(); }
    }

    /// <summary>
    /// Helper method to generate the change event in a thread safe manner.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnCollectionChanged(EventArgs e)
    {
      // Only the null check on the handler runs under the reader lock. The event itself is raised
      // after the lock is released, so handlers can call back into this collection without
      // deadlocking.
      bool bChanged = false;

      ExecuteRead(
      delegate
      {
        if (CollectionChanged != null)
        {
          bChanged = true;
        }
      });

      if (bChanged == true)
      {
        // While suppression is on, a change is recorded only when a handler is attached. A change
        // made with no handler attached is not replayed later.
        if (SuppressChangedEvents == true)
        {
          m_bSuppressedEventOccurred = true;
        }
        else
        {
          CollectionChanged(this, e);
        }
      }
    }

    #endregion

    #region ICollection Methods

    /// <summary>
    /// Adds an element to the end of the FormCommand Collection.
    /// </summary>
    public void Add(Commands.FormCommand a_FormNode)
    {
      // Add does not check for duplicates. A command ID or form name that is already present makes
      // Dictionary.Add throw, and the list keeps the extra entry.
      bool bChanged = false;
      ExecuteWrite(

      delegate
      {
        // The list is updated first, so an exception on either dictionary leaves the list longer
        // than the maps.
        m_lsForms.Add(a_FormNode);
        FormsKeyedByCommandID.Add(((Commands.FormCommand)a_FormNode).CommandID, a_FormNode);

        string strFormName = a_FormNode.FormName;
        m_dcFormsKeyedByFormName.Add(strFormName, a_FormNode);

        bChanged = true;
      });

      if (bChanged == true)
      {
        OnCollectionChanged(new EventArgs());
      }
    }

    /// <summary>
    /// Clears all elements in the Collection.
    /// </summary>
    public void Clear()
    {
      // Clearing an empty collection raises no event.
      bool bChanged = false;
      ExecuteWrite(

      delegate
      {
        if (m_lsForms.Count > 0)
        {
          m_lsForms.Clear();
          FormsKeyedByCommandID.Clear();
          m_dcFormsKeyedByFormName.Clear();
          bChanged = true;
        }
      });

      if (bChanged == true)
      {
        OnCollectionChanged(new EventArgs());
      }
    }

    /// <summary>
    /// Makes a clone copy of the forms collection.
    /// </summary>
    public List<Commands.FormCommand> Clone()
    {
      // The same copy as GetFormsAsList, made under the reader lock, so it cannot race with a
      // writer running on another thread.
      return GetFormsAsList();
    }

    /// <summary>
    /// Determines weather a Form with the specified command ID is in the collection.
    /// </summary>
    public bool Contains(Guid a_gCommandID)
    {

      bool l_bReturn = false;

      ExecuteRead(

      delegate
      {
        l_bReturn = m_dcFormsKeyedByCommandID.ContainsKey(a_gCommandID);
      });
      return l_bReturn;
    }

    /// <summary>
    /// Determines weather a command with the specified form name is in the collection.
    /// </summary>
    public bool Contains(string a_strFormName)
    {

      bool l_bReturn = false;

      ExecuteRead(

      delegate
      {
        l_bReturn = m_dcFormsKeyedByFormName.ContainsKey(a_strFormName);
      });
      return l_bReturn;
    }

    /// <summary>
    /// Returns a standard array list with the commands in the command node collection.
    /// </summary>
    public ArrayList GetFormsAsArrayList()
    {
      ArrayList FormNodesArrayList = new ArrayList();

      ExecuteRead(

      delegate
      {
        // The loop runs under the reader lock, so the list cannot change while it is copied.
        for (int j = 0; j < m_lsForms.Count; j++)
        {
          FormNodesArrayList.Add(m_lsForms[j]);
        }
      });

      return FormNodesArrayList;
    }

    /// <summary>
    /// Returns a standard array list with the commands in the command node collection.
    /// </summary>
    public List<Commands.FormCommand> GetFormsAsList()
    {
      // The copy is made under the reader lock, as in GetFormsAsArrayList.
      List<Commands.FormCommand> result = null;
      ExecuteRead(
        delegate
        {
          result = new List<Commands.FormCommand>(m_lsForms);
        });
      return result;
    }

    /// <summary>
    /// This will remove the command node with the command id equal to the value of "a_gCommandID".
    /// </summary>
    public bool Remove(Guid a_gCommandID)
    {
      bool bChanged = false;
      ExecuteWrite(

      delegate
      {
        // All three removals run inside one writer lock, so readers never see the containers out
        // of step.
        if (FormsKeyedByCommandID.ContainsKey(a_gCommandID) == true)
        {
          Commands.FormCommand form = FormsKeyedByCommandID[a_gCommandID];
          // List.Remove removes by reference equality and takes only the first match.
          m_lsForms.Remove(form);
          FormsKeyedByCommandID.Remove(a_gCommandID);
          // The name map is keyed by GetFormName() at the moment of removal. If the name has
          // changed since Add, the old key stays in the map.
          m_dcFormsKeyedByFormName.Remove(form.FormName);
          bChanged = true;
        }
      });

      if (bChanged == true)
      {
        OnCollectionChanged(new EventArgs());
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// This will remove the command node with the form name equal to the value of "a_strFormName".
    /// </summary>
    public bool Remove(string a_strFormName)
    {
      bool bChanged = false;
      ExecuteWrite(

      delegate
      {
        if (FormsKeyedByFormName.ContainsKey(a_strFormName) == true)
        {
          Commands.FormCommand form = FormsKeyedByFormName[a_strFormName];
          m_lsForms.Remove(form);
          FormsKeyedByCommandID.Remove(form.CommandID);
          m_dcFormsKeyedByFormName.Remove(a_strFormName);
          bChanged = true;
        }
      });

      if (bChanged == true)
      {
        OnCollectionChanged(new EventArgs());
        return true;
      }
      else
      {
        return false;
      }
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// This checks the list with the element's Equals, while Remove(FormCommand) finds the item by
    /// CmndID.
    /// </summary>
    public bool Contains(Commands.FormCommand item)
    {
      bool result = false;
      ExecuteRead(
      delegate
      {
        result = m_lsForms.Contains(item);
      });

      return result;
    }

    public void CopyTo(Commands.FormCommand[] array, int arrayIndex)
    {
      ExecuteRead(
      delegate
      {
        m_lsForms.CopyTo(array, arrayIndex);
      });

    }

    public int Count
    {
      get
      {
        int iReturn = 0;

        ExecuteRead(

        delegate
        {
          iReturn = m_lsForms.Count;
        });
        return iReturn;
      }
    }

    public bool IsReadOnly
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Looks the command up by CmndID, so a different instance with the same ID removes the stored
    /// one.
    /// </summary>
    public bool Remove(Commands.FormCommand item)
    {
      bool bChanged = false;

      ExecuteWrite(

      delegate
      {
        if (FormsKeyedByCommandID.ContainsKey(item.CommandID) == true)
        {
          Commands.FormCommand form = FormsKeyedByCommandID[item.CommandID];
          m_lsForms.Remove(form);
          FormsKeyedByCommandID.Remove(item.CommandID);
          m_dcFormsKeyedByFormName.Remove(form.FormName);
          bChanged = true;
        }
      });

      if (bChanged == true)
      {
        OnCollectionChanged(new EventArgs());
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// The enumerator walks a snapshot copied under the lock, so changing the collection during a
    /// foreach does not throw.
    /// </summary>
    public System.Collections.Generic.IEnumerator<Commands.FormCommand> GetEnumerator()
    {
      List<Commands.FormCommand> result = null;
      ExecuteRead(
        delegate
        {
          result = new List<Commands.FormCommand>(m_lsForms);
        });
      return result.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((ICollection<Commands.FormCommand>)this).GetEnumerator();
    }

    #endregion
  }



}
