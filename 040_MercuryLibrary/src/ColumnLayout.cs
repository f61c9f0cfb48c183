using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Library;

namespace Mercury.Library
{
    /// <summary>
    /// Ties a DataGridView, and optionally a CheckedListBox, to column settings found under XPaths
    /// chosen by the view type. Load must run first, because it creates AvailableItems,
    /// DisplayedItems, AllItems and SearchFields; Save, UpdateGrid and the search-list methods read
    /// them.
    /// </summary>
    public class ColumnLayout
    {
        #region Private Members
        /// <summary>
        /// Only ORDERSVIEW and INBOXVIEW are given settings paths in the constructor. NONE makes
        /// Load return at once, leaving every list null.
        /// </summary>
        public enum ColumnViewType
        {
            NONE = 0,
            ORDERSVIEW = 1,
            INBOXVIEW = 2,
            PLUGINFINDORDER = 3,
            AURORASOURCEREPORTS = 4,
            ATHENASOURCEREPORTS = 5
        }

        private ColumnViewType m_eColumnViewType;
        private DataGridView m_oDataGridView;
        private SettingsManager m_oSettingsManager;
        private CheckedListBox m_oSearchListBox;
        private string m_strXPathDefault;
        private string m_strXPathUserColumns;
        private string m_strXPathUserSearch;
        private string m_strSortByColumn;
        private string m_strSortOrder;
        private bool m_bSaveUserSettings;
        /// <summary>
        /// Guards against re-entry. Binding, sorting and width changes raise grid events that call
        /// Restore or Save; these flags tell the handlers to stay out while the class itself is
        /// changing the grid.
        /// </summary>
        private bool m_bInitializing;
        private bool m_bDisposing;
        private bool m_bUpdatingGrid;
        private bool m_bSortingGrid;
        private bool m_bUpdatingSearchList;
        private bool m_bSaveSearchList;
        /// <summary>
        /// Set only while Restore is inside its own Save call.
        /// </summary>
        private bool m_bRestoring;

        #endregion

        #region NestedClasses
        /// <summary>
        /// Wraps one settings &lt;column&gt; element. ToString returns its header attribute, or ""
        /// when the node or the attribute is missing. Columns are matched by this text in
        /// GridRequiresUpdate.
        /// </summary>
        public class ColumnXmlNode
        {
            private XmlNode m_xNode;
            private string m_strHeader;
            
            public ColumnXmlNode(XmlNode xNode)
            {
                m_xNode = xNode;
            }

            public XmlNode Node
            {
                get { return m_xNode; }
                set { m_xNode = value; }
            }

            public override string ToString()
            {
                string l_strHeader = "";
                if (m_xNode != null)
                {
                    if (m_xNode.Attributes["header"] != null)
                        l_strHeader = m_xNode.Attributes["header"].Value;
                }
                return l_strHeader;
            }
        }

        /// <summary>
        /// One entry in the search CheckedListBox. Field holds the datapropertyname that is stored
        /// in search_fields. Index is the position returned by Items.Add.
        /// </summary>
        public class ColumnSearchListItem : IComparable
        {
            private ColumnXmlNode m_oColumn;
            private int m_nIndex;
            private string m_strText;
            private string m_strField;
            private bool m_bEnabled;
            private bool m_bDefault;

            public ColumnSearchListItem() : base() {}

	        public ColumnXmlNode ColumnXmlNode
	        {
		 get { return m_oColumn;}
            set { m_oColumn = value; }
	        }

            public int Index
            {
                get { return m_nIndex; }
                set { m_nIndex = value; }
            }

	        public string Text
	        {
		 get { return m_strText;}
	 set { m_strText = value;}
	        }

	        public string Field
	        {
		 get { return m_strField;}
	  set { m_strField = value;}
	        }

            public bool Enabled
            {
                get { return m_bEnabled; }
                set { m_bEnabled = value; }
            }

	        public bool Default
	        {
		 get { return m_bDefault;}
	  set { m_bDefault = value;}
	        }

            /// <summary>
            /// Used by Search List, uses the text attribute of the column header
            /// to display in the checked listbox collection
            /// </summary>
            /// <returns>
            /// Text of ColumnNode
            /// </returns>
            public override string ToString()
            {
                return m_strText;
            }

            /// <summary>
            /// Compares the Text fields of the search list items in the CompareTo
            /// method of the ColumnSearchListItem class
            /// </summary>
            /// <param name="obj">
            /// An object that contains the search list items
            /// </param>
            /// <returns>
            /// A list of search list items sorted
            /// by column text.
            /// </returns>
            public int CompareTo(object obj)
            {
                int i = 0;
                ColumnSearchListItem y = (ColumnSearchListItem)obj;
                i = m_strText.CompareTo(y.m_strText);
                if (i != 0)
                {
                    return i;
                }
                return i;
            }
        }

