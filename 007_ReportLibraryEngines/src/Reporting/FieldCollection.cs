using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using eldefen.Common;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    ///     Type-safe Node collection.
    /// </summary>
    public class FieldCollection : IDisposable, ICollection<Commands.BaseFieldCommand>, IEnumerable<Commands.BaseFieldCommand>, IDictionary<string, Commands.BaseFieldCommand>
    {
        /// <summary>
        /// List form keeps insertion order, which a lookup by name alone cannot give.
        /// </summary>
        private List<Commands.BaseFieldCommand> m_lsFields;

        private ThreadSafeDictionary<string, Commands.BaseFieldCommand> m_dcFieldsKeyedByFieldName;

        /// <summary>
        /// Two levels of ascending double keys. SortedList keys are unique, so fields at the same
        /// pair of keys must share the inner List.
        /// </summary>
        private SortedList<double, SortedList<double, List<Commands.BaseFieldCommand>>>
            m_slScreenDisplayFieldsKeyedByYThenX;

        /// <summary>
        /// Print order is held apart from the screen layout sorted list above.
        /// </summary>
        private List<Commands.BaseFieldCommand> m_FieldByOrderOnPage;

        private bool m_bDisposed;

        /// <summary>
        ///     Initialize the collection.
        /// </summary>
        /// <summary>The fields by name, as PageCommand keeps them (adding or removing here changes the collection).</summary>
        public FieldNameList FieldNames
        {
            get { return new FieldNameList(this); }
        }

        public class FieldNameList
        {
            private readonly FieldCollection m_Owner;

            internal FieldNameList(FieldCollection a_Owner)
            {
                m_Owner = a_Owner;
            }

            public void Add(string a_strFieldName, Commands.BaseFieldCommand a_Field) { m_Owner.Add(a_strFieldName, a_Field); }

            public bool Remove(string a_strFieldName) { return m_Owner.Remove(a_strFieldName); }

            public void Clear() { m_Owner.Clear(); }

            public bool ContainsKey(string a_strFieldName) { return m_Owner.Contains(a_strFieldName); }

            /// <summary>The fields in the order they were added.</summary>
            public ArrayList Values { get { return m_Owner.GetFieldsAsArrayList(); } }
        }

        public FieldCollection()
        {
            m_lsFields = new List<Commands.BaseFieldCommand>();
            m_dcFieldsKeyedByFieldName = new ThreadSafeDictionary<string, Commands.BaseFieldCommand>();
        }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public bool Contains(string a_strFieldName) { return a_strFieldName != null && m_dcFieldsKeyedByFieldName.ContainsKey(a_strFieldName); }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public ArrayList GetFieldsAsArrayList() { return new ArrayList(m_lsFields); }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public List<Commands.BaseFieldCommand> GetFieldsAsList() { return new List<Commands.BaseFieldCommand>(m_lsFields); }

        /// <summary>
        ///     Returns a list of fields on the page, in the order that they
        ///     should be printed.
        /// </summary>
        public List<Commands.BaseFieldCommand> GetFieldsByOrderOnPage()
        {
            // Top to bottom, then left to right; fields at one spot keep the order they were added in.
            return m_lsFields.Select((f, i) => new { f, i }).OrderBy(x => x.f.CommandPageY1).ThenBy(x => x.f.CommandPageX1).ThenBy(x => x.i).Select(x => x.f).ToList();
        }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public bool Remove(string a_strFieldName)
        {
            Commands.BaseFieldCommand field;
            if (a_strFieldName == null || !m_dcFieldsKeyedByFieldName.TryGetValue(a_strFieldName, out field))
                return false;
            m_dcFieldsKeyedByFieldName.Remove(a_strFieldName);
            m_lsFields.Remove(field);
            return true;
        }

        /// <summary>
        ///     Returns the onscreen object that is the first in
        ///     tab order.  This logic is
        ///     
        ///     Starting at the top, left corner of the screen, scan along the horizontal axis.  
        ///     If there is a display field that is right at the start position the find the one 
        ///     that has its top left corner closest to the top of the screen, and use that display 
        ///     field.  If there is not a field that starts at the far left position of the screen 
        ///     then move down 1 pixel and do the search again. Stop searching when the entire screen 
        ///     has been searched and there is no end of screen field found.
        /// </summary>
        /// <returns>
        ///     The first onscreen field, or <code>null</code> if there is no onscreen objects.
        /// </returns>
        public Commands.BaseFieldCommand GetFirstScreenDisplayField() { return GetFieldsByOrderOnPage().FirstOrDefault(); }

        /// <summary>
        ///     Returns the onscreen object that is the last in
        ///     tab order.  
        /// </summary>
        /// <returns>
        ///     The last onscreen field, or <code>null</code> if there is no onscreen objects.
        /// </returns>
        public Commands.BaseFieldCommand GetLastScreenDisplayField() { return GetFieldsByOrderOnPage().LastOrDefault(); }

        /// <summary>
        ///     Wraps Fields.Remove
        /// </summary>
        public bool Remove(Commands.BaseFieldCommand a_Field)
        {
            if (!m_lsFields.Remove(a_Field))
                return false;
            foreach (string key in m_dcFieldsKeyedByFieldName.Keys.ToList())
                if (m_dcFieldsKeyedByFieldName[key] == a_Field)
                    m_dcFieldsKeyedByFieldName.Remove(key);
            return true;
        }

        /// <summary>
        ///     Wraps Fields.Contains and Field.GetText.
        /// </summary>
        public string GetFieldText(string a_strFieldName)
        {
            Commands.BaseFieldCommand field;
            return a_strFieldName != null && m_dcFieldsKeyedByFieldName.TryGetValue(a_strFieldName, out field) ? field.GetFieldDataValueAsString(false) : null;
        }

        /// <summary>
        ///     Wraps Fields.Add.
        /// </summary>
        public int Add(Commands.BaseFieldCommand a_FieldNode) { return Add(a_FieldNode.FieldName ?? a_FieldNode.CommandName, a_FieldNode); }

        /// <summary>
        ///     Wraps Fields.Add.
        /// </summary>
        public int Add(string a_strKeyName, Commands.BaseFieldCommand a_FieldNode)
        {
            // Returns the field's index; a field already held is not added twice, and the first
            // field to take a name keeps it.
            if (!m_lsFields.Contains(a_FieldNode))
                m_lsFields.Add(a_FieldNode);
            if (!string.IsNullOrEmpty(a_strKeyName) && !m_dcFieldsKeyedByFieldName.ContainsKey(a_strKeyName))
                m_dcFieldsKeyedByFieldName.Add(a_strKeyName, a_FieldNode);
            return m_lsFields.IndexOf(a_FieldNode);
        }

        private List<Commands.BaseFieldCommand> Fields
        {
            get { return m_lsFields; }
        }

        private ThreadSafeDictionary<string, Commands.BaseFieldCommand> FieldsKeyedByFieldName
        {
            get { return m_dcFieldsKeyedByFieldName; }
        }

        private SortedList<double, SortedList<double, List<Commands.BaseFieldCommand>>>
            ScreenDisplayFieldsKeyedByYThenX
        {
            get { return m_slScreenDisplayFieldsKeyedByYThenX; }
            set { m_slScreenDisplayFieldsKeyedByYThenX = value; }
        }

        private List<Commands.BaseFieldCommand> FieldByOrderOnPage
        {
            get { return m_FieldByOrderOnPage; }
            set { m_FieldByOrderOnPage = value; }
        }

        /// <summary>
        ///     Gets all fields within the provided coordinates
        /// </summary>
        /// <param name="a_PageCoordinate"></param>
        public List<Commands.BaseFieldCommand> GetFields(PageRectangle a_PageCoordinate)
        {
            // Fields lying wholly inside the rectangle.
            return m_lsFields.Where(f => f.CommandPageX1 >= a_PageCoordinate.Left && f.CommandPageX2 <= a_PageCoordinate.Right
                && f.CommandPageY1 >= a_PageCoordinate.Top && f.CommandPageY2 <= a_PageCoordinate.Bottom).ToList();
        }
        /// <summary>
        /// Integer overload beside the string indexer: a string argument picks the lookup by name,
        /// an int picks the position.
        /// </summary>
        public Commands.BaseFieldCommand this[int a_iIndex] { get { return m_lsFields[a_iIndex]; } }

        /// <summary>
        /// 	Wraps Contains and Get.Updated.
        /// </summary>
        /// <param name="a_strFieldName"> 
        /// 	Name of Field
        /// </param>
        /// <param name="a_strText"> 
        /// 	New Text Of Field.
        /// </param>
        /// <returns> 
        ///   True iff Field Exists within Collection
        /// </returns>
        public bool SetFieldText(string a_strFieldName,
                                 string a_strText) { return SetFieldText(a_strFieldName, a_strText, false, false); }

        /// <summary>
        /// 	Wraps Contains and Get.Updated.
        /// </summary>
        /// <param name="a_strFieldName"> 
        /// 	Name of Field
        /// </param>
        /// <param name="a_strText"> 
        /// 	New Text Of Field.
        /// </param>
        /// <param name="bDoNotModifyIfLocked">
        ///     If true the do not modify the field if it is locked
        /// </param>
        /// <returns> 
        ///   True iff Field Exists within Collection
        /// </returns>
        public bool SetFieldText(string a_strFieldName,
                                 string a_strText,
                                 bool bDoNotModifyIfLocked) { return SetFieldText(a_strFieldName, a_strText, bDoNotModifyIfLocked, false); }


        /// <summary>
        /// 	Wraps Contains and Get.Updated.
        /// </summary>
        /// <param name="a_strFieldName"> 
        /// 	Name of Field
        /// </param>
        /// <param name="a_strText"> 
        /// 	New Text Of Field.
        /// </param>
        /// <param name="bDoNotModifyIfLocked">
        ///     If true the do not modify the field if it is locked
        /// </param>
        /// <param name="bOnlyModifyIfBlank">
        ///     If true then only modify the field if the passed in value is blank
        /// </param>
        /// <returns> 
        ///   True iff Field Exists within Collection
        /// </returns>
        public bool SetFieldText(string a_strFieldName,
                                 string a_strText,
                                 bool bDoNotModifyIfLocked,
                                 bool bOnlyModifyIfBlank)
        {
            Commands.BaseFieldCommand field;
            if (a_strFieldName == null || !m_dcFieldsKeyedByFieldName.TryGetValue(a_strFieldName, out field))
                return false;
            if ((bDoNotModifyIfLocked && field.Locked) || (bOnlyModifyIfBlank && field.GetFieldDataValueAsString(false).Length > 0))
                return false;
            return field.SetFieldDataValueFromString(null, a_strText);
        }

        /// <summary>
        /// This will walk the chain of pointers 
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator() { return m_lsFields.ToList().GetEnumerator(); }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose() { Dispose(true); }

        /// <summary>
        /// 	Helper method to allow objects to cleanup
        /// </summary>
        /// <param name="a_bDisposing"> 
        /// 	True iff disposing has been called on instance.
        /// </param>
        public void Dispose(bool a_bDisposing)
        {
            if (!m_bDisposed && a_bDisposing)
                Clear();
            m_bDisposed = true;
        }

        #region ICollection<BaseFieldCommand> Members

        /// <summary>
        /// Must be explicit: the public Add(BaseFieldCommand) differs only in its int return. Calls
        /// through an ICollection&lt;BaseFieldCommand&gt; reference land here.
        /// </summary>
        void ICollection<Commands.BaseFieldCommand>.Add(Commands.BaseFieldCommand item) { Add(item); }
        /// <summary>
        /// One public Clear answers for both ICollection&lt;BaseFieldCommand&gt; and
        /// ICollection&lt;KeyValuePair&lt;string, BaseFieldCommand&gt;&gt;.
        /// </summary>
        public void Clear()
        {
            m_lsFields.Clear();
            m_dcFieldsKeyedByFieldName.Clear();
        }
        public bool Contains(Commands.BaseFieldCommand item) { return m_lsFields.Contains(item); }
        public void CopyTo(Commands.BaseFieldCommand[] array, int arrayIndex) { m_lsFields.CopyTo(array, arrayIndex); }
        /// <summary>
        /// Always false, and it answers for both collection interfaces, so callers may add and
        /// remove through either.
        /// </summary>
        public bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Calls through ICollection&lt;BaseFieldCommand&gt; land here, not on the public Remove
        /// with the same signature; keep the two in step.
        /// </summary>
        bool ICollection<Commands.BaseFieldCommand>.Remove(Commands.BaseFieldCommand item) { return Remove(item); }

        /// <summary>
        /// The class also enumerates key/value pairs, so both generic enumerators are explicit.
        /// foreach on the class binds to the public non-generic GetEnumerator and yields object.
        /// </summary>
        IEnumerator<Commands.BaseFieldCommand> IEnumerable<Commands.BaseFieldCommand>.GetEnumerator() { return m_lsFields.ToList().GetEnumerator(); }

        #endregion

        /// <summary>
        /// One public Count answers for both collection interfaces, fields and key/value pairs
        /// alike.
        /// </summary>
        public int Count { get { return m_lsFields.Count; } }

        #region IDictionary<string,BaseFieldCommand> Members

        /// <summary>
        /// Must be explicit: the public Add(string, BaseFieldCommand) differs only in its int
        /// return. IDictionary callers land here.
        /// </summary>
        void IDictionary<string, Commands.BaseFieldCommand>.Add(string key, Commands.BaseFieldCommand value) { Add(key, value); }
        public bool ContainsKey(string key) { return Contains(key); }
        public ICollection<string> Keys { get { return m_dcFieldsKeyedByFieldName.Keys.ToList(); } }
        /// <summary>
        /// Explicit beside the public Remove(string) of the same signature; calls through an
        /// IDictionary reference come here instead.
        /// </summary>
        bool IDictionary<string, Commands.BaseFieldCommand>.Remove(string key) { return Remove(key); }
        /// <summary>
        /// An out argument must be assigned on every path, so value is null whenever false is
        /// returned.
        /// </summary>
        public bool TryGetValue(string key, out Commands.BaseFieldCommand value)
        {
            value = null;
            return key != null && m_dcFieldsKeyedByFieldName.TryGetValue(key, out value);
        }
        public ICollection<Commands.BaseFieldCommand> Values { get { return m_lsFields.ToList(); } }

        public Commands.BaseFieldCommand this[string key]
        {
            get
            {
                Commands.BaseFieldCommand field;
                return TryGetValue(key, out field) ? field : null;
            }
            set
            {
                Remove(key);
                Add(key, value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,BaseFieldCommand>> Members

        /// <summary>
        /// Pair overloads come from ICollection&lt;KeyValuePair&lt;string,
        /// BaseFieldCommand&gt;&gt;, which IDictionary requires.
        /// </summary>
        public void Add(KeyValuePair<string, Commands.BaseFieldCommand> item) { Add(item.Key, item.Value); }
        public bool Contains(KeyValuePair<string, Commands.BaseFieldCommand> item) { return this[item.Key] == item.Value && item.Value != null; }
        public void CopyTo(KeyValuePair<string, Commands.BaseFieldCommand>[] array, int arrayIndex) { m_dcFieldsKeyedByFieldName.ToList().CopyTo(array, arrayIndex); }
        public bool Remove(KeyValuePair<string, Commands.BaseFieldCommand> item) { return Contains(item) && Remove(item.Key); }

        #endregion

        #region IEnumerable<KeyValuePair<string,BaseFieldCommand>> Members

        /// <summary>
        /// Reached only through an IEnumerable&lt;KeyValuePair&gt; or IDictionary reference, never
        /// by foreach on the class itself.
        /// </summary>
        IEnumerator<KeyValuePair<string, Commands.BaseFieldCommand>> IEnumerable<KeyValuePair<string, Commands.BaseFieldCommand>>.GetEnumerator() { return m_dcFieldsKeyedByFieldName.ToList().GetEnumerator(); }

        #endregion
    }
}
