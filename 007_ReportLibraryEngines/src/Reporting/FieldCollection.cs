using System;
using System.Collections;
using System.Collections.Generic;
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
        public FieldCollection() { }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public bool Contains(string a_strFieldName) { return false; }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public ArrayList GetFieldsAsArrayList() { return null; }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public List<Commands.BaseFieldCommand> GetFieldsAsList() { return null; }

        /// <summary>
        ///     Returns a list of fields on the page, in the order that they
        ///     should be printed.
        /// </summary>
        public List<Commands.BaseFieldCommand> GetFieldsByOrderOnPage() { return null; }

        /// <summary>
        ///     Wraps Fields.Contains.
        /// </summary>
        public bool Remove(string a_strFieldName) { return false; }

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
        public Commands.BaseFieldCommand GetFirstScreenDisplayField() { return null; }

        /// <summary>
        ///     Returns the onscreen object that is the last in
        ///     tab order.  
        /// </summary>
        /// <returns>
        ///     The last onscreen field, or <code>null</code> if there is no onscreen objects.
        /// </returns>
        public Commands.BaseFieldCommand GetLastScreenDisplayField() { return null; }

        /// <summary>
        ///     Wraps Fields.Remove
        /// </summary>
        public bool Remove(Commands.BaseFieldCommand a_Field) { return false; }

        /// <summary>
        ///     Wraps Fields.Contains and Field.GetText.
        /// </summary>
        public string GetFieldText(string a_strFieldName) { return null; }

        /// <summary>
        ///     Wraps Fields.Add.
        /// </summary>
        public int Add(Commands.BaseFieldCommand a_FieldNode) { return 0; }

        /// <summary>
        ///     Wraps Fields.Add.
        /// </summary>
        public int Add(string a_strKeyName, Commands.BaseFieldCommand a_FieldNode) { return 0; }

        private List<Commands.BaseFieldCommand> Fields
        {
            get { return null; }
        }

        private ThreadSafeDictionary<string, Commands.BaseFieldCommand> FieldsKeyedByFieldName
        {
            get { return null; }
        }

        private SortedList<double, SortedList<double, List<Commands.BaseFieldCommand>>>
            ScreenDisplayFieldsKeyedByYThenX
        {
            get { return null; }
            set { }
        }

        private List<Commands.BaseFieldCommand> FieldByOrderOnPage
        {
            get { return null; }
            set { }
        }

        /// <summary>
        ///     Gets all fields within the provided coordinates
        /// </summary>
        /// <param name="a_PageCoordinate"></param>
        public List<Commands.BaseFieldCommand> GetFields(PageRectangle a_PageCoordinate) { return null; }
        /// <summary>
        /// Integer overload beside the string indexer: a string argument picks the lookup by name,
        /// an int picks the position.
        /// </summary>
        public Commands.BaseFieldCommand this[int a_iIndex] { get { return null; } }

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
                                 string a_strText) { return false; }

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
                                 bool bDoNotModifyIfLocked) { return false; }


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
                                 bool bOnlyModifyIfBlank) { return false; }

        /// <summary>
        /// This will walk the chain of pointers 
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator() { return null; }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// 	Helper method to allow objects to cleanup
        /// </summary>
        /// <param name="a_bDisposing"> 
        /// 	True iff disposing has been called on instance.
        /// </param>
        public void Dispose(bool a_bDisposing) { }

        #region ICollection<BaseFieldCommand> Members

        /// <summary>
        /// Must be explicit: the public Add(BaseFieldCommand) differs only in its int return. Calls
        /// through an ICollection&lt;BaseFieldCommand&gt; reference land here.
        /// </summary>
        void ICollection<Commands.BaseFieldCommand>.Add(Commands.BaseFieldCommand item) { }
        /// <summary>
        /// One public Clear answers for both ICollection&lt;BaseFieldCommand&gt; and
        /// ICollection&lt;KeyValuePair&lt;string, BaseFieldCommand&gt;&gt;.
        /// </summary>
        public void Clear() { }
        public bool Contains(Commands.BaseFieldCommand item) { return false; }
        public void CopyTo(Commands.BaseFieldCommand[] array, int arrayIndex) { }
        /// <summary>
        /// Always false, and it answers for both collection interfaces, so callers may add and
        /// remove through either.
        /// </summary>
        public bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Calls through ICollection&lt;BaseFieldCommand&gt; land here, not on the public Remove
        /// with the same signature; keep the two in step.
        /// </summary>
        bool ICollection<Commands.BaseFieldCommand>.Remove(Commands.BaseFieldCommand item) { return false; }

        /// <summary>
        /// The class also enumerates key/value pairs, so both generic enumerators are explicit.
        /// foreach on the class binds to the public non-generic GetEnumerator and yields object.
        /// </summary>
        IEnumerator<Commands.BaseFieldCommand> IEnumerable<Commands.BaseFieldCommand>.GetEnumerator() { return null; }

        #endregion

        /// <summary>
        /// One public Count answers for both collection interfaces, fields and key/value pairs
        /// alike.
        /// </summary>
        public int Count { get { return 0; } }

        #region IDictionary<string,BaseFieldCommand> Members

        /// <summary>
        /// Must be explicit: the public Add(string, BaseFieldCommand) differs only in its int
        /// return. IDictionary callers land here.
        /// </summary>
        void IDictionary<string, Commands.BaseFieldCommand>.Add(string key, Commands.BaseFieldCommand value) { }
        public bool ContainsKey(string key) { return false; }
        public ICollection<string> Keys { get { return null; } }
        /// <summary>
        /// Explicit beside the public Remove(string) of the same signature; calls through an
        /// IDictionary reference come here instead.
        /// </summary>
        bool IDictionary<string, Commands.BaseFieldCommand>.Remove(string key) { return false; }
        /// <summary>
        /// An out argument must be assigned on every path, so value is null whenever false is
        /// returned.
        /// </summary>
        public bool TryGetValue(string key, out Commands.BaseFieldCommand value) { value = null; return false; }
        public ICollection<Commands.BaseFieldCommand> Values { get { return null; } }

        public Commands.BaseFieldCommand this[string key] { get { return null; } set { } }

        #endregion

        #region ICollection<KeyValuePair<string,BaseFieldCommand>> Members

        /// <summary>
        /// Pair overloads come from ICollection&lt;KeyValuePair&lt;string,
        /// BaseFieldCommand&gt;&gt;, which IDictionary requires.
        /// </summary>
        public void Add(KeyValuePair<string, Commands.BaseFieldCommand> item) { }
        public bool Contains(KeyValuePair<string, Commands.BaseFieldCommand> item) { return false; }
        public void CopyTo(KeyValuePair<string, Commands.BaseFieldCommand>[] array, int arrayIndex) { }
        public bool Remove(KeyValuePair<string, Commands.BaseFieldCommand> item) { return false; }

        #endregion

        #region IEnumerable<KeyValuePair<string,BaseFieldCommand>> Members

        /// <summary>
        /// Reached only through an IEnumerable&lt;KeyValuePair&gt; or IDictionary reference, never
        /// by foreach on the class itself.
        /// </summary>
        IEnumerator<KeyValuePair<string, Commands.BaseFieldCommand>> IEnumerable<KeyValuePair<string, Commands.BaseFieldCommand>>.GetEnumerator() { return null; }

        #endregion
    }
}