        /// <summary>
        /// Pairs a column with its index, so that it can be removed and inserted back at the same
        /// position.
        /// </summary>
        public class CustomColumn
        {
            private DataGridViewColumn m_oColumn;
            private int m_nIndex;

            public CustomColumn(DataGridViewColumn column, int index)
            {
                m_oColumn = column;
                m_nIndex = index;
            }

            public DataGridViewColumn Column
	        {
		        get { return m_oColumn;}
		        set { m_oColumn = value;}
	        }

            public int Index
            {
                get { return m_nIndex; }
                set { m_nIndex = value; }
            }
        }

        #endregion

        #region Contructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eColumnViewType">
        /// The type of view of data grid view ie the InboxView
        /// </param>
        /// <param name="dgView">
        /// A null data grid view control
        /// </param>
        public ColumnLayout(ColumnViewType eColumnViewType, DataGridView dgView)
        {
            m_eColumnViewType = eColumnViewType;
            m_oDataGridView = dgView;
            m_oSettingsManager = SettingsManager.GetSettingsManager(ProductInfo.Applications.MercuryDesktop);
            m_bSaveUserSettings = false;

            ////Switch on the ColumnViewType. Note any new columnviewtypes MUST get added
            ////to here.

            switch (m_eColumnViewType)
            {
                case ColumnViewType.ORDERSVIEW:
                    m_strXPathDefault = "mailcenter_view/ordersview_default/employee_column_default";
                    m_strXPathUserColumns = "user_preferences/ordersview_columns_preferences/user_column_preferences";
                    m_strXPathUserSearch = "user_preferences/ordersview_search_preferences/user_search_preferences";
                    break;

                case ColumnViewType.INBOXVIEW:
                    m_strXPathDefault = "mailcenter_view/inboxview_default/employee_column_default";
                    m_strXPathUserColumns = "user_preferences/inboxview_columns_preferences/user_column_preferences";
                    m_strXPathUserSearch = "user_preferences/inboxview_search_preferences/user_search_preferences";
                    break;
            }

            // A null grid is allowed. In that case no handlers are attached, so binding never
            // triggers Restore.
            if (m_oDataGridView != null)
            {
                m_oDataGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(m_oDataGridView_DataBindingComplete);
                m_oDataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(m_oDataGridView_CellMouseClick);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eColumnViewType">
        /// The type of view of data grid view ie the InboxView
        /// </param>
        /// <param name="dgView">
        /// A null data grid view control
        /// </param>
        /// <param name="bSaveUserSettings">
        /// If true, we want to save any changes to user settings
        /// </param>
        public ColumnLayout(ColumnViewType eColumnViewType, DataGridView dgView, bool bSaveUserSettings) : 
            this(eColumnViewType, dgView)
        {
            m_bSaveUserSettings = bSaveUserSettings;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eColumnViewType">
        /// The type of view of data grid view ie the InboxView
        /// </param>
        /// <param name="dgView">
        /// A null data grid view control
        /// </param>
        /// <param name="bSaveUserSettings">
        /// If true, we want to save any changes to user settings
        /// </param>
        /// <param name="searchListBox">
        /// A null search list box control
        /// </param>
        /// <param name="bSaveSearchList">
        /// If true, we want to save any changes to user settings for the search
        /// list box control
        /// </param>
        public ColumnLayout(ColumnViewType eColumnViewType, DataGridView dgView, bool bSaveUserSettings, CheckedListBox searchListBox, bool bSaveSearchList) : 
            this(eColumnViewType, dgView, bSaveUserSettings)
            {
                m_bSaveSearchList = bSaveSearchList;
                m_oSearchListBox = searchListBox;
            }

        #endregion

        /// <summary>
        /// Captures all of the columns on a data grid view and stores them a list of columns
        /// that contains information about column width, column header text etc.
        /// </summary>
        public List<ColumnXmlNode> AvailableItems { get; set; }
        

        /// <summary>
        /// Outputs the displayed grid columns in terms of the position in the
        /// ColumnXmlNode collection (i.e the user_column_preferences or
        /// employee_column_defaults).
        /// </summary>
        public List<ColumnXmlNode> DisplayedItems { get; set; }

        /// <summary>
        /// All of the columns in a columnxmlnode collection for a given view.
        /// </summary>
        public List<ColumnXmlNode> AllItems { get; set; }

        /// <summary>
        /// Gets all of the search fields on a swipe card or maps to card.
        /// </summary>
        public List<string> SearchFields { get; set; }
        
        /// <summary>
        /// This will add a column to the data grid view.
        /// </summary>
        /// <param name="oColNode">
        /// The column node collection
        /// </param>
        private void AddGridColumn(ColumnXmlNode oColNode)
        {
            // Null nodes are ignored. The column is added to the grid first and then configured.
            // Only a visible value of "1" shows the column; any other value hides it. An
            // autosizemode that is not listed leaves the column's default. A width must parse as
            // an integer, or Convert.ToInt32 throws.
            if (oColNode == null)
                return;

            DataGridViewTextBoxColumn l_tbCol;
            XmlNode l_xNode = oColNode.Node;

            l_tbCol = new DataGridViewTextBoxColumn();
            m_oDataGridView.Columns.Add(l_tbCol);

            if (l_xNode.Attributes["datapropertyname"] != null)
                l_tbCol.DataPropertyName = l_xNode.Attributes["datapropertyname"].Value;
            if (l_xNode.Attributes["header"] != null)
                l_tbCol.HeaderText = l_xNode.Attributes["header"].Value;
            if (l_xNode.Attributes["visible"] != null)
                if (l_xNode.Attributes["visible"].Value == "1")
                    l_tbCol.Visible = true;
                else
                    l_tbCol.Visible = false;
            if (l_xNode.Attributes["autosizemode"] != null)
                switch (l_xNode.Attributes["autosizemode"].Value)
                {
                    case "AllCellsExceptHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        break;
                    case "AllCells":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        break;
                    case "ColumnHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                        // The "ColumnHeader" and "Fill" modes read the header attribute directly,
                        // so nodes with these modes must carry one.
                        l_tbCol.HeaderText = l_xNode.Attributes["header"].Value;
                        break;
                    case "Fill":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        // For example, a header of "Status" gives the tooltip
                        // "ContextMenu.=Status".
                        l_tbCol.ToolTipText = "ContextMenu.=" + l_xNode.Attributes["header"].Value;
                        break;
                    case "DisplayedCells":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;
                    case "DisplayedCellsExceptHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                        break;
                    case "None":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                }
            else
                l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;

            if (l_xNode.Attributes["width"] != null)
                l_tbCol.Width = Convert.ToInt32(l_xNode.Attributes["width"].Value);
            if (l_xNode.Attributes["name"] != null)
                l_tbCol.Name = l_xNode.Attributes["name"].Value;
            if (l_xNode.Attributes["valuetype"] != null)
                l_tbCol.ValueType = System.Type.GetType("System." + l_xNode.Attributes["valuetype"].Value);
        }

        /// <summary>
        /// This will add a column to the data grid view.
        /// </summary>
        /// <param name="oColNode">
        /// The column node collection
        /// </param>
        /// <param name="nInsertAtIndex">
        /// The index location to insert the column node
        /// </param>
        private void AddGridColumn(ColumnXmlNode oColNode, int nInsertAtIndex)
        {
            // Same as the overload above, but inserts the column at nInsertAtIndex. The index must
            // be between 0 and Columns.Count, or Insert throws.
            if (oColNode == null)
                return;

            DataGridViewTextBoxColumn l_tbCol;
            XmlNode l_xNode = oColNode.Node;

            l_tbCol = new DataGridViewTextBoxColumn();
            m_oDataGridView.Columns.Insert(nInsertAtIndex, l_tbCol);

            if (l_xNode.Attributes["datapropertyname"] != null)
                l_tbCol.DataPropertyName = l_xNode.Attributes["datapropertyname"].Value;
            if (l_xNode.Attributes["header"] != null)
                l_tbCol.HeaderText = l_xNode.Attributes["header"].Value;
            if (l_xNode.Attributes["visible"] != null)
                if (l_xNode.Attributes["visible"].Value == "1")
                    l_tbCol.Visible = true;
                else
                    l_tbCol.Visible = false;
            if (l_xNode.Attributes["autosizemode"] != null)
                switch (l_xNode.Attributes["autosizemode"].Value)
                {
                    case "AllCellsExceptHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                        break;
                    case "AllCells":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        break;
                    case "ColumnHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                        l_tbCol.HeaderText = l_xNode.Attributes["header"].Value;
                        break;
                    case "Fill":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        l_tbCol.ToolTipText = "ContextMenu.=" + l_xNode.Attributes["header"].Value;
                        break;
                    case "DisplayedCells":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                        break;
                    case "DisplayedCellsExceptHeader":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                        break;
                    case "None":
                        l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                }
            else
                l_tbCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;

            if (l_xNode.Attributes["width"] != null)
                l_tbCol.Width = Convert.ToInt32(l_xNode.Attributes["width"].Value);
            if (l_xNode.Attributes["name"] != null)
                l_tbCol.Name = l_xNode.Attributes["name"].Value;
            if (l_xNode.Attributes["valuetype"] != null)
                l_tbCol.ValueType = System.Type.GetType("System." + l_xNode.Attributes["valuetype"].Value);
        }

        /// <summary>
        /// Returns whether or not the data grid view provided to us in the constructor of the ColumnLayout
        /// class needs updating after a save.
        /// </summary>
        /// <returns>
        /// True if the grid requires updating, false if it does not.
        /// </returns>
        private bool GridRequiresUpdate()
        {
            bool l_bGridRequiresUpdate = false;
            
            foreach (ColumnXmlNode l_odisplayeditem in DisplayedItems)
            {
                foreach (ColumnXmlNode l_oavailableitem in AvailableItems)
                {
                    if (l_odisplayeditem.ToString() == l_oavailableitem.ToString())
                    {
                        if (l_odisplayeditem.Node.Attributes["width"].Value != l_oavailableitem.Node.Attributes["width"].Value)
                        {
                            l_bGridRequiresUpdate = true;
                            break;
                        }
                    }
                }
            }

            if (DisplayedItems.Count == AvailableItems.Count)
            {
            }
            else
            {
                //someone has added or removed a column
                l_bGridRequiresUpdate = true;
            }

            return l_bGridRequiresUpdate;  

        }

        /// <summary>
        /// Event handler m_oDataGridView_DataBindingComplete
        /// </summary>
        /// <param name="sender">
        /// An instance of the DataGridView class
        /// </param>
        /// <param name="e">
        /// A DataGridViewBindingCompleteEventArgs contained the event data.
        /// </param>
        void m_oDataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Restore runs after every binding unless UpdateGrid, a sort or initialization is in
            // progress. Restore re-binds the grid through UpdateGrid, so this guard is what keeps
            // the two from looping.
            if (m_bUpdatingGrid == false && m_bSortingGrid == false && m_bInitializing == false)
            Restore();
        }

        /// <summary>
        /// Event handler m_oDataGridView_CellMouseClick
        /// </summary>
        /// <param name="sender">
        /// An instance of the DataGridView class
        /// </param>
        /// <param name="e">
        /// A DataGridViewCellMouseEventArgs contained the event data.
        /// </param>
        void m_oDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Event handler m_oDataGridView_Sorted
        /// </summary>
        /// <param name="sender">
        /// An instance of the DataGridView class
        /// </param>
        /// <param name="e">
        /// A EventArgs contained the event data.
        /// </param>
        void m_oDataGridView_Sorted(object sender, EventArgs e)
        {
            // Saves the sort choice without rebuilding the grid. It is skipped during UpdateGrid,
            // whose own Sort call raises Sorted.
            if (m_bInitializing == false && m_bUpdatingGrid == false)
                Save(false);
        }

        /// <summary>
        /// Event handler m_oDataGridView_ColumnWidthChanged
        /// </summary>
        /// <param name="sender">
        /// An instance of the DataGridView class
        /// </param>
        /// <param name="e">
        /// A EventArgs contained the event data.
        /// </param>
        void m_oDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_bInitializing == false && m_bUpdatingGrid == false)
                Save(false);
        }

