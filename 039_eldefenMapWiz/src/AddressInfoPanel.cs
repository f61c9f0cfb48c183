/*
 * A user control that lists MapWizData's property addresses in a grid bound through a
 * BindingSource and shows the latitude and longitude of one address in two text boxes. Initialize
 * binds the list and subscribes to the map browser and annotation viewer. From then on, selecting
 * a single plain callout selects its grid row, and moving an annotation's target writes the new
 * coordinate back into the address, marks the annotations as changed and raises LatLongChanged.
 * Typing in a coordinate box updates the current row's address in the same way. mbIgnoreUpdates is
 * shared by all these paths: it is set while the panel itself writes to the boxes or the grid, so
 * the events those writes raise do not write back.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;

using eldefen.Common.Library;
using eldefen.Common.Mapping;
using eldefen.MapWiz.Controls;

#endregion

namespace eldefen.MapWiz
{
    public class AddressInfoPanel : UserControl
    {
        #region Members

        private MapWizData moMapWizData;
        private MapWizAnnotateViewer m_AnnoViewer;
        private MapBrowser m_MapBrowser = null;
        /// <summary>
        /// Re-entrancy guard shared by the selection handler, the text-box handlers and
        /// SetLatLongEdits.
        /// </summary>
        private bool mbIgnoreUpdates = false;
        /// <summary>
        /// When true, the coordinate boxes are read-only, and entering a row blanks them instead of
        /// showing its coordinate.
        /// </summary>
        private bool mbReadOnly = false;
        /// <summary>
        /// Kept so SetColumnWidth can tell the Address column apart from the others it sums.
        /// </summary>
        private DataGridViewColumn mcolAddress;
        /// <summary>
        /// Sits between PropAddrList and the grid. Its ListChanged event is what refreshes callout
        /// captions after an address is edited.
        /// </summary>
        private BindingSource mbsProperties;
        private IContainer components;
        private Panel pnlLatLong;
        private Label lblLatitude;
        private MapLatLongTextBox txtLatitude;
        private Label lblLongitude;
        private MapLatLongTextBox txtLongitude;
        private PictureBox picFooter;
        private Panel groupBox1;
        private PictureBox picHeader;
        private DataGridView grdProperties;

        #endregion /// members

        #region Construction & Cleanup (+-)

        /// <summary>
        /// SetupColumns needs the grid and binding source that InitializeComponent creates.
        /// </summary>
        public AddressInfoPanel()
        {
            // This call is required by the WinForms designer
            InitializeComponent();

            // Populate the data grid.
            this.SetupColumns();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion /// Construction & Cleanup

        #region Event & Delegate Definitions (+-)

        // LatLongChanged
        //
        public class LatLongChangedEventArgs : System.EventArgs
        {
            public readonly PropAddrBase Property;
            public readonly GeoCoordinate NewCoordinate;
            /// <summary>
            /// These two flags tell which part of the coordinate moved. A typed edit sets exactly
            /// one of them, while an annotation move can set both.
            /// </summary>
            public readonly bool LatitudeChanged;
            public readonly bool LongitudeChanged;

            internal LatLongChangedEventArgs(
                PropAddrBase oProperty,
                GeoCoordinate oNewCoordinate,
                bool bLatitudeChanged,
                bool bLongitudeChanged)
            {
                this.Property = oProperty;
                this.NewCoordinate = oNewCoordinate;
                this.LatitudeChanged = bLatitudeChanged;
                this.LongitudeChanged = bLongitudeChanged;
            }
        }

        public delegate void LatLongChangedEventHandler(
            object sender,
            LatLongChangedEventArgs e);

        public event LatLongChangedEventHandler LatLongChanged;

        #endregion /// Event & Delegate Definitions

        #region Public Methods (+-)

        /// <summary>
        /// Exposes mbIgnoreUpdates, so a caller can switch off selection syncing and box edits
        /// while it makes its own changes.
        /// </summary>
        [DefaultValue(true),
        Browsable(false)]
        public bool IgnoreChanges
        {
            set
            {
                mbIgnoreUpdates = value;
            }
            get
            {
                return mbIgnoreUpdates;
            }
        }

        /// <summary>
        /// The handlers use moMapWizData and the viewer without null checks, so this must be called
        /// before the grid or the viewer raise events. Each call adds the handlers again.
        /// </summary>
        public void Initialize(MapBrowser mapbrowser, MapWizAnnotateViewer annoviewer, MapWizData oMapWizData, bool ReadOnly)
        {
            m_AnnoViewer = annoviewer;
            moMapWizData = oMapWizData;
            // The setter touches the boxes only once a window handle exists. Before that, the
            // first SetLatLongEdits call applies the read-only state.
            this.ReadOnly = ReadOnly;

            // Bind the property addresses to the grid.
            this.mbsProperties.DataSource = oMapWizData.PropAddrList;

            // Initialize the map object
            m_MapBrowser = mapbrowser;
            m_MapBrowser.MapStyleChanged += new MapBrowser.MapEventHandler(this.m_MapBrowser_MapStyleChanged);

            annoviewer.AnnotationCreated += new AnnotationEventHandler(this.m_AnnoViewer_AnnotationCreated);
            annoviewer.AnnotationDeleted += new AnnotationEventHandler(this.m_AnnoViewer_AnnotationDeleted);
            annoviewer.AnnotationSelectionChanged += new EventHandler(this.m_annoViewer_AnnotationSelectionChanged);
            annoviewer.AnnotationTargetMoved += new AnnotationEventHandler(this.m_AnnoViewer_AnnotationTargetMoved);
        }

        [DefaultValue(false),
        Category("Behavior")]
        public bool ReadOnly
        {
            set
            {
                this.mbReadOnly = value;

                // Clearing the boxes also reapplies their ReadOnly state from the new value.
                if (this.IsHandleCreated)
                    this.SetLatLongEdits(null);
            }

            get
            {
                return mbReadOnly;
            }
        }

        /// <summary>Support for the Select Annos & Select Parcel modes</summary>
        public bool UpdateSelection()
        {
            return true;
        }
        #endregion /// Public Methods

        #region Protected Methods (+-)

        /// <summary>
        /// Passes the enabled state on to the grid, its panel and both boxes. SetLatLongEdits also
        /// makes the boxes read-only while the control is disabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            bool bEnabled = this.Enabled;

            this.grdProperties.Enabled = bEnabled;
            this.groupBox1.Enabled = bEnabled;
            this.txtLatitude.Enabled = txtLongitude.Enabled = bEnabled;

            base.OnEnabledChanged(e);
        }

        protected virtual void OnLatLongChanged(LatLongChangedEventArgs e)
        {
            // The event is raised only when at least one handler is attached.
            if (this.LatLongChanged != null)
                this.LatLongChanged(this, e);
        }

        #endregion /// Protected Methods

        #region Event & Delegate Handling (+-)

        private void grdProperties_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Grid rows are matched to list positions by index. A negative index or one past the
            // end of the list is ignored.
            PropAddrBase[] propaddra = moMapWizData.PropAddrList.ToArray();
            if ((e.RowIndex < 0) || (e.RowIndex >= propaddra.Length))
                return;

            // In read-only mode, passing null blanks the boxes instead of showing the row's
            // coordinate.
            this.SetLatLongEdits(mbReadOnly ?
                null : propaddra[e.RowIndex].Coordinate);
        }

        #region MapWiz Component Handlers

        private void m_MapBrowser_MapStyleChanged(object sender, MapEventArgs e)
        {
            // Not interested if this isn't the owner document.
            if (e.MapBrowser != m_MapBrowser)
                return;

            // Clear the map dependent UI.
            this.SetLatLongEdits(null);
            // A map style change leaves no row selected and both boxes blank.
            this.grdProperties.ClearSelection();
        }

        private void m_AnnoViewer_AnnotationCreated(object sender, AnnotationEventArgs e)
        {
            if (e == null)
                return;

            // Only callouts matter. The new callout's coordinate is shown in the boxes, but its
            // grid row is not selected.
            if (e.Annotation is CalloutAnnotation)
            {
                PropAddrBase propaddr = PropAddrBase.FindPropAddr(
                    this.moMapWizData.PropAddrList, e.Annotation);
                if (propaddr == null)
                    return;

                int row = this.moMapWizData.PropAddrList.IndexOf(propaddr);
                if (row >= 0)
                    this.SetLatLongEdits(propaddr.Coordinate);
            }
        }

        private void m_AnnoViewer_AnnotationDeleted(object sender, AnnotationEventArgs e)
        {
            if (e == null)
                return;

            // Deleting any callout blanks the boxes, whichever row it belonged to.
            if (e.Annotation is CalloutAnnotation)
            {
                this.SetLatLongEdits(null);
            }
        }

        private void m_annoViewer_AnnotationSelectionChanged(object sender, EventArgs e)
        {
            // Returns at once if the panel itself is already changing the selection, or a caller
            // has suppressed updates.
            if (mbIgnoreUpdates == true)
                return;

            mbIgnoreUpdates = true;

            try
            {
                // Clears first, so every exit below except a successful match leaves no row
                // selected and blank boxes.
                this.ClearSelection();

                // Exactly one annotation?
                AnnotationCollection annotations = m_AnnoViewer.Selection.Annotations;
                if ((annotations == null) || (annotations.Count != 1))
                    return;

                // Simple callout annotation?
                CalloutAnnotation callout = annotations[0] as CalloutAnnotation;
                // Bounded 3D callouts are not matched to grid rows, even though they are callouts.
                if ((callout == null) || (callout is IBoundedPoint3DCalloutAnnotation))
                    return;

                // Is there a prop-addr associated with this annotation?
                PropAddrBase propaddr = this.moMapWizData.PropAddrList.Find(callout);
                int row = this.moMapWizData.PropAddrList.IndexOf(propaddr);
                // A negative row means this callout has no listed address.
                if (row < 0) return;

                // Moving the current cell selects the matching row in the grid.
                this.grdProperties.CurrentCell = this.grdProperties.Rows[row].Cells[0];
                this.SetLatLongEdits(propaddr.Coordinate);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the flag never stays set.
                mbIgnoreUpdates = false;
            }
        }

        private void m_AnnoViewer_AnnotationTargetMoved(object sender, AnnotationEventArgs e)
        {
            AddressInfoPanel.LatLongChangedEventArgs eLatLongChanged = null;

            if (m_MapBrowser == null || e.Annotation == null)
                return;

            // Is the annotation one we're exposing?
            PropAddrBase propaddr = moMapWizData.PropAddrList.Find(e.Annotation);
            if (propaddr == null)
                return;

            // Reflect the changed position into the map props.
            GeoCoordinate coordNew = e.Annotation is IGeoPointAnnotation ?
                m_MapBrowser.GeoCoordinateFrom((IGeoPointAnnotation)e.Annotation) :
                null;
            if (coordNew == null)
                return;

            // Ensure the pushpin state?
            AnnotationUI anno = m_AnnoViewer.FindUI(e.Annotation);
            // The pushpin is updated with the new point and with whether the annotation's UI is at
            // once editable, interactive and visible. The returned flag says whether the pushpin
            // state changed.
            bool bChanged = propaddr.EnsurePushPin(coordNew,
                anno.Editable && anno.Interactive && anno.Visible);

            // Update the coordinate props.
            bool bLatitudeChanged = (propaddr.Coordinate.Lat != coordNew.Lat);
            bool bLongitudeChanged = (propaddr.Coordinate.Lon != coordNew.Lon);

            propaddr.Coordinate = coordNew;

            if (bLatitudeChanged || bLongitudeChanged)
            {
                eLatLongChanged =
                    new AddressInfoPanel.LatLongChangedEventArgs(
                    propaddr, propaddr.Coordinate,
                    bLatitudeChanged, bLongitudeChanged);
            }

            // Update the display.
            int iProperty = this.moMapWizData.PropAddrList.IndexOf(propaddr);
            if (iProperty >= 0)
                this.SetLatLongEdits(coordNew);

            // Mark the modest data as changed.
            if (bChanged || (eLatLongChanged != null))
                moMapWizData.abChanged[MapWizData.mnRT_ANNOTATIONS] = true;

            // Show changes to the front end...
            if (eLatLongChanged != null)
                this.OnLatLongChanged(eLatLongChanged);
        }

        #endregion /// MapWiz Component Handlers

        #region Map Property Grid Handlers

        private void mbsProperties_ListChanged(object sender,
            ListChangedEventArgs e)
        {
            if ((m_AnnoViewer == null) || (m_MapBrowser == null))
                return;

            // Address portion of the map property changed?
            if (e.ListChangedType != ListChangedType.ItemChanged)
                return;

            // Find the associated annotation...
            PropAddrBase propaddr = this.moMapWizData.PropAddrList[e.NewIndex];
            AnnotationUI annotation = propaddr.Annotation;
            if (annotation == null)
                return;

            // Refresh the anno text.
            string szCaption = propaddr.Caption;
            // The first and last characters are always removed, so a caption like "<Lot 4>" is
            // shown on the callout as "Lot 4".
            szCaption = szCaption.Substring(1, szCaption.Length - 2);
            ((CalloutAnnotation)annotation).Caption = szCaption;
            m_AnnoViewer.Revise(annotation);
        }

        #endregion /// Map Property Grid Handlers

        #region Lat-Long Handlers

        private void txtLatLong_Leave(object sender, EventArgs e)
        {
            if (this.mbIgnoreUpdates)
                return;

            // Leaving either box always blanks that box.
            this.SetLatLongRevert((TextBox)sender);
        }

        private void txtLatLong_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke. SetLatLongValue decides whether the text changes anything.
            string szNewValue = ((TextBox)sender).Text;
            this.SetLatLongValue((TextBox)sender, szNewValue);
        }
        #endregion /// Lat-Long Handlers

        #endregion /// Event & Delegate Handling

        #region Helper Functions

        private void ClearSelection()
        {
            // Clear the property grid
            grdProperties.ClearSelection();

            // Set the lat/long coord TB's to empty...
            this.SetLatLongEdits(null);
        }

        /// <summary>
        /// The item's index is used as a position in PropAddrList, and the viewer's annotations are
        /// scanned for the first one that uses that address.
        /// </summary>
        private CalloutAnnotation FindAnnotationForItem(
            ListViewItem item)
        {
            if ((m_AnnoViewer == null) ||
                (moMapWizData == null) ||
                (moMapWizData.PropAddrList == null))
                return null;

            // Capture the object which should have an associated callout anno.
            PropAddrBase propaddr =
                this.moMapWizData.PropAddrList[item.Index];

            // Find the member of the annotation collection with this prop-addr
            if (propaddr != null)
            {
                foreach (AnnotationUI callout in m_AnnoViewer.Annotations)
                    if (propaddr.IsAnnotationUsingThis(callout))
                        return (CalloutAnnotation)callout;
            }

            // No match...
            return null;
        }

        /// <summary>
        /// Returns -1 for a null annotation or one with no listed address. Otherwise returns its
        /// position in the list, which is also its grid row.
        /// </summary>
        private int FindRowNumForAnnotation(
            AnnotationUI anno)
        {
            if (anno == null)
                return -1;

            PropAddrBase propaddr =
                this.moMapWizData.PropAddrList.Find(anno);

            if (propaddr == null)
                return -1;

            return this.moMapWizData.PropAddrList.IndexOf(propaddr);
        }

        /// <summary>
        /// NaN becomes an empty string. Otherwise the value is rounded to six decimals and trailing
        /// zeros are cut: 40.5 gives "40.500000", which becomes "40.5". A whole number keeps its
        /// point: 3 gives "3."
        /// </summary>
        private string FormatValue(double dblValue)
        {
            // Should we display a placeholder?
            //
            if (double.IsNaN(dblValue))
                return "";

            // N.B. The general format will preserve as many digits as are
            // present - make 'em look pretty.
            //
            string szValue = dblValue.ToString("F6");

            int iLength = szValue.Length;
            // The index is decremented before each check, so the loop stops on the last character
            // that is not a zero, and the Substring below keeps that character.
            while ((iLength > 0) && (szValue[--iLength] == '0'))
                ;

            szValue = szValue.Substring(0, iLength+1);
            return szValue;
        }

        private void SetLatLongEdits(GeoCoordinate coord)
        {
            // Null blanks both boxes. Updates are suppressed while Text is set, so the
            // TextChanged it raises writes nothing back.
            bool bIgnore = this.mbIgnoreUpdates;
            this.mbIgnoreUpdates = true;
            try
            {
                this.txtLatitude.Text =
                    this.FormatValue(coord != null ? coord.Lat : double.NaN);
                this.txtLongitude.Text =
                    this.FormatValue(coord != null ? coord.Lon : double.NaN);
            }
            finally
            {
                // The earlier value is restored rather than reset to false, so a call made inside
                // the selection handler leaves that handler's suppression in place.
                this.mbIgnoreUpdates = bIgnore;
            }
            // The boxes are editable only when the control is enabled and not read-only.
            this.txtLatitude.ReadOnly = this.txtLongitude.ReadOnly =
                !this.Enabled || mbReadOnly;
        }

        private void SetLatLongRevert(TextBox oTextBox)
        {
            // Does nothing while updates are already suppressed.
            if (this.mbIgnoreUpdates)
                return;

            this.mbIgnoreUpdates = true;
            try
            {
                // FormatValue of NaN gives an empty string. The TextChanged this raises is ignored
                // because the flag is set.
                oTextBox.Text = this.FormatValue(double.NaN);
            }
            finally
            {
                this.mbIgnoreUpdates = false;
            }
        }

        /// <summary>
        /// Writes the number typed in a box into the current row's coordinate, raises
        /// LatLongChanged and marks the annotations as changed.
        /// </summary>
        private void SetLatLongValue(TextBox oTextBox, string szValue)
        {
            // Are we a read-only display?
            if (this.mbReadOnly || this.mbIgnoreUpdates)
                return;

            // Is there a selected row?
            if (grdProperties.CurrentRow == null)
                return;

            // Useful data on hand?
            //
            PropAddrBase oPropAddr = moMapWizData.PropAddrList[grdProperties.CurrentRow.Index];

            bool bLatitude = this.txtLatitude == oTextBox;
            double dblValue;
            // Blank text clears that part of the coordinate to NaN. Text that does not parse, such
            // as "abc", is ignored and the stored value kept.
            if (szValue.Trim().Length == 0)
                dblValue = double.NaN;
            else if (!double.TryParse(szValue, out dblValue))
                return;

            // NaN never equals NaN, so clearing a box whose value is already NaN still counts as a
            // change.
            bool bChanged = ((bLatitude && (oPropAddr.Coordinate.Lat != dblValue)) ||
                (!bLatitude && (oPropAddr.Coordinate.Lon != dblValue)));

            // Status out - save the new value?
            if (!bChanged)
                return;

            // A new GeoCoordinate is built, carrying over the part of the coordinate that was not
            // edited.
            oPropAddr.Coordinate = bLatitude ?
                new GeoCoordinate(dblValue, oPropAddr.Coordinate.Lon) :
                new GeoCoordinate(oPropAddr.Coordinate.Lat, dblValue);

	        // The boxes are refreshed only when the edit did not come from typing in the box, so
	        // the caret and the typed digits are left alone.
	        if (!oTextBox.Focused)
	            this.SetLatLongEdits(oPropAddr.Coordinate);
            // The flags are exclusive here: a typed edit changes either latitude or longitude,
            // never both.
            this.OnLatLongChanged(new LatLongChangedEventArgs(
                oPropAddr,
                oPropAddr.Coordinate,
                bLatitude, !bLatitude));

            moMapWizData.abChanged[MapWizData.mnRT_ANNOTATIONS] = true;
        }

        private void SetupColumns()
        {
            // Wire up the peer addresses to the data grid.
            this.grdProperties.AutoGenerateColumns = false;
            // Automatic columns are turned off, so the grid shows only the columns added below.
            // Each column binds by DataPropertyName to the property of that name on the list
            // items.
            this.grdProperties.DataSource = this.mbsProperties;

            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Address1", HeaderText = "Address1", DataPropertyName = "Address1" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Address2", HeaderText = "Address2", DataPropertyName = "Address2" });
            this.grdProperties.Columns.Add(mcolAddress = new DataGridViewTextBoxColumn() { Name = "Address", HeaderText = "Address", DataPropertyName = "Address" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "City", HeaderText = "City", DataPropertyName = "City" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Zip", HeaderText = "Zip", DataPropertyName = "Zip" });

            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Folio", HeaderText = "Folio", DataPropertyName = "Folio" });

            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TWRNGSCTRCTA", HeaderText = "TWRNGSCTRCTA", DataPropertyName = "TWRNGSCTRCTA" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "TWRNGSCTR", HeaderText = "TWRNGSCTR", DataPropertyName = "TWRNGSCTR" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Section", HeaderText = "Section", DataPropertyName = "Section" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SectionCorner", HeaderText = "SectionCorner", DataPropertyName = "SectionCorner" });
            this.grdProperties.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SectionCenter", HeaderText = "SectionCenter", DataPropertyName = "SectionCenter" });
        }

        /// <summary>
        /// The Address column gets the grid width left after the other columns and a fixed 171
        /// pixels. For a grid 1000 wide whose other columns total 500, it gets 1000 - 671 = 329.
        /// </summary>
        private void SetColumnWidth()
        {
            // The address field should fill in the rest of the pnl's space.
            int iAddressWidth = 171;
            foreach (DataGridViewColumn column in this.grdProperties.Columns)
                if (column != this.mcolAddress)
                    iAddressWidth += column.Width;

            this.mcolAddress.Width = grdProperties.Width - iAddressWidth;
        }

        #endregion /// helper functions

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mbsProperties = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.grdProperties = new System.Windows.Forms.DataGridView();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.picFooter = new System.Windows.Forms.PictureBox();
            this.pnlLatLong = new System.Windows.Forms.Panel();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.txtLatitude = new eldefen.MapWiz.Controls.MapLatLongTextBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.txtLongitude = new eldefen.MapWiz.Controls.MapLatLongTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mbsProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFooter)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlLatLong.SuspendLayout();
            this.SuspendLayout();
            // 
            // mbsProperties
            // 
            this.mbsProperties.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.mbsProperties_ListChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdProperties);
            this.groupBox1.Controls.Add(this.picFooter);
            this.groupBox1.Controls.Add(this.picHeader);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 168);
            this.groupBox1.TabIndex = 0;
            // 
            // grdProperties
            // 
            this.grdProperties.AllowUserToAddRows = false;
            this.grdProperties.AllowUserToDeleteRows = false;
            this.grdProperties.BackgroundColor = System.Drawing.Color.White;
            this.grdProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProperties.Location = new System.Drawing.Point(0, 8);
            this.grdProperties.MultiSelect = false;
            this.grdProperties.Name = "grdProperties";
            this.grdProperties.RowHeadersVisible = false;
            this.grdProperties.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdProperties.Size = new System.Drawing.Size(400, 152);
            this.grdProperties.TabIndex = 0;
            this.grdProperties.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdProperties_RowEnter);
            // 
            // picHeader
            // 
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(400, 8);
            this.picHeader.TabIndex = 1;
            this.picHeader.TabStop = false;
            // 
            // picFooter
            // 
            this.picFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picFooter.Location = new System.Drawing.Point(0, 160);
            this.picFooter.Name = "picFooter";
            this.picFooter.Size = new System.Drawing.Size(400, 8);
            this.picFooter.TabIndex = 2;
            this.picFooter.TabStop = false;
            // 
            // pnlLatLong
            // 
            this.pnlLatLong.Controls.Add(this.lblLatitude);
            this.pnlLatLong.Controls.Add(this.txtLatitude);
            this.pnlLatLong.Controls.Add(this.lblLongitude);
            this.pnlLatLong.Controls.Add(this.txtLongitude);
            this.pnlLatLong.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLatLong.Location = new System.Drawing.Point(0, 168);
            this.pnlLatLong.Name = "pnlLatLong";
            this.pnlLatLong.Size = new System.Drawing.Size(400, 32);
            this.pnlLatLong.TabIndex = 1;
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.Location = new System.Drawing.Point(4, 9);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(48, 13);
            this.lblLatitude.TabIndex = 0;
            this.lblLatitude.Text = "Latitude:";
            // 
            // txtLatitude
            // 
            this.txtLatitude.Location = new System.Drawing.Point(60, 6);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(120, 20);
            this.txtLatitude.TabIndex = 1;
            this.txtLatitude.TextChanged += new System.EventHandler(this.txtLatLong_TextChanged);
            this.txtLatitude.Leave += new System.EventHandler(this.txtLatLong_Leave);
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.Location = new System.Drawing.Point(196, 9);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(57, 13);
            this.lblLongitude.TabIndex = 2;
            this.lblLongitude.Text = "Longitude:";
            // 
            // txtLongitude
            // 
            this.txtLongitude.Location = new System.Drawing.Point(260, 6);
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.Size = new System.Drawing.Size(120, 20);
            this.txtLongitude.TabIndex = 3;
            this.txtLongitude.TextChanged += new System.EventHandler(this.txtLatLong_TextChanged);
            this.txtLongitude.Leave += new System.EventHandler(this.txtLatLong_Leave);
            // 
            // AddressInfoPanel
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlLatLong);
            this.Name = "AddressInfoPanel";
            this.Size = new System.Drawing.Size(400, 200);
            ((System.ComponentModel.ISupportInitialize)(this.mbsProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFooter)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.pnlLatLong.ResumeLayout(false);
            this.pnlLatLong.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
