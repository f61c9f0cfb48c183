/*
 * Holds a report's notes data: a default to-do flag, raw note bytes and a list of checklist items,
 * plus the XML document passed in at construction. Nothing here reads from or writes to that XML
 * document; the values live only in the properties.
 */
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    public class NotesInfo
    {
        #region Nested type: ToDoListItem

        /// <summary>
        /// One checklist entry: its text and whether it is marked done.
        /// </summary>
        public class ToDoListItem
        {
            #region Member Variables

            private bool m_Done;
            private string m_Text;

            #endregion

            #region Accessors

            public bool Done
            {
                get { return m_Done; }
                set { m_Done = value; }
            }

            public string Text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            #endregion

            #region Constructors

            #endregion
        }

        #endregion

        #region Member Variables

        private bool m_DefaultToDoList;
        /// <summary>
        /// Notes content kept as raw bytes; nothing here interprets its format.
        /// </summary>
        private byte[] m_MyNotes;

        // Member access
        private System.Xml.XmlDocument m_RepInfoXmlDocument;
        /// <summary>
        /// Null until a caller assigns a list; the constructor does not create one.
        /// </summary>
        private List<ToDoListItem> m_ToDoListItems;

        #endregion

        #region Accessors

        public bool DefaultToDoList
        {
            get { return m_DefaultToDoList; }
            set { m_DefaultToDoList = value; }
        }

        public byte[] MyNotes
        {
            get { return m_MyNotes; }
            set { m_MyNotes = value; }
        }

        public List<ToDoListItem> ToDoListItems
        {
            get { return m_ToDoListItems; }
            set { m_ToDoListItems = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the document reference; every other member keeps its default value (false or
        /// null).
        /// </summary>
        public NotesInfo(System.Xml.XmlDocument repInfoXmlDocument)
        {
            m_RepInfoXmlDocument = repInfoXmlDocument;
        }

        #endregion

        #region Overridden Methods

        public void Save()
        {
        }

        #endregion
    }
}