        /// <summary>
        /// Add a column to the underlying collection and refresh the grid.
        /// </summary>
        /// <param name="nInsertAtIndex">
        /// The location to insert the column
        /// </param>
        /// <param name="strHeaderText">
        /// The header text of the DataGridViewColumn
        /// </param>
        /// <param name="strDataPropertyName">
        /// The data property name (bound column) of the DataGridViewColumn
        /// </param>
        /// <param name="strName">
        /// The name of the column
        /// </param>
        /// <param name="strValueType">
        /// The data type of the DataGridViewColumn
        /// </param>
        /// <param name="nColumnWidth">
        /// The width of the DataGridViewColumn
        /// </param>
        public void AddGridColumn(int nInsertAtIndex, string strHeaderText, string strDataPropertyName, string strName, string strValueType, int nColumnWidth)
        {
            // The node is looked up by matching datapropertyname against strDataPropertyName. The six
            // attributes must already exist on that node: this code sets their values and creates
            // none. The column is inserted into the grid and added to both lists, so it stays
            // shown whether or not the UpdateGrid call below rebuilds the columns.
            ColumnXmlNode l_oColNode = new ColumnXmlNode(m_oSettingsManager.LoadSetting(m_oSettingsManager[m_strXPathUserColumns + "/columns"], "//column[@datapropertyname = '" + strDataPropertyName+ "']"));

            l_oColNode.Node.Attributes["datapropertyname"].Value = strDataPropertyName;
            l_oColNode.Node.Attributes["header"].Value = strHeaderText;
            l_oColNode.Node.Attributes["visible"].Value = "1";
            l_oColNode.Node.Attributes["name"].Value = strName;
            l_oColNode.Node.Attributes["valuetype"].Value = strValueType;
            l_oColNode.Node.Attributes["width"].Value = nColumnWidth.ToString();

            AvailableItems.Add(l_oColNode);
            DisplayedItems.Add(l_oColNode);
            AddGridColumn(l_oColNode, nInsertAtIndex);

            UpdateGrid();
            
        }

