/*
 * Builds the columns of a file grid from an XML defaults document chosen by the user's thumbnail
 * size setting, and stores column widths and the layout in user settings. Init keeps the settings
 * objects and sets the row height. It then loads the defaults document for that size and, if
 * loading worked, calls SetupGridColumns with a forced reload. SetupGridColumns finds the Layout
 * element matching the requested layout number and adds one text, number or image column for each
 * col element. SaveColumnLayout writes widths and the layout number back, and Dispose saves and
 * disposes the user settings object that Init was given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using eldefen.Common;
using eldefen.Common.Library;


namespace eldefen.WinTOTAL.Controls
{
	public partial class alaFileGridView : alaDataGridView
	{
		private FileGridColumnLayout	m_eCurrentColumnLayout;
		private XmlDocument				m_xDocFileManagerDefaults;
		private string					m_strFileManagerDefaultsXMLPath;
		private CommonSettings			m_oCommonSettings;
		private UserSettings			m_oUserSettings;
		/// <summary>
		/// This is true only after Init has loaded the defaults document. While it is false,
		/// SetupGridColumns calls Init again.
		/// </summary>
		private bool					m_bInitialized;
		private DataGridViewColumn		m_SortByColumn;
		private ListSortDirection		m_SortDirection;
		private IContainer components;

		public alaFileGridView()
		{
			try
			{
				//Must call this to get events raised!
				StringBuilder sb = new StringBuilder();
				// Reading Handle creates the native window at construction time. The text built
				// from it is discarded, and any exception here is swallowed.
				sb.AppendLine(this.Handle.ToString());
			}
			catch
			{
			}

		}


		#region datagridview section

		public void Init ( UserSettings oUserSettings, CommonSettings oCommonSettings )
		{
			try
			{
				this.m_oUserSettings = oUserSettings;
				this.m_oCommonSettings = oCommonSettings;
				string strThumbnailSize = this.m_oUserSettings.GetSetting ( "ThumbnailImageSize", CommonFuncs.enumXMLSettingLevel.User, false );
				// These defaults stay in force when the setting is missing or empty, or is not a
				// whole number, since a failed conversion is swallowed and 70 remains.
				int nSize = 70;
				string strDefaultsFilename = "winTOTAL_FileManagerDefaults_ExtraLargeImages.xml";
				
				
				if ( !( strThumbnailSize == null || strThumbnailSize.Length == 0 ) )
				{
					try
					{
						nSize = Convert.ToInt32 ( strThumbnailSize );
					}
					catch
					{

					}
				}

				// The row height follows the setting for any value, but only 70, 40 and 26 choose
				// a defaults file and layout. For example, "40" gives 40-pixel rows, the
				// LargeImages file and ThumbnailWithDate. "50" gives 50-pixel rows, the
				// ExtraLargeImages file and whatever layout was already stored.
				this.RowTemplate.Height = nSize;

				if ( nSize == 70 )
				{
					strDefaultsFilename = "winTOTAL_FileManagerDefaults_ExtraLargeImages.xml";
					this.m_eCurrentColumnLayout = FileGridColumnLayout.DateList;
				}
				else if ( nSize == 40 )
				{
					strDefaultsFilename = "winTOTAL_FileManagerDefaults_LargeImages.xml";
					this.m_eCurrentColumnLayout = FileGridColumnLayout.ThumbnailWithDate;
				}
				else if ( nSize == 26 )
				{
					strDefaultsFilename = "winTOTAL_FileManagerDefaults_Icons.xml";
					this.m_eCurrentColumnLayout = FileGridColumnLayout.Icon;
				}

				// The defaults file is looked for directly under the application data directory.
				this.m_strFileManagerDefaultsXMLPath = this.m_oCommonSettings.ApplicationDataDirectory + "\\" + strDefaultsFilename;

				this.m_xDocFileManagerDefaults = UserSettings.DefaultXMLDoc(this.m_strFileManagerDefaultsXMLPath);
				// A missing document leaves the grid uninitialized and without columns. The error
				// is reported, and Init still continues to the saved layout check.
				if ( this.m_xDocFileManagerDefaults == null )
				{
					CommonFuncs.ReportError( "No defaults found for the file manager grids.", "Init" );
				}
				else
				{
					this.m_bInitialized = true;
				}

				// A layout saved by SaveColumnLayout overrides the one derived from the thumbnail
				// size, so the grid reopens in the user's last layout.
				if ( this.AttributeExistsInUserSettings("cCurrentColumnLayout", CommonFuncs.enumXMLSettingLevel.User) )
					this.m_eCurrentColumnLayout = (FileGridColumnLayout)this.GetAttributeFromUserSettings ( "cCurrentColumnLayout", typeof(int) );

				if ( this.m_bInitialized )
					this.SetupGridColumns(this.m_eCurrentColumnLayout, true);
			}
			catch( Exception ex )
			{
				// Any other failure in Init is only shown in a message box along with its source,
				// and no exception reaches the caller.
				System.Windows.Forms.MessageBox.Show ( ex.Message + "   " + ex.Source );
			}

		}

		#region events

		protected override void OnSorted ( EventArgs e )
		{
			base.OnSorted ( e );
		}

		protected override void OnMouseMove ( MouseEventArgs e )
		{
			base.OnMouseMove ( e );

			DataGridView.HitTestInfo hitTestInfo;

			hitTestInfo = this.HitTest(e.X, e.Y);

			// Shows a hand cursor over data cells, and the default cursor over headers and empty
			// space.
			if ( hitTestInfo.Type == DataGridViewHitTestType.Cell )
				this.Cursor = System.Windows.Forms.Cursors.Hand;
			else
				this.Cursor = System.Windows.Forms.Cursors.Default;
		}


		#endregion events

		#endregion datagridview section

		#region properties

		public XmlDocument DocFileManagerDefaults
		{
			get { return this.m_xDocFileManagerDefaults; }
		}

		public DataGridViewColumn SortByColumn
		{
			get { return this.m_SortByColumn; }
		}

		public ListSortDirection SortDirection
		{
			get { return this.m_SortDirection; }
		}

		public FileGridColumnLayout CurrentColumnLayout
		{
			get { return this.m_eCurrentColumnLayout; }
			set { this.m_eCurrentColumnLayout = value; }
		}

		#endregion

		#region methods

		public int SetupGridColumns( FileGridColumnLayout eLayoutType, bool bForceReload )
		{
			int iRetVal = 0;

			try
			{
				// If Init has not succeeded yet, it is retried with the stored settings objects.
				// If those were never supplied, Init fails and the defaults document stays null.
				// The column query below then throws, so the method reports the error and returns
				// -1.
				if ( !this.m_bInitialized )
					this.Init ( this.m_oUserSettings, this.m_oCommonSettings );

				// Columns are rebuilt only for a different layout or when forced. Asking for the
				// current layout again keeps the existing columns and their widths.
				if ( eLayoutType != this.m_eCurrentColumnLayout || bForceReload == true )
				{
					// The layout enum is matched by its integer value. For example, layout 2
					// queries //Layout[@layout='2']/Columns/col.
					XmlNodeList nodesColumns = this.DocFileManagerDefaults.SelectNodes ( "//Layout[@layout='" + ((int)eLayoutType).ToString() + "']/Columns/col" );
					if ( nodesColumns != null )
					{
						// Existing columns are removed and the new layout is recorded before any
						// column is added.
						this.Columns.Clear();
						this.m_eCurrentColumnLayout = eLayoutType;
						foreach(XmlNode xNode in nodesColumns)
						{
							// Each col element must carry HeaderText, DataPropertyName, width and
							// type attributes. A missing attribute, or a width or type that is not
							// a number, throws. That leaves only the columns added so far, and the
							// method returns -1.
							string strHeaderText = xNode.Attributes["HeaderText"].Value;
							string strDataPropName = xNode.Attributes["DataPropertyName"].Value;
							int iWidth = Convert.ToInt32(xNode.Attributes["width"].Value);
							int iType = Convert.ToInt32(xNode.Attributes["type"].Value);

							// Type 1 and any unknown type give a text column, type 2 gives a text
							// column holding Int32 values, and type 3 gives an image column. A
							// width of zero or less keeps the column's default width.
							switch (iType)
							{
								case 1:	// alpha Grid Column
									if ( iWidth > 0 )
										this.AddGridColumn ( strHeaderText, strDataPropName, iWidth ); 
									else
										this.AddGridColumn ( strHeaderText, strDataPropName );
									break;
								case 2:	// number Grid Column
									if ( iWidth > 0 )
										this.AddGridColumn ( strHeaderText, strDataPropName, iWidth, typeof ( System.Int32 ) );
									else
										this.AddGridColumn ( strHeaderText, strDataPropName, typeof ( System.Int32 ) );
									break;
								case 3:	// image Column
									if ( iWidth > 0 )
										this.AddGridColumnImage ( strHeaderText, strDataPropName, iWidth );
									else
										this.AddGridColumnImage ( strHeaderText, strDataPropName );
									break;
								default:
									if ( iWidth > 0 )
										this.AddGridColumn ( strHeaderText, strDataPropName, iWidth );
									else
										this.AddGridColumn ( strHeaderText, strDataPropName );
									break;
							}

						}
					}
				}


			}
			catch( Exception oEx )
			{
				CommonFuncs.ReportError ( oEx, "SetupGridColumns" );
				iRetVal = -1;
			}

			return ( iRetVal );
		}

		public int SaveColumnLayout()
		{
			int iRetVal = 0;

			try
			{
				// Each column's width is stored under cWidth against that column. The layout
				// number is then stored once, for Init to read back.
				foreach(DataGridViewColumn oCol in this.Columns)
				{
					this.SaveAttributeToUserSettings ( "cWidth", oCol.Width, oCol );
				}

				this.SaveAttributeToUserSettings ( "cCurrentColumnLayout", (int)this.m_eCurrentColumnLayout );
			}
			catch( Exception oEx )
			{
				iRetVal = -1;
				CommonFuncs.ReportError ( oEx, "SaveColumnLayout" );
			}

			return ( iRetVal );
		}

		public void SortGrid()
		{
			try
			{
				// Sorts ascending by the second column. With fewer than two columns, or on any
				// other failure, the exception is swallowed and the order stays as it was.
				this.Sort ( this.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
			}
			catch
			{
			}
		}

		#region grid helper methods

		private DataGridViewTextBoxColumn AddGridColumn( string strHeaderText, string strDataPropertyName )
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = strHeaderText;
			col.DataPropertyName = strDataPropertyName;
			this.Columns.Add ( col );

			return(col);	
		}

		private DataGridViewTextBoxColumn AddGridColumn( string strHeaderText, string strDataPropertyName, int nColumnWidth )
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = strHeaderText;
			col.DataPropertyName = strDataPropertyName;
			col.Width = nColumnWidth;
			this.Columns.Add ( col );

			return(col);	
		}

		private DataGridViewTextBoxColumn AddGridColumn( string strHeaderText, string strDataPropertyName, Type DataValueType )
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = strHeaderText;
			col.DataPropertyName = strDataPropertyName;
			col.ValueType = DataValueType;
			this.Columns.Add ( col );

			return(col);	
		}

		private DataGridViewTextBoxColumn AddGridColumn( string strHeaderText, string strDataPropertyName, int nColumnWidth, Type DataValueType )
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = strHeaderText;
			col.DataPropertyName = strDataPropertyName;
			col.Width = nColumnWidth;
			col.ValueType = DataValueType;
			this.Columns.Add ( col );

			return(col);	
		}

		private DataGridViewImageColumn AddGridColumnImage( string strHeaderText, string strDataPropertyName )
		{
			DataGridViewImageColumn ImageCol = new DataGridViewImageColumn();

			// If image columns already exist, the new one takes the opposite of the last one's
			// zoom state. After a Zoom column it gets NotSet, and after any other layout it gets
			// Zoom. With no image column yet, the layout keeps its default. The overloads that
			// take a width skip this step.
			foreach(System.Windows.Forms.DataGridViewColumn column in this.Columns)
			{
				if ( typeof ( System.Windows.Forms.DataGridViewImageColumn ) == column.GetType() )
				{
					if ( ((DataGridViewImageColumn)column).ImageLayout == DataGridViewImageCellLayout.Zoom )
						ImageCol.ImageLayout = DataGridViewImageCellLayout.NotSet;
					else
					{
						ImageCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
					}
				}
			}

			ImageCol.HeaderText = strHeaderText;
			ImageCol.DataPropertyName = strDataPropertyName;
			this.Columns.Add ( ImageCol );

			return(ImageCol);	
		}

		private DataGridViewImageColumn AddGridColumnImage( string strHeaderText, string strDataPropertyName,int nColumnWidth )
		{
			DataGridViewImageColumn ImageCol = new DataGridViewImageColumn();
			ImageCol.HeaderText = strHeaderText;
			ImageCol.DataPropertyName = strDataPropertyName;
			ImageCol.Width = nColumnWidth;
			this.Columns.Add ( ImageCol );

			return(ImageCol);
		}

		private DataGridViewImageColumn AddGridColumnImage( string strHeaderText, string strDataPropertyName, Type DataValueType )
		{
			DataGridViewImageColumn ImageCol = new DataGridViewImageColumn();
			ImageCol.HeaderText = strHeaderText;
			ImageCol.DataPropertyName = strDataPropertyName;
			ImageCol.ValueType = DataValueType;
			this.Columns.Add ( ImageCol );

			return(ImageCol);	
		}

		private DataGridViewImageColumn AddGridColumnImage( string strHeaderText, string strDataPropertyName, int nColumnWidth, Type DataValueType )
		{
			DataGridViewImageColumn ImageCol = new DataGridViewImageColumn();
			ImageCol.HeaderText = strHeaderText;
			ImageCol.DataPropertyName = strDataPropertyName;
			ImageCol.Width = nColumnWidth;
			ImageCol.ValueType = DataValueType;
			this.Columns.Add ( ImageCol );

			return(ImageCol);	
		}

		#endregion grid helper methods

		#endregion methods

		#region dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			// The user settings object passed to Init is saved and disposed on every Dispose call,
			// whether or not disposing is true. The caller must therefore stop using it once the
			// grid is disposed.
			if ( this.m_oUserSettings != null )
			{
				this.m_oUserSettings.SaveSettings();
				this.m_oUserSettings.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion dispose

		#region Windows Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// alaFileGridView
			// 
			this.AllowDrop = true;
			this.AllowUserToResizeRows = false;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Windows Designer generated code
	}
}