        /// <summary>
        /// Displays the column layout form as a dialog.
        /// </summary>
        /// <param name="winOwner">
        /// The owner object
        /// </param>
        public void EditColumnLayout(IWin32Window winOwner)
        {
            // OK applies the chooser's changes through UpdateGrid. Any other result runs Restore,
            // which saves the current state and rebuilds the grid from it.
            frmColumnChooser l_oFrm = new frmColumnChooser(this);

            if (l_oFrm.ShowDialog(winOwner) == DialogResult.OK)
            {
                UpdateGrid();
            }
            else
            {
                Restore();
            }
        }

        /// <summary>
        /// Updates the data grid view the next time it is bound i.e.
        /// when the DataGridView___BindingComplete is fired. When this occurs
        /// the grid will be sorted as well. Note since when you load a data grid view
        /// it will get sorted up to 3 times. So we have to run a check to keep this
        /// or else we make tons of unecessary calls resulting in performance issues. For
        /// performance reasons I've at least tried to make this bulletproof to the maximum
        /// extent.
        /// </summary>
        public void UpdateGrid()
        {
            // m_bUpdatingGrid is raised before anything changes, because rebuilding the columns
            // and calling Sort raise DataBindingComplete and Sorted. Without it, those handlers
            // would call Restore, which calls Save(true), which calls UpdateGrid again.
            m_bUpdatingGrid = true;

            if (GridRequiresUpdate() == true)
            {
                // Columns are rebuilt in DisplayedItems order, so that list decides the on-screen
                // column order after every update.
                m_oDataGridView.Columns.Clear();
                foreach (ColumnXmlNode l_oColNode in DisplayedItems)
                {
                    AddGridColumn(l_oColNode);

                    //Need to set this to automatic so we do not have any blank space when
                    //we select individual column(s) and display them on the screen.
                    if (l_oColNode.Node.Attributes["autosizemode"] != null)
                    switch (l_oColNode.Node.Attributes["autosizemode"].Value)
                            {
                            
                                case "Fill":
                                    m_oDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                                    break;
                                default:
                                    m_oDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                                    break;
                            }
                }
                m_oDataGridView.AllowUserToOrderColumns = true;
            }

            // Null, "" and "none" sort ascending, as do "asc" and "ascending"; any other value
            // sorts descending. The sort is skipped when m_strSortByColumn names no column after
            // the rebuild, since the grid's columns may just have been replaced.
            if (m_oDataGridView.Columns[m_strSortByColumn] != null)
            {
                if (m_strSortOrder == "none" || m_strSortOrder == "" || m_strSortOrder == null)
                    m_oDataGridView.Sort(m_oDataGridView.Columns[m_strSortByColumn], System.ComponentModel.ListSortDirection.Ascending);
                else if (m_strSortOrder == "asc" || m_strSortOrder == "ascending")
                    m_oDataGridView.Sort(m_oDataGridView.Columns[m_strSortByColumn], System.ComponentModel.ListSortDirection.Ascending);
                else
                    m_oDataGridView.Sort(m_oDataGridView.Columns[m_strSortByColumn], System.ComponentModel.ListSortDirection.Descending);
            }

            m_oDataGridView.ClearSelection();

            m_bUpdatingGrid = false;
        }

        /// <summary>
        /// Renders the search checked list box bound to the class when called.
        /// </summary>
        public void UpdateSearchList()
        {
            // Rebuilds the list from AllItems. A column with visible="1" is marked Default, and
            // the fields in SearchFields are checked. Every node needs header and datapropertyname
            // attributes.
            m_bUpdatingSearchList = true;
            
            if (m_oSearchListBox != null)
            {
                m_oSearchListBox.Items.Clear();
                foreach (ColumnXmlNode l_oColNode in AllItems)
                {
                    ColumnSearchListItem l_oItem = new ColumnSearchListItem();
                    l_oItem.ColumnXmlNode = l_oColNode;
                    l_oItem.Text = l_oColNode.Node.Attributes["header"].Value;
                    l_oItem.Field = l_oColNode.Node.Attributes["datapropertyname"].Value;
                    
                    if (l_oColNode.Node.Attributes["visible"] != null)
                    {
                        if (l_oColNode.Node.Attributes["visible"].Value == "1")
                        {
                            l_oItem.Default = true;
                        }
                        else
                        {
                            l_oItem.Default = false;
                        }
                    }
                    
                    l_oItem.Index = m_oSearchListBox.Items.Add(l_oItem);
                }

                // Turning Sorted on after the adds reorders the items already in the list by
                // ToString, which is the header text.
                m_oSearchListBox.Sorted = true;

                if (m_oSearchListBox.Items.Count > 0)
                {
                    // An empty SearchFields leaves every item unchecked. A field listed twice is
                    // simply checked again.
                    foreach (string l_strField in SearchFields)
                    {
                        for (int i = 0; i < m_oSearchListBox.Items.Count; i++)
                        {
                            ColumnSearchListItem l_item = (ColumnSearchListItem)m_oSearchListBox.Items[i];
                            if (l_item.Field == l_strField)
                            {
                                l_item.Enabled = true;
                                m_oSearchListBox.Items[i] = l_item;
                                m_oSearchListBox.SetItemChecked(i, true);
                            }
                        }
                    }
                }
            }

            m_bUpdatingSearchList = false;
        }

        /// <summary>
        /// Loads any settings into memory.
        /// </summary>
        public void Load()
        {
            //load the view to just the columns the user wants
            if (m_eColumnViewType == ColumnViewType.NONE)
                return;

            if (m_oDataGridView != null)
            {
                AvailableItems = new List<ColumnXmlNode>();
                DataGridViewColumn[] l_cols = new DataGridViewColumn[m_oDataGridView.Columns.Count];
                m_oDataGridView.Columns.CopyTo(l_cols, 0);
                foreach (DataGridViewColumn l_col in l_cols)
                {
                    if (l_col.HeaderText == "GTFINFO")
                    {
                        CustomColumn cc = new CustomColumn(l_col, m_oDataGridView.Columns.IndexOf(l_col));
                        m_oDataGridView.Columns.Remove(l_col);

                        AvailableItems.Add(new ColumnXmlNode(m_oSettingsManager.LoadSetting(m_oSettingsManager[m_strXPathUserColumns + "/columns"],
                                    "//column[@datapropertyname = '" + cc.Column.DataPropertyName + "']")));

                        AvailableItems[cc.Index] = new ColumnXmlNode(m_oSettingsManager.LoadSetting(m_oSettingsManager[m_strXPathUserColumns + "/columns"],
                                    "//column[@datapropertyname = '" + cc.Column.DataPropertyName + "']"));

                        m_oDataGridView.Columns.Insert(cc.Index, cc.Column);
                    }
                    else
                    {
                        // Each grid column is paired with the settings <column> whose
                        // datapropertyname matches, so AvailableItems follows the grid's column
                        // order.
                        AvailableItems.Add(new ColumnXmlNode(m_oSettingsManager.LoadSetting(m_oSettingsManager[m_strXPathUserColumns + "/columns"],
                                    "//column[@datapropertyname = '" + l_col.DataPropertyName + "']")));
                    }
                }

                // Only visible columns are included, in grid order, and "GTFINFO" columns are
                // excluded.
                DisplayedItems = new List<ColumnXmlNode>();
                //fill the grid with the columns available
                foreach (DataGridViewColumn l_col in m_oDataGridView.Columns)
                {
                    if (l_col.HeaderText == "GTFINFO")
                    {
                        //skip it and move on
                        continue;
	                }
                    if (l_col.Visible == false)
                        continue;
                    DisplayedItems.Add(new ColumnXmlNode(m_oSettingsManager.LoadSetting(m_oSettingsManager[m_strXPathUserColumns + "/columns"],
                        "//column[@datapropertyname = '" + l_col.DataPropertyName + "']")));
                }

                //get the columns for the crossview selection.
                AllItems = new List<ColumnXmlNode>();
                XmlNodeList l_children;
                l_children = m_oSettingsManager[m_strXPathUserColumns + "/columns"].ChildNodes;
                foreach(XmlNode l_child in l_children)
                {
                    // Every child of the columns node needs a header attribute, or this line
                    // throws.
                    if (l_child.Attributes["header"].Value == "GTFINFO")
                        continue;
                   AllItems.Add (new ColumnXmlNode(l_child));
                }

                //get the search fields that were selected for the swipecards module.
                SearchFields = new List<string>();
                // Other view types keep an empty SearchFields list. Every stored child needs a
                // "field" attribute.
                if (m_eColumnViewType == ColumnViewType.ORDERSVIEW || m_eColumnViewType == ColumnViewType.INBOXVIEW || m_eColumnViewType == ColumnViewType.PLUGINFINDORDER)
                {
                    //get the search fields that were selected for the swipecards module
                    XmlNode l_oSearchFields = m_oSettingsManager.LoadSetting(m_strXPathUserSearch + "/search_fields");
                    if (l_oSearchFields != null)
                    {
                        XmlNodeList l_oChildren;
                        l_oChildren = l_oSearchFields.ChildNodes;
                        foreach (XmlNode l_oChild in l_oChildren)
                        {
                            SearchFields.Add(l_oChild.Attributes["field"].Value);
                        }
                    }
                }

                //save sort order of a specfic column and the sort order in our member variables
                if (m_strSortByColumn == null)
                {

                    if (new Version(this.m_oSettingsManager.ApplicationVersion).CompareTo(new Version("1.8.8.37")) < 0)
                    {
                            //means we should default to sorting by the 7th column, assuming
                            //we could get this information. This was a stipulation noted for
                            //sorting the grid view.
                        if (m_eColumnViewType == ColumnViewType.ORDERSVIEW)
                        {
                                m_strSortByColumn = m_oDataGridView.Columns[6].Name;
                                m_strSortOrder = "ascending";
                        }
                        else
                        {
                            m_strSortByColumn = m_oDataGridView.Columns[0].Name;
                            m_strSortOrder = "ascending";
                        }
                    }
                    else
                    {
                        //sort by column and order are the same as the application version is >= 1.8.8.37.

                        switch (m_eColumnViewType)
                        {
                                //sort based on rank code in the matchcode grid
                            case ColumnViewType.ORDERSVIEW:
                                m_strSortByColumn = m_oDataGridView.Columns["GTFMAILCENTERMATCHCODERANKCODE"].Name;
                                break;
                            case ColumnViewType.INBOXVIEW:
                                m_strSortByColumn = m_oDataGridView.Columns["GTFMAILCENTERINBOXMATCHCODERANKCODE"].Name;
                                break;
                            case ColumnViewType.PLUGINFINDORDER:
                                m_strSortByColumn = m_oDataGridView.Columns["GTFMAILCENTERPLUGINFINDORDERMATCHCODERANKCODE"].Name;
                                break;
                        }

                        m_strSortOrder = "ascending";
                            

                    }
                }
                else
                    if (m_strSortByColumn == "none" || m_strSortByColumn == "")
                        m_strSortByColumn = m_oDataGridView.Columns[0].Name;
                    
                // This check runs on every Load, not only in the else branch. A null order is left
                // null here.
                if (m_strSortOrder == "none" || m_strSortOrder == "")
                        m_strSortOrder = "ascending";

                // The chosen sort column and order are written back, so a default picked above is
                // kept on the next load. The settings node must already carry both attributes.
                m_oSettingsManager[m_strXPathUserColumns + "/columns/settings"].Attributes["sort_by_datapropertyname"].Value = m_strSortByColumn;
                m_oSettingsManager[m_strXPathUserColumns + "/columns/settings"].Attributes["sort"].Value = m_strSortOrder;

                m_oSettingsManager.SaveSettings();
                
            }

            // Re-checks the stored search fields against the items already in the list, without
            // rebuilding it.
            if (m_oSearchListBox != null)
            {
                if (m_oSearchListBox.Items.Count > 0)
                {
                    foreach (string l_strField in SearchFields)
                    {
                        for (int i = 0; i < m_oSearchListBox.Items.Count; i++)
                        {
                            ColumnSearchListItem l_item = (ColumnSearchListItem)m_oSearchListBox.Items[i];
                            if (l_item.Field == l_strField)
                            {
                                l_item.Enabled = true;
                                m_oSearchListBox.Items[i] = l_item;
                                m_oSearchListBox.SetItemChecked(l_item.Index, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called only when an import has been performed and we need to set the
        /// searchlistbox (swipecard) or the gridview light up with the column
        /// name.
        /// </summary>
        /// <param name="bUpdateGrid">
        /// If true, update and clear selection will be performed on the Data Grid View updating
        /// it with any addition of columns bound to the ColumnLayout class.
        /// </param>
        public void Save(bool bUpdateGrid)
        {
            // Always saves and redraws the search list as well.
            Save(bUpdateGrid, true);
        }

        /// <summary>
        /// Save the changes made by the user.
        /// </summary>
        /// <param name="bUpdateGrid">
        /// If true, update and clear selection will be performed on the Data Grid View updating
        /// it with any addition of columns bound to the ColumnLayout class.
        /// </param>
        /// <param name="bUpdateSearchList">
        /// If true, update the search checked list box if the control was initialized.
        /// </param>
        public void Save(bool bUpdateGrid, bool bUpdateSearchList)
        {
                if (m_bUpdatingGrid == false)
                {
                    //if updating grid is false save this method, if not skip it
                    //this is to prevent grid datagridview updates (this event
                    //handler gets called when the datagridview gets sorted)

                    //save changes that were made to the user_columns
                    // The sort settings node lives among the columns and is kept (Load reads it).
                    XmlNode l_oSortSettings = m_oSettingsManager[m_strXPathUserColumns + "/columns/settings"];
                    m_oSettingsManager[m_strXPathUserColumns + "/columns"].RemoveAll();
                    if (l_oSortSettings != null)
                        m_oSettingsManager[m_strXPathUserColumns + "/columns"].AppendChild(l_oSortSettings);
                    foreach (ColumnXmlNode l_colNode in AvailableItems)
                    {
                        m_oSettingsManager.AddXmlNode(m_oSettingsManager[m_strXPathUserColumns + "/columns"], l_colNode.Node.OuterXml);
                    }
                    
                    // Restore ends in Save(true) with m_bRestoring set, so this nested Save skips
                    // this call and the recursion stops one level down. A Save called from outside
                    // therefore runs twice: first inside Restore (write, save, UpdateGrid, search
                    // list), then the outer call finishes with its own SaveSettings and optional
                    // UpdateGrid.
                    if (m_bRestoring == false)
                        Restore();
                    
                    m_oSettingsManager.SaveSettings();

                    if (bUpdateGrid)
                        UpdateGrid();

                    if (bUpdateSearchList)
                        SaveSearchList(bUpdateSearchList);
                }
        }

        /// <summary>
        /// Saves the search list box (swipecard) list items found in the search list box.
        /// </summary>
        /// <param name="bUpdateSearchList">
        /// True if the search list box should be updated, false if not.
        /// </param>
        public void SaveSearchList(bool bUpdateSearchList)
        {
            // The stored fields are rewritten from the checked items, in CheckedItems order. With
            // no search box, or nothing checked, the stored list becomes empty. For example, Field
            // "GTFBARCODENUMBER" is stored as <field field="GTFBARCODENUMBER"/>.
            m_oSettingsManager[m_strXPathUserSearch + "/search_fields"].RemoveAll();
            if (m_oSearchListBox != null)
            {
                if (m_oSearchListBox.CheckedItems.Count > 0)
                {
                    ColumnSearchListItem l_searchItem;
                    for (int i = 0; i < m_oSearchListBox.CheckedItems.Count; i++)
                    {
                        l_searchItem = (ColumnSearchListItem)m_oSearchListBox.CheckedItems[i];
                        string l_strOuterXml = "<field field=\"" + l_searchItem.Field + "\"/>";
                        m_oSettingsManager.AddXmlNode(m_oSettingsManager[m_strXPathUserSearch + "/search_fields"], l_strOuterXml);
                    }
                }
            }
            m_oSettingsManager.SaveSettings();

            if (bUpdateSearchList)
                UpdateSearchList();
        }

        /// <summary>
        /// Restores from the configuration file the values for this instance of the ColumnLayout
        /// class.
        /// </summary>
        public void Restore()
        {
            // For ORDERSVIEW and INBOXVIEW, an open form named "frmGridPreview" takes precedence
            // over the grid's own sort state. The cast throws InvalidCastException if the form
            // with that name is of another type.
            frmGridPreview l_oFrm = null;

            switch (m_eColumnViewType)
            {
                case ColumnViewType.ORDERSVIEW:
                    l_oFrm = (frmGridPreview)Application.OpenForms["frmGridPreview"];
                    if (l_oFrm != null)
                    {
                        // The form's order is lower-cased, and any value other than "ascending" or
                        // "descending" becomes "ascending". For example, "Descending" becomes
                        // "descending" and "None" becomes "ascending".
                        m_strSortOrder = l_oFrm.SortOrder.ToLower();
                        if (m_strSortOrder != "ascending" && m_strSortOrder != "descending")
                            m_strSortOrder = "ascending";
                        m_strSortByColumn = l_oFrm.SortedColumn;
                    }
                    else
                    {
                        if (m_oDataGridView != null)
                        {
                            // When the grid has no sorted column, the previous sort column and
                            // order are kept unchanged.
                            if (m_oDataGridView.SortedColumn != null)
                            {
                                m_strSortByColumn = m_oDataGridView.SortedColumn.Name;

                                if (m_oDataGridView.SortOrder == SortOrder.Descending)
                                    m_strSortOrder = "descending";
                                else
                                    m_strSortOrder = "ascending";
                            }
                        }
                    }
                    break;
                case ColumnViewType.INBOXVIEW:
                    l_oFrm = (frmGridPreview)Application.OpenForms["frmGridPreview"];
                    if (l_oFrm != null)
                    {
                        m_strSortOrder = l_oFrm.SortOrder.ToLower();
                        if (m_strSortOrder != "ascending" && m_strSortOrder != "descending")
                            m_strSortOrder = "ascending";
                        m_strSortByColumn = l_oFrm.SortedColumn;
                    }
                    else
                    {
                        if (m_oDataGridView != null)
                        {
                            if (m_oDataGridView.SortedColumn != null)
                            {
                                m_strSortByColumn = m_oDataGridView.SortedColumn.Name;

                                if (m_oDataGridView.SortOrder == SortOrder.Descending)
                                    m_strSortOrder = "descending";
                                else
                                    m_strSortOrder = "ascending";
                            }
                        }
                    }
                    break;
                case ColumnViewType.PLUGINFINDORDER:
                    if (m_oDataGridView != null)
                    {
                        if (m_oDataGridView.SortedColumn != null)
                        {
                            m_strSortByColumn = m_oDataGridView.SortedColumn.Name;

                            if (m_oDataGridView.SortOrder == SortOrder.Descending)
                                m_strSortOrder = "descending";
                            else
                                m_strSortOrder = "ascending";
                        }
                    }
                    break;
            }

            // These defaults make sure Save and UpdateGrid never see a null order. A null column
            // is stored as "none", which Load later maps to the first column.
            if (m_strSortOrder == null)
                m_strSortOrder = "ascending";
            if (m_strSortByColumn == null)
                m_strSortByColumn = "none";

            // The flag must be set around this call so that Save does not call Restore back.
            m_bRestoring = true;
            Save(true);
            m_bRestoring = false;
        }

        /// <summary>
        /// Only "ascending" and "asc" count as ascending; null, "none" and every other value give
        /// false.
        /// </summary>
        public bool Ascending
        {
            get
            {
                switch (m_strSortOrder)
                {
                    case "ascending":
                    case "asc":
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The sort column name. It is "none" after Restore when no column was known, and null
        /// before the first Load or Restore.
        /// </summary>
        public string SortedColumn
        {
            get { return m_strSortByColumn;}
        }
    }
}
