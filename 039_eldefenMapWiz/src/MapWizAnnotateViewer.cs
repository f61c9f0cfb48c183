using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using eldefen.Common;
using eldefen.Common.Controls;
using eldefen.Common.Imaging;
using eldefen.Common.Mapping;
using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;
using Atalasoft.Imaging;
#if MAPWIZ_VIEWER_LEGACY
using Atalasoft.Imaging.Drawing;
#endif
using Atalasoft.Imaging.WinControls;

namespace eldefen.MapWiz
{
	public abstract partial class MapWizAnnotateViewer : AnnotateViewer
	{
		public delegate void		AnnoViewerMapChangedEventHandler(object sender, AnnoViewerMapViewChangedArgs e);

		#region Constants

		protected const string					kXmlNodeBalloons	  = "Balloons";
		/// <summary>
		/// Used as an XPath step. The dots are part of the element name, not separators.
		/// </summary>
		protected const string					kXmlNodeBalloonsCollection = "Balloons.Collection.1";
		protected const string					kXmlNodeSymbols		  = "Symbols";
		protected const string					kXmlNodeSymbolsCollection = "Symbols.Collection.1";
		protected const string					kXmlNodePolygons      = "Polygons";
		protected const string					kXmlNodeLines		  = "Lines";

		protected const string					kXmlAttributeX			= "X";
		protected const string					kXmlAttributeY			= "Y";
		protected const string					kXmlAttributeLat		= "Lat";
		protected const string					kXmlAttributeLon		= "Lon";
		protected const string					kXmlAttributeBackColor	= "BackColor";
		protected const string					kXmlAttributeTextColor	= "TextColor";
		protected const string					kXmlAttributeLeft		= "Left";
		protected const string					kXmlAttributeTop		= "Top";
		protected const string					kXmlAttributeRight		= "Right";
		protected const string					kXmlAttributeBottom		= "Bottom";
		protected const string					kXmlAttributePropertyType = "PropertyType";
		protected const string					kXmlAttributeFontName		= "FontName";
		protected const string					kXmlAttributeFontSize		= "FontSize";
		protected const string					kXmlAttributeFontItalic		= "FontItalic";
		protected const string					kXmlAttributeFontStrikeThru = "FontStrikeThru";
		protected const string					kXmlAttributeFontUnderline	= "FontUnderline";
		protected const string					kXmlAttributeIcon		= "Icon";
		protected const string					kXmlAttributeIconName	= "IconName";
		protected const string					kXmlFillColor			= "FillColor";
		protected const string					kXmlLineColor			= "LineColor";
		protected const string					kXmlLineWidth			= "LineWidth";

		/// <summary>
		/// The default fan radius, in the same units as balloon positions. It is used when
		/// FanBalloonsClose gets 0 or NaN, and by StraightenBalloons.
		/// </summary>
		private	const double					m_dblFanRadius			  = 150D;

		#endregion

		#region Display Strings

		private const string kOrientation_North = "North";
		private const string kOrientation_East = "East";
		private const string kOrientation_South = "South";
		private const string kOrientation_West = "West";

		#endregion

		#region Flags

		/// <summary>
		/// A single value selects one layer in AddAnnotation. Combined values only matter for
		/// VisibleLayers.
		/// </summary>
		[Flags]
		public enum LayerType
		{
			None		= 0,
			Balloons	= 1,
			Icons		= 2,
			Lines		= 4,
			Highlights	= 8,
			All			= Balloons | Icons | Lines | Highlights
		}

		#endregion

		#region Member Variables

		protected	bool						m_bEnableUpdates;					// this is used to prohibit updates from happening when things become too animated

		protected bool						mbTrackLatLongChanges;
		protected bool						mbTrackBalloonChanges;

		protected	bool					mbAddLogo;
		protected	bool					mbAddCopyright;

		private		bool					mbAddMoveMode;
		private		bool					mbMouseCap;
		private		bool					mbShowAnnotationsWhenPanning;
		private		bool					mbSetAnnotationCoordinates;
		private		bool					mbMapLoadCompleted;
		private		bool					m_bPolyStarted;
		private		bool					m_bPolyFinished;
		private		bool					mbSetContextMenu;
		private		bool					mbSelectOnCreate = true;
		private		bool					mbAllowMoveAnnotations = true;
		private		bool					mbAllowMoveAnnotationTargets = true;
		private		bool					mbLockCursor;
		private		bool					mbZoomLevelChanging = false;

		private		AnnotationUI			m_annoPending;
		private		Size					m_szMap;
		protected	MapWizData				moMapWizData;

		private		Cursor					mcurDefault;
		private		Cursor					mcurNoMove;
		private		Cursor					mcurNoMoveTarget;

		private		Dictionary<AnnotationUI, GeoRectangle> m_AnnoCoords;
		private		Dictionary<CalloutAnnotation, PointF> m_CalloutTargetPositions;
		private		string					mszCurrentBalloonValue;

		protected	LayerType				mnVisibleLayers;
		protected	LayerAnnotation			moLayerBalloons;
		protected	LayerAnnotation			moLayerIcons;
		protected	LayerAnnotation			moLayerLines;
		protected	LayerAnnotation			moLayerHighlights;
		protected	LayerAnnotation			moLayerDashboard;

		protected	ContextMenuStrip		moAnnotationContextMenuStrip;
		private		ContextMenuStrip		m_mnuContextSave;

		private		ArrayList				m_aryKVPs;
		private		XmlNode					m_nodeKVP;
		private		bool					mbLoading;
		private		MapBrowser				m_MapBrowser;

		private		bool					m_bDashboardCreated;
		private		bool					m_bDashboardVisible;
		private		bool					m_bDashboardSuppressed;
		private		EmbeddedImageAnnotation	m_annoDashboardTop;
		private		EmbeddedImageAnnotation	m_annoDashboardSide;
		private		TextAnnotation			m_annoRoadButton;
		private		TextAnnotation			m_annoAerialButton;
		private		TextAnnotation			m_annoBirdseyeButton;
		private		TextAnnotation			m_annoLabelsButton;
		private		TextAnnotation			m_annoCompassN;
		private		TextAnnotation			m_annoCompassE;
		private		TextAnnotation			m_annoCompassS;
		private		TextAnnotation			m_annoCompassW;
		private		EmbeddedImageAnnotation	m_annoCompass;
		private		EmbeddedImageAnnotation	m_annoZoomInButton;
		private		EmbeddedImageAnnotation	m_annoZoomOutButton;
		private		EmbeddedImageAnnotation	m_annoRotateClockwiseButton;
		private		EmbeddedImageAnnotation	m_annoRotateCounterclockwiseButton;
		private		EmbeddedImageAnnotation	m_annoActiveMarkerRoad;
		private		EmbeddedImageAnnotation	m_annoActiveMarkerAerial;
		private		EmbeddedImageAnnotation	m_annoActiveMarkerBirdseye;
		private		EmbeddedImageAnnotation	m_annoActiveMarkerLabels;
		private		EmbeddedImageAnnotation	m_annoActiveMarkerLabelsDisabled;
		private		LineAnnotation			m_annoLabelDividerLeft;
		private		LineAnnotation			m_annoLabelDividerRight;
		private		int						m_nDashboardButtonXBorderPadding;
		private		int						m_nDashboardButtonYBorderPadding;
		private		MapBrowser.MapStyles	m_nMapStyle;
		private		string					m_szMapOrientation;
		private		bool					m_bArmstrongBirdsEyeLocked;
		private		bool					m_bArmstrongBirdsEyeEnabled;
		private		bool					m_bArmstrongLabelsEnabled;
		private		Cursor					m_curFinger;
		private		AnnotationImage			m_imgDashboardTop;
		private		AnnotationImage			m_imgDashboardTopSelected;
		private		AnnotationImage			m_imgDashboardSide;
		private		AnnotationImage			m_imgDashboardSideSelected;
		private		AnnotationImage			m_imgCompass;
		private		AnnotationImage			m_imgCompassSelected;
		private		AnnotationImage			m_imgZoomInEnabled;
		private		AnnotationImage			m_imgZoomInEnabledSelected;
		private		AnnotationImage			m_imgZoomInDisabled;
		private		AnnotationImage			m_imgZoomOutEnabled;
		private		AnnotationImage			m_imgZoomOutEnabledSelected;
		private		AnnotationImage			m_imgZoomOutDisabled;
		private		AnnotationImage			m_imgRotateClockwiseEnabled;
		private		AnnotationImage			m_imgRotateClockwiseEnabledSelected;
		private		AnnotationImage			m_imgRotateCounterclockwiseEnabled;
		private		AnnotationImage			m_imgRotateCounterclockwiseEnabledSelected;
		private		AnnotationImage			m_imgActiveMarker;
		private		AnnotationImage			m_imgActiveMarkerDisabled;
		private		bool					m_bDashboardZoomInEnabled;
		private		bool					m_bDashboardZoomOutEnabled;
		private		bool					m_bDashboardLabelsSelected;
		private		bool					m_bCursorInDashboard;
		private		Size					m_sizeDashboardSidebarNoBirdseye;
		private		Size					m_sizeDashboardSidebarBirdseye;
		private		Size					m_sizeCompassDirectionLabels;
		private		bool					m_bDashboardPanning;
		private		bool					m_bNoDashboard;
		private		RectangleAnnotation		m_annoFogLeft;
		private		RectangleAnnotation		m_annoFogRight;
		private		RectangleAnnotation		m_annoFogTop;
		private		RectangleAnnotation		m_annoFogBottom;

		#endregion

		#region Properties

		public event	EventHandler		AddMoveModeChanged;
		public event	AnnotationEventHandler	AnnotationDeleted;
		public event	AnnotationEventHandler	AnnotationTargetMoved;
		public event	EventHandler			AnnotationCreateAborted;
		public event	AnnoViewerMapChangedEventHandler MapViewChanged;
		public event	AnnoViewerMapChangedEventHandler MapOrientationChanged;
		public event	EventHandler			MapZoomIn;
		public event	EventHandler			MapZoomOut;
		public event	EventHandler			DashboardMouseUp;
		public event	EventHandler			BalloonCreated;

		/// <summary>
		/// Both entering and leaving the mode hide the annotation layers and turn off annotation
		/// moving. Leaving turns neither back on.
		/// </summary>
		[ DefaultValue( false ) , Browsable( false ) ]
		public bool AddMoveMode
		{
			get
			{
				return ( this.mbAddMoveMode );
			}
			set
			{
				if ( this.mbAddMoveMode != value )
				{
					this.mbAddMoveMode = value;
					// The event fires before the cursor and layer changes below, so handlers see
					// the new flag but the old cursor.
					this.OnAddMoveModeChanged( new EventArgs() );

					if ( value )
					{
						this.mbAddMoveMode = true;
						this.ShowAnnotationsWhenPanning = false;
						this.AllowMoveAnnotations = false;
						this.Cursor = Cursors.Cross;
					}
					else
					{
						this.mbAddMoveMode = false;
						this.ShowAnnotationsWhenPanning = false;
						this.AllowMoveAnnotations = false;
						this.Cursor = this.mcurDefault;
					}
				}
			}
		}

		[ Category( "Behavior" ) , DefaultValue( true ) ]
		public bool AllowMoveAnnotationTargets
		{
			get
			{
				return ( this.mbAllowMoveAnnotationTargets );
			}
			set
			{
				this.mbAllowMoveAnnotationTargets = value;
			}
		}

		[ Category( "Behavior" ) , DefaultValue( true ) ]
		public bool Loading
		{
			get { return mbLoading; }
			set { mbLoading = value; }
		}

		[ Category( "Behavior" ) , DefaultValue( true ) ]
		public bool AllowMoveAnnotations
		{
			get { return ( this.mbAllowMoveAnnotations ); }
			set { this.mbAllowMoveAnnotations = value; }
		}


		[ Browsable( false ) ]
		public bool AllowRotate
		{
			get
			{
				if ( this.Tool is TransformTool )
					return( ( ( TransformTool ) this.Tool).AllowRotate );
				else
					return( false );
			}
		}


		[ Browsable( false ) ]
		public bool AnnotationActive
		{
			get
			{
				if ( this.Tool is LiveCreateAnnotationTool )
					return( ( ( LiveCreateAnnotationTool ) this.Tool).AnnotationActive );
				else
					return( false );
			}
		}


		public ContextMenuStrip AnnotationContextMenuStrip
		{
			get
			{
				return ( moAnnotationContextMenuStrip );
			}
			set
			{
				moAnnotationContextMenuStrip = value;
			}
		}


		[ Browsable( false ) ]
		public bool AnnotationPending
		{
			get
			{
				return( this.m_annoPending != null );
			}
		}

		[ Category( "Appearance" ) , DefaultValue( typeof( Cursor ), "Hand" ) ]
		public Cursor BirdsEyeNoMoveCursor
		{
			get
			{
				return( this.m_curFinger );
			}
			set
			{
				this.m_curFinger = value;
			}
		}

		/// <summary>
		/// While unlocked, get returns DefaultCursor rather than the last cursor set. While locked,
		/// set is ignored and get returns the cursor in effect.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if ( mbLockCursor )
					return( base.Cursor );
				else
					return( this.mcurDefault );
			}
			set
			{
				if ( !mbLockCursor )
					base.Cursor = value;
			}
		}

		public MapBrowser MapBrowser
		{
			get
			{
				return ( this.m_MapBrowser );
			}
			set
			{
				this.m_MapBrowser = value;
			}
		}

		[ Browsable( false ) ,
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Cursor DefaultCursor
		{
			get
			{
				return( this.mcurDefault );
			}
			set
			{
				this.mcurDefault = value;
			}
		}

		[ Browsable( false ) ]
		public bool EditMode
		{
			get
			{
				if ( this.Tool is LiveCreateAnnotationTool )
					return( ( ( LiveCreateAnnotationTool ) this.Tool).EditMode);
				else
					return( false );
			}
		}

		[ DefaultValue( true ), Browsable( false ) ]
		public bool EnableUpdates
		{
			get { return this.m_bEnableUpdates; }
			set { this.m_bEnableUpdates = value; }
		}
		
		[ DefaultValue( false ) , Browsable( false ) ]
		public bool MapLoadCompleted
		{
			get
			{
				return ( this.mbMapLoadCompleted );
			}
			set
			{
				if ( this.mbMapLoadCompleted != value )
				{
					this.mbMapLoadCompleted = value;
				}
			}
		}


		[ Browsable( false ) ,
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Size MapSize
		{
			get
			{
				return( this.m_szMap );
			}
			set
			{
				this.m_szMap = value;
			}
		}

#if MAPWIZ_VIEWER_LEGACY
		[ Browsable( false ) ,
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public MapBrowser.MapStyles MapStyle
		{
			get
			{
				return this.m_nMapStyle;
			}
			set
			{
				if ( this.m_nMapStyle != value )
				{
					this.ChangeMapView( value );
					this.DashboardRefresh();
				}
			}
		}
#endif

		
		[Browsable( false ) , DefaultValue( false ) ]
		public bool MouseCaptured
		{
			get
			{
				return ( this.mbMouseCap );
			}
			set
			{
				if ( this.mbMouseCap != value )
				{
					this.mbMouseCap = value;
				}
			}
		}

		/// <summary>
		/// False hides the four annotation layers regardless of VisibleLayers. True re-shows only
		/// the layers whose bit is set in mnVisibleLayers. The dashboard layer is never touched.
		/// </summary>
		public bool ShowAnnotationsWhenPanning
		{
			get
			{
				return( this.mbShowAnnotationsWhenPanning );
			}
			set
			{
				try
				{
					this.mbShowAnnotationsWhenPanning = value;

					if ( !this.mbShowAnnotationsWhenPanning )
					{
						if ( this.moLayerBalloons != null )
							this.moLayerBalloons.Visible = false;
						
						if ( this.moLayerHighlights != null )
							this.moLayerHighlights.Visible = false;

						if ( this.moLayerIcons != null )
							this.moLayerIcons.Visible = false;

						if ( this.moLayerLines != null )
							this.moLayerLines.Visible = false;

					}
					else
					{
						if ( ( this.mnVisibleLayers & LayerType.Balloons ) == LayerType.Balloons )
							if ( this.moLayerBalloons != null )
								this.moLayerBalloons.Visible = true;

						if ( ( this.mnVisibleLayers & LayerType.Highlights ) == LayerType.Highlights )
							if ( this.moLayerHighlights != null )
								this.moLayerHighlights.Visible = true;

						if ( ( this.mnVisibleLayers & LayerType.Icons ) == LayerType.Icons )
							if ( this.moLayerIcons != null )
								this.moLayerIcons.Visible = true;

						if ( ( this.mnVisibleLayers & LayerType.Lines ) == LayerType.Lines )
							if ( this.moLayerLines != null )
								this.moLayerLines.Visible = true;

					}
				}
				catch ( Exception ex )
				{
					eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
					errorhandler.MapWiz("ShowAnnotationsWhenPanning", ex);
				}
			}
		}
		
		/// <summary>
		/// Once the dashboard has been created, every read sets the flag, and from then on it
		/// always returns true.
		/// </summary>
		public bool ZoomLevelChanging
		{
			get 
			{
				if (m_bDashboardCreated)
					mbZoomLevelChanging = true;

				return mbZoomLevelChanging;
			}
			set { mbZoomLevelChanging = value; }
		}

		public MapWizData MapWizData
		{
			set { moMapWizData = value; }
		}

		#endregion

		#region Coordinate Conversion

		public abstract PointF LatLongToPoint( GeoCoordinate latlong );

		public abstract GeoCoordinate PointToLatLong( PointF point );

		#endregion

		#region Constructors and Destructors

		public MapWizAnnotateViewer()
		{
			this.InitializeComponent();

			this.moLayerBalloons   = null;
			this.moLayerDashboard  = null;
			this.moLayerHighlights = null;
			this.moLayerIcons	   = null;
			this.moLayerLines	   = null;

			this.mbAddLogo		= true;
			this.mbAddCopyright = true;

			this.m_annoFogLeft   = null;
			this.m_annoFogRight  = null;
			this.m_annoFogTop    = null;
			this.m_annoFogBottom = null;

			this.m_AnnoCoords		= new Dictionary<AnnotationUI, GeoRectangle>();
			this.m_szMap			= new System.Drawing.Size( 0, 0 );
			this.mbLoading			= true;

			this.moAnnotationContextMenuStrip	= null;
			this.mbSetContextMenu				= false;

			this.MouseDown		+= new MouseEventHandler( this.MapWizAnnotateViewer_MouseDown );
			this.MouseMove		+= new MouseEventHandler( this.MapWizAnnotateViewer_MouseMove );
			this.MouseUp		+= new MouseEventHandler( this.MapWizAnnotateViewer_MouseUp );
			this.MouseClick     += new MouseEventHandler( this.MapWizAnnotateViewer_MouseClick );
			this.Scrolling		+= new ScrollingEventHandler( this.MapWizAnnotateViewer_Scrolling );
			this.ScrollChanged  += new ScrollChangedEventHandler( this.MapWizAnnotateViewer_ScrollChanged );
		}
		
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion

		#region Dashboard
		public bool PointIntersectsDashboard( Point pt )
		{
			return false;
		}


		public void CreateDashboard()
		{
		}


		public void DashboardRefresh()
		{
		}

		
		public Region DashboardRegion
		{
			get
			{
				return null;
			}
		}
	
		#endregion

		#region Event Handlers
		private void MapWizAnnotateViewer_MouseDown(Object sender, MouseEventArgs e)
		{
		}
		private void MapWizAnnotateViewer_MouseUp(object sender, MouseEventArgs e)
		{
		}
		private void MapWizAnnotateViewer_MouseClick(object sender, MouseEventArgs e)
		{
		}
		private void MapWizAnnotateViewer_MouseMove(Object sender, MouseEventArgs e)
		{
		}
		#endregion

		#region Dashboard
		/// <summary>
		/// Unlike the zoom button setters, this does not check the dashboard annotations for null.
		/// It may only be set once they exist.
		/// </summary>
		public bool ArmstrongBirdsEyeLocked
		{
			get { return ( this.m_bArmstrongBirdsEyeLocked ); }
			set 
			{ 
				if ( this.m_bArmstrongBirdsEyeLocked != value )
				{
					this.m_bArmstrongBirdsEyeLocked = value;

					// While bird's-eye is not enabled, the selected images and the bird's-eye
					// button are shown whichever way the lock changed.
					if ( !this.m_bArmstrongBirdsEyeEnabled )
					{
						this.m_annoDashboardTop.Image	 = this.m_imgDashboardTopSelected; 
						this.m_annoDashboardSide.Image   = this.m_imgDashboardSideSelected;
						this.m_annoBirdseyeButton.Visible = true;
					}
					else
					{
						if ( !this.m_bArmstrongBirdsEyeLocked )
						{
							this.m_annoDashboardTop.Image  = this.m_imgDashboardTop;
							this.m_annoDashboardSide.Image = this.m_imgDashboardSide; 
							this.m_annoBirdseyeButton.Visible = false;
						}
						else
						{
							this.m_annoBirdseyeButton.Visible = true;
						}
					}
				}
			}
		}

		public bool DashboardSuppressed
		{
			get { return ( this.m_bDashboardSuppressed ); }
			set { this.m_bDashboardSuppressed = value; }
		}

		public bool DashboardVisible
		{
			get { return ( this.m_bDashboardVisible ); }
			set 
			{ 
				this.m_bDashboardVisible = value; 
			}
		}

		/// <summary>
		/// Gets or sets the ZoomInEnabled value.  Setting this value also
		/// changes the annotation that represents the ZoomIn button and will
		/// assign the appropriate image.
		/// </summary>
		public bool DashboardZoomInEnabled
		{
			get { return ( this.m_bDashboardZoomInEnabled ); }
			set 
			{
				if ( this.m_bDashboardZoomInEnabled != value )
				{
					this.m_bDashboardZoomInEnabled = value;

					// If the button does not exist yet, only the flag changes. The image is not
					// updated.
					if ( this.m_annoZoomInButton != null )
					{
						if ( this.m_bDashboardZoomInEnabled )
						{
							this.m_annoZoomInButton.Image = this.m_imgZoomInEnabled;
						}
						else
						{
							this.m_annoZoomInButton.Image = this.m_imgZoomInDisabled;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the ZoomOutEnabled value.  Setting this value also
		/// changes the annotation that represents the ZoomOut button and will
		/// assign the appropriate image.
		/// </summary>
		public bool DashboardZoomOutEnabled
		{
			get { return ( this.m_bDashboardZoomOutEnabled ); }
			set 
			{ 
				if ( this.m_bDashboardZoomOutEnabled != value )
				{
					this.m_bDashboardZoomOutEnabled = value;

					if ( this.m_annoZoomOutButton != null )
					{
						if ( this.m_bDashboardZoomOutEnabled )
						{
							this.m_annoZoomOutButton.Image = this.m_imgZoomOutEnabled;
						}
						else
						{
							this.m_annoZoomOutButton.Image = this.m_imgZoomOutDisabled;
						}
					}
				}
			}
		}

		public void DashboardLabelsToggle()
		{
		}

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// m_nMapStyle is updated before the size lookup. North and South request North; any other
		/// orientation, including null, requests West.
		/// </summary>
		private void ChangeMapView( MapBrowser.MapStyles MapStyle )
		{
			MapBrowser.MapStyles nMapStyleCurrent;
			Size sizeCurrentCenter;
			Size sizeNewCenter;
			Size sizeNewMap;
			int nWidthScroll;
			int nHeightScroll;

			if ( this.DisplaySize.Width > this.ImageSize.Width )
				nWidthScroll = this.DisplaySize.Width;
			else
				nWidthScroll = this.ImageSize.Width;

			if ( this.DisplaySize.Height > this.ImageSize.Height )
				nHeightScroll = this.DisplaySize.Height;
			else
				nHeightScroll = this.ImageSize.Height;

			nMapStyleCurrent = this.m_nMapStyle; 
			this.m_nMapStyle = MapStyle;
			sizeCurrentCenter = new Size( this.DisplayCenterPoint );
			sizeNewCenter = new Size( 0, 0 );

			sizeNewMap    =  ProdMap.GetMapSize( ((WizardMainDMV)WizardMain.Instance).Config.FFD, MapStyle,
								( this.m_szMapOrientation == kOrientation_North || this.m_szMapOrientation == kOrientation_South ? MapBrowser.MapOrientation.North : MapBrowser.MapOrientation.West ) );

			// When the new style has the same map size, nothing else changes: the layer size and
			// the centre stay as they are.
			if ( ( this.MapSize.Width != sizeNewMap.Width ) || ( this.MapSize.Height != sizeNewMap.Height ) )
			{
				switch ( MapStyle )
				{
					case MapBrowser.MapStyles.Road     : sizeNewCenter = MapBrowser.GlobRoadCenter;
						break;
					case MapBrowser.MapStyles.Aerial   : sizeNewCenter = MapBrowser.GlobAerialCenter;
						break;
					case MapBrowser.MapStyles.BirdsEye : sizeNewCenter = MapBrowser.GlobBirdsEyeCenter;
						break;
				}

				switch ( nMapStyleCurrent )
				{
					case MapBrowser.MapStyles.Road     : sizeCurrentCenter = MapBrowser.GlobRoadCenter;
						break;
					case MapBrowser.MapStyles.Aerial   : sizeCurrentCenter = MapBrowser.GlobAerialCenter;
						break;
					case MapBrowser.MapStyles.BirdsEye : sizeCurrentCenter = MapBrowser.GlobBirdsEyeCenter;
						break;
				}

				// since the Width and Height publics still point to the
				// original values, we need to temporarily change 
				// ImageSize here since the conversions         

				if ( Picture.Layers.Count > 0 )
					this.Picture.Layers[0].Width = sizeNewMap.Width;

				if ( Picture.Layers.Count > 0 )
					this.Picture.Layers[0].Height = sizeNewMap.Height;

				this.MapSize = new Size( sizeNewMap.Width, sizeNewMap.Height );

				this.DisplayCenterPoint = new Point( sizeNewCenter.Width, sizeNewCenter.Height );
			}

		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Changes the map orientaion that is returned from the 
		/// ProdMap.GetStreetMap methods.  Note that the map image orientation
		/// remains unchanged, only the orientation in which the map is
		/// requested.
		/// </summary>
		/// <param name="szMapOrientation"></param>
		private void ChangeMapOrientation( string szMapOrientation )
		{
			Size sizeCurrentCenter;
			Size sizeNewCenter;
			Size sizeNewMapNorth;
			Size sizeNewMapWest;
			Size sizeNewMap;
			int nWidthScroll;
			int nHeightScroll;
			bool bLockScrollEvents;
			bool bMapChanged;

			// Read the displayed size                      
 
			if ( this.DisplaySize.Width > this.ImageSize.Width )
				nWidthScroll = this.DisplaySize.Width;
			else
				nWidthScroll = this.ImageSize.Width;

			if ( this.DisplaySize.Height > this.ImageSize.Height )
				nHeightScroll = this.DisplaySize.Height;
			else
				nHeightScroll = this.ImageSize.Height;

			// Read the displayed center point              

			sizeCurrentCenter = new Size( this.DisplayCenterPoint );

			// Set new center point by map style            
 
			 switch ( this.m_nMapStyle )
			{
				case MapBrowser.MapStyles.Road     : sizeNewCenter = MapBrowser.GlobRoadCenter;
					break;

				case MapBrowser.MapStyles.Aerial   : sizeNewCenter = MapBrowser.GlobAerialCenter;
					break;

				case MapBrowser.MapStyles.BirdsEye : sizeNewCenter = MapBrowser.GlobBirdsEyeCenter;
					break;
			}

			// Read the new size for the requested orientation at the
			// current map style                             

			sizeNewMapNorth =  ProdMap.GetMapSize( ((WizardMainDMV)WizardMain.Instance).Config.FFD, this.m_nMapStyle, MapBrowser.MapOrientation.North );
			sizeNewMapWest  =  ProdMap.GetMapSize( ((WizardMainDMV)WizardMain.Instance).Config.FFD, this.m_nMapStyle, MapBrowser.MapOrientation.West );

			// Assign the new requested map orientation                 

			switch ( szMapOrientation )
			{
				case kOrientation_North :
				case kOrientation_South :
					this.m_szMapOrientation = kOrientation_North;
					sizeNewMap = new Size( sizeNewMapWest.Width, sizeNewMapWest.Height );
					break;

				case kOrientation_East  :
				case kOrientation_West  :
					this.m_szMapOrientation = kOrientation_West;
					sizeNewMap = new Size( sizeNewMapNorth.Width, sizeNewMapNorth.Height );
					break;

				// Any other string leaves the stored orientation unchanged, and the zero size
				// counts as a change unless MapSize is already 0×0.
				default : 
					sizeNewMap = new Size( 0, 0 );
					break;
			}

			// map must be refreshed if the dimensions are different        

			bMapChanged = ( ( this.MapSize.Width != sizeNewMap.Width ) || ( this.MapSize.Height != sizeNewMap.Height ) );

			if ( bMapChanged )
			{
				switch ( this.m_nMapStyle )
				{
					case MapBrowser.MapStyles.Road     : sizeNewCenter = MapBrowser.GlobRoadCenter;
						break;
					case MapBrowser.MapStyles.Aerial   : sizeNewCenter = MapBrowser.GlobAerialCenter;
						break;
					case MapBrowser.MapStyles.BirdsEye : sizeNewCenter = MapBrowser.GlobBirdsEyeCenter;
						break;
				}
			}

		}
#endif

		private void MapWizAnnotateViewer_Scrolling( object sender, Atalasoft.Imaging.WinControls.ScrollEventArgs e )
		{
		}

		private void MapWizAnnotateViewer_ScrollChanged( object sender, Atalasoft.Imaging.WinControls.ScrollEventArgs e )
		{
		}

		#endregion

		#region Annotations
		/// <summary>
		/// Type must be a single flag. None, All or any combination matches no case, and nothing is
		/// added. A null annotation still causes the layer to be created.
		/// </summary>
		public void AddAnnotation( LayerType Type, AnnotationUI annotation )
		{
			LayerAnnotation layer;

			layer = null;

			switch ( Type )
			{
				case LayerType.None       :
					break;

				case LayerType.Balloons   :
					if ( this.moLayerBalloons == null )
					{
						layer = this.moLayerBalloons = this.AddLayer();
					}
					else
					{
						layer = this.moLayerBalloons;
					}
					break;

				case LayerType.Highlights :
					if ( this.moLayerHighlights == null )
					{
						layer = this.moLayerHighlights = this.AddLayer();
					}
					else
					{
						layer = this.moLayerHighlights;
					}
					break;

				case LayerType.Icons      :
					if ( this.moLayerIcons == null )
					{
						layer = this.moLayerIcons = this.AddLayer();
					}
					else
					{
						layer = this.moLayerIcons;
					}
					break;

				case LayerType.Lines      :
					if ( this.moLayerLines == null )
					{
						layer = this.moLayerLines = this.AddLayer();
					}
					else
					{
						layer = this.moLayerLines;
					}
					break;
			}

			if ( ( layer != null ) && ( annotation != null ) )
			{
				this.CreateAnnotation( layer, annotation, CreateAnnotationMode.FromCode );
			}
		}

#if MAPWIZ_VIEWER_LEGACY
		public void AddBalloon( MapWizData oMapWizData, PropAddrBase oProperty )
		{
			if ( this.moLayerBalloons == null )
			{
				this.moLayerBalloons = this.AddLayer();
			}

			// No LocationF is set here. The balloon's target and coordinates come from the
			// property's lat/long through TargetPositionChanged.
			CalloutAnnotation oCalloutAnnotation = new CalloutAnnotation(oMapWizData.Pin);

			oCalloutAnnotation.Changed += new ChangingEventHandler( this.Balloon_PropertyChanging );
			oCalloutAnnotation.DoubleClick += new EventHandler( this.Balloon_DoubleClick );

			this.CreateAnnotation( this.moLayerBalloons, oCalloutAnnotation, CreateAnnotationMode.FromCode );
			
			this.TargetPositionChanged( oCalloutAnnotation, oProperty, new GeoCoordinate( oProperty.Latitude, oProperty.Longitude ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public void AddMoveBalloon( MapWizData oMapWizData, Point ptTargetPosition, PropAddrBase oProperty )
		{
			CalloutAnnotation oCalloutAnnotation;

			if ( this.moLayerBalloons == null )
			{
				this.moLayerBalloons = this.AddLayer();
			}

			oCalloutAnnotation = new CalloutAnnotation(oMapWizData.Pin);

			oCalloutAnnotation.Changed += new ChangingEventHandler( this.Balloon_PropertyChanging );
			oCalloutAnnotation.DoubleClick += new EventHandler( this.Balloon_DoubleClick );
			// Unlike AddBalloon, this skips TargetPositionChanged, so RecordKey, lat/long and text
			// are not updated.
			oCalloutAnnotation.LocationF = ptTargetPosition;

			this.CreateAnnotation( this.moLayerBalloons, oCalloutAnnotation, CreateAnnotationMode.FromCode );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Throws ApplicationException when propaddr is null. Otherwise the target point is the
		/// property's lat/long converted to map coordinates.
		/// </summary>
		public CalloutAnnotation CreateBalloonAnnotation( PropAddrBase propaddr, PropStyle propstyle, bool bSelect )
		{
			CalloutAnnotation balloon;
			PointF maptargetpoint;

			if ( propaddr != null )
			{
				maptargetpoint = this.LatLongToPoint( new GeoCoordinate( propaddr.Latitude, propaddr.Longitude ) );
				balloon = this.CreateBalloonAnnotation( propaddr, propstyle, maptargetpoint, bSelect );
			}
			else
			{
				throw new ApplicationException( "Could Not Load Annotation, PropAddrBase Was NULL" );
			}

			return( balloon );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The pin comes from moMapWizData. The write-only MapWizData property must be set before
		/// any balloon is created this way.
		/// </summary>
		public CalloutAnnotation CreateBalloonAnnotation( PropAddrBase propaddr, PropStyle propstyle, PointF ptTargetPosition, bool bSelect )
		{
			if ( this.moLayerBalloons == null )
			{
				this.moLayerBalloons = this.AddLayer();
			}

			CalloutAnnotation annotation = new CalloutAnnotation(moMapWizData.Pin); 

			annotation.Changed += new ChangingEventHandler( this.Balloon_PropertyChanging ); 
			annotation.DoubleClick += new EventHandler( this.Balloon_DoubleClick ); 
			
			this.CreateAnnotation( this.moLayerBalloons, annotation, CreateAnnotationMode.FromCode ); 
			
			// The location is set after the annotation joins the layer. A null propstyle keeps the
			// default frame and arrow.
			annotation.LocationF = ptTargetPosition; 

			if ( propstyle != null )
			{
				annotation.FrameStyle = propstyle.FrameStyle;
				annotation.ArrowStyle = propstyle.ArrowStyle;
			}

			annotation.RotationAngle = 0F;

			// bSelect only refreshes the grips. It does not add the balloon to the selection.
			if ( bSelect )
				annotation.UpdateGrips();

			return annotation ;
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public CalloutAnnotation CreateBalloonAnnotation( PropAddrBase propaddr, PropStyle propstyle )
		{
			return( this.CreateBalloonAnnotation( propaddr, propstyle, true ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public CalloutAnnotation CreateBalloonAnnotation( PropAddrBase propaddr, PropStyle propstyle, PointF ptTargetPosition )
		{
			return( this.CreateBalloonAnnotation( propaddr, propstyle, ptTargetPosition, true ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Returns null when the hook supplies no annotation, or when any later step throws. Any
		/// exception is logged, not rethrown.
		/// </summary>
		protected CalloutAnnotation LoadLegacyXML_BalloonCreate( XmlNode nodeObject, PropStyle oPropertyStyle, PropAddrBase oPropertyBase )
		{
			CalloutAnnotation oCalloutAnnotation;
			PointF ptTargetPosition;
			PointF ptLocation;
			SizeF oAnnoSize;

			oCalloutAnnotation		= null;
			ptTargetPosition		= new PointF( 0F, 0F );
			ptLocation				= new PointF( 0F, 0F );
			oAnnoSize				= new SizeF( 0F, 0F );

			try
			{
				this.LoadLegacyXML_BalloonGetAnnotation( nodeObject, ref oCalloutAnnotation, ref oPropertyStyle );

				// The base hook leaves the annotation null, so nothing loads here unless a
				// subclass overrides LoadLegacyXML_BalloonGetAnnotation.
				if ( oCalloutAnnotation == null )
					return( oCalloutAnnotation );

				oCalloutAnnotation.Changed += new ChangingEventHandler( this.Balloon_PropertyChanging );
				oCalloutAnnotation.DoubleClick += new EventHandler( this.Balloon_DoubleClick );

				// The annotation is added to the balloon layer before its position, size and text
				// are applied.
				this.CreateAnnotation( this.moLayerBalloons, oCalloutAnnotation, CreateAnnotationMode.FromCode );

				this.LoadLegacyXML_BalloonGetPosition( nodeObject, oCalloutAnnotation, ref ptTargetPosition, ref ptLocation, ref oAnnoSize );

				oCalloutAnnotation.ExtendedLayerData.TargetPoint	= ptTargetPosition;
				oCalloutAnnotation.LocationF		= ptLocation;
				oCalloutAnnotation.FrameStyle.Size	= oAnnoSize;
				oCalloutAnnotation.ArrowStyle.Style	= ArrowHeadStyle.ArroesShape;

				this.TargetPositionChanged( oCalloutAnnotation, oPropertyBase );

				oCalloutAnnotation.UpdateGrips();
			}
			catch ( Exception ex )
			{
				eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
				errorhandler.MapWiz( "LoadLegacyXML_BalloonCreate", ex );
				oCalloutAnnotation = null;
			}

			return( oCalloutAnnotation );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Subclasses create the callout here and may replace the style through the ref parameter.
		/// The base version leaves both unchanged.
		/// </summary>
		protected virtual void LoadLegacyXML_BalloonGetAnnotation( XmlNode nodeObject, ref CalloutAnnotation oCalloutAnnotation, ref PropStyle oPropertyStyle )
		{
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The base version leaves the target, location and size at zero.
		/// </summary>
		protected virtual void LoadLegacyXML_BalloonGetPosition( XmlNode nodeObject, CalloutAnnotation oCalloutAnnotation, ref PointF ptTargetPosition, ref PointF ptLocation, ref SizeF oSizeF )
		{
		}
#endif

		protected virtual PointF LoadLegacyXML_GetPointF( XmlNode nodeObject, LayerType nLayerType )
		{
			return ( new PointF() );
		}

		protected virtual PointF LoadLegacyXML_GetTopLeft( XmlNodeList oChildNodes )
		{
			return ( new PointF() );
		}

		#endregion

		#region Annotation Methods

#if MAPWIZ_VIEWER_LEGACY
		public SizeF CalcAnnotationSize( PropAddrBase propaddr, AnnotationFont fontAnno )
		{
			return ( this.CalcAnnotationSize( propaddr, fontAnno, false ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Measures the balloon text on a throwaway callout that is never added to a layer. Returns
		/// 0×0 when fontAnno is null. propaddr must be non-null otherwise.
		/// </summary>
		public SizeF CalcAnnotationSize( PropAddrBase propaddr, AnnotationFont fontAnno, bool bEmulateLoading )
		{
			SizeF sizeReturn;
			CalloutAnnotation oCalloutAnnotation;
			CalloutAnnotation oCalloutAnnotationDupe;

			sizeReturn = new SizeF( 0, 0 );

			if ( fontAnno != null )
			{
				oCalloutAnnotation = new CalloutAnnotation(moMapWizData.Pin); 
				oCalloutAnnotation.Changed += new ChangingEventHandler( this.Balloon_PropertyChanging ); 

				if ( ( fontAnno != null ) && ( oCalloutAnnotation != null ) )
				{
					oCalloutAnnotation.ContentAlignment = ContentAlignment.MiddleCenter;
					oCalloutAnnotation.BackColor = fontAnno.BackColor;
					oCalloutAnnotation.ForeColor = fontAnno.TextColor;
					oCalloutAnnotation.Data = propaddr.GetMapBalloonText( bEmulateLoading );

					// The callout's own font is disposed before being replaced, so only the font
					// built from fontAnno remains in use.
					oCalloutAnnotation.Font.Dispose();
					oCalloutAnnotation.Font = new Font( fontAnno.Name, fontAnno.Size, fontAnno.Style );

					// AnnotationPending reports true only while the measurement runs.
					this.m_annoPending = oCalloutAnnotation;

					sizeReturn = ( ( TextObject ) oCalloutAnnotation.ContentAnnotation).MeasureText();

					this.m_annoPending = null;
				}
			}

			return sizeReturn;
		}
#endif


		public FreehandAnnotation CreateFreehandAnnotation()
		{
			if ( this.moLayerLines == null )
				this.moLayerLines = this.AddLayer();

			FreehandAnnotation annotation;
			annotation = new FreehandAnnotation( new PointF( 0, 0 ) );
			this.CreateAnnotation( this.moLayerLines, annotation, CreateAnnotationMode.FromCode );
			return ( annotation );
		}
		
#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Only an empty path is skipped. The icon is placed at (0,0) on the icon layer, which is
		/// created on first use.
		/// </summary>
		public void CreateIconAnnotation( string szSymbolPath )
		{
			if ( szSymbolPath != "" )
			{
				if ( this.moLayerIcons == null )
					this.moLayerIcons = this.AddLayer();
				
				EmbeddedImageAnnotation imageanno;
				IconPropDisp iconprop;

				iconprop = new IconPropDisp( szSymbolPath );
				Image image;
				image = iconprop.Image;
				imageanno = new EmbeddedImageAnnotation( ( AnnotationImage ) ( image ), new PointF( 0, 0 ) );

				this.CreateAnnotation( this.moLayerIcons, imageanno, CreateAnnotationMode.FromCode );
			}
		}
#endif


		public PolygonAnnotation CreatePolyHighlightAnnotation( Color oFillColor, Color oOutlineColor, int nOutlineWidth )
		{
			PolygonAnnotation oPolyAnnotation = null;

			if ( this.moLayerHighlights == null )
				this.moLayerHighlights = this.AddLayer();

			oPolyAnnotation = new PolygonAnnotation( oFillColor, nOutlineWidth, oOutlineColor );
			this.CreateAnnotation( this.moLayerHighlights, oPolyAnnotation, CreateAnnotationMode.FromCode );

			return ( oPolyAnnotation );
		}

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The shared selected line annotation is deselected only when the line layer exists.
		/// </summary>
		public void DeselectAllAnnotations()
		{
			if ( moLayerLines != null )
			{
				if ( WizardMain.Instance.GlobEditSelectedLineAnnotation != null )
					WizardMain.Instance.GlobEditSelectedLineAnnotation.Selected = false;
			}

			DeselectAll();
		}
#endif

		/// <summary>
		/// Removes the annotation from the first layer that contains it. For a callout, its tip
		/// annotation is also removed from the balloon layer, which must then exist.
		/// </summary>
		public void DeleteAnnotation( AnnotationUI oAnnotation )
		{
			this.m_bEnableUpdates = false;

			AnnotationUICollection oAnnotationUICollection;

			for ( int i = 0; i < this.Annotations.Layers.Count; i++ )
			{
				oAnnotationUICollection = this.Annotations.Layers[i].Annotations;

				if ( oAnnotationUICollection.Contains( oAnnotation ) )
				{
					oAnnotationUICollection.Remove( oAnnotation );
					break;
				}
			}

			if ( this.CheckForCallout( oAnnotation ) )
			{
				oAnnotationUICollection = this.moLayerBalloons.Annotations;
				oAnnotationUICollection.Remove( ( ( CalloutAnnotation ) oAnnotation ).TipAnnotation );
			}
			this.m_bEnableUpdates  = true;
		}
		
#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Callouts are never deleted here, because they are filtered out while candidates are
		/// collected.
		/// </summary>
		public void DeleteSelectedAnnotations()
		{
			this.m_bEnableUpdates = false;

			AnnotationUICollection annotationUICollection;
			List<AnnotationUI> lstAnnotation;

			// Candidates are gathered into a separate list first, so the selection and layer
			// collections are not modified while they are being enumerated.
			lstAnnotation = new List<AnnotationUI>();

			if ( this.Selection != null)
				if ( this.Selection.Selected != null )
					if ( this.Selection.Selected.Count > 0 )
						foreach ( AnnotationUI selectedannotation in this.Selection.Selected )
						{
							if ( selectedannotation != null )
							{
								foreach ( LayerAnnotation layer in this.Annotations.Layers )
								{
									annotationUICollection = layer.Annotations;

									if ( annotationUICollection.Contains( selectedannotation ) )
									{
										if ( !this.CheckForCallout( selectedannotation ) )
										{
											lstAnnotation.Add( selectedannotation );
										}
									}
								}
							}
						}

			if ( lstAnnotation != null )
			{
				// The selection is cleared before removal. Selected callouts end up deselected but
				// kept.
				this.Selection.Clear();

				foreach ( AnnotationUI selectedannotation in lstAnnotation )
				{
					if ( selectedannotation != null )
					{
						foreach ( LayerAnnotation oLayerAnnotation in this.Annotations.Layers )
						{
							annotationUICollection = oLayerAnnotation.Annotations;

							if ( annotationUICollection.Contains( selectedannotation ) )
							{
								if ( this.CheckForCallout( selectedannotation ) )
								{
									if ( WizardMain.Instance.GlobEditSelectedBalloonAnnotation == null )
									{
										annotationUICollection = this.moLayerBalloons.Annotations;
										annotationUICollection.Remove( ( ( CalloutAnnotation ) selectedannotation ).TipAnnotation );
									}
								}

								annotationUICollection.Remove( selectedannotation );
								break;
							}
						}
					}
				}
			}

			this.m_bEnableUpdates  = true;
		}
#endif

		/// <summary>
		/// The current tool stays installed. Use ExitEditMode to switch to selection.
		/// </summary>
		public void ExitCreateMode()
		{
			if ( this.Tool is LiveCreateAnnotationTool )
				( ( LiveCreateAnnotationTool ) this.Tool).abortCreateCommand();
			else
				if ( this.Tool is EditPolygonTool )
				( ( EditPolygonTool ) this.Tool).Abort();
		}
		public void ExitEditMode( bool bForceEditMode )
		{
			AnnotationTools oAnnotationParent;
			
			// The current tool is captured before the selection tool replaces it, so Abort runs on
			// a tool that is no longer installed.
			oAnnotationParent = this.Tool;
			this.Tool = new AnnotationSelectionTool();
			if ( oAnnotationParent is LiveCreateAnnotationTool )
				( ( LiveCreateAnnotationTool ) oAnnotationParent).Abort();
			else
				if ( oAnnotationParent is EditPolygonTool )
				( ( EditPolygonTool ) oAnnotationParent).Abort();

		}


#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Arranges the balloons on a circle around ptCenter, or around the first balloon's
		/// location when bCenterOnSubject is set. Returns false after clearing every annotation
		/// layer when a move reports no change or the radius reaches the client height.
		/// </summary>
		public bool FanBalloonsClose( PointF ptCenter, int nRadiusAdjustmentIncrement, double dDefaultRadius, bool bQuitOnFail, bool bCenterOnSubject, int nPercentAmount )
		{
			AnnotationUICollection layerballoons;
			CalloutAnnotation calloutanno;

			PointF ptTargetPosition;
			PointF ptOffsetCenter;
			PointF ptNewTargetPosition;

			SizeF sizeFrame;
			SizeF[] sizeArray;

			SizeF sizePerimeter;

			int ndegrees;
			int ncount;
			int ndegreesincrement;
			int nindex;
			int nadjustcount;
			int nCheckCount;

			double dblRadiusAdjustmentValue;
			double dblRadius;
			double dblAdjustedRadius;

			// The balloon layer must exist. With bCenterOnSubject it must also hold at least one
			// annotation, because element 0 is read.
			layerballoons = this.moLayerBalloons.Annotations;
			
			// A radius of zero or NaN falls back to m_dblFanRadius, which is 150.
			if ( ( dDefaultRadius == 0D ) || ( double.IsNaN( dDefaultRadius ) ) )
				dblRadius = m_dblFanRadius;
			else
				dblRadius = dDefaultRadius;

			dblAdjustedRadius = dblRadius;
			nadjustcount = 0;
			nCheckCount = 0;
			sizePerimeter = new SizeF( 0F, 0F );

			if ( bCenterOnSubject )
			{
				if ( layerballoons[ 0 ] is CalloutAnnotation )
					ptOffsetCenter = ( ( CalloutAnnotation ) layerballoons[ 0 ] ).LocationCopy;
				else
					ptOffsetCenter = ptCenter;
			}
			else
				ptOffsetCenter = ptCenter;

			do
			{
				dblAdjustedRadius = dblRadius + ( nRadiusAdjustmentIncrement * nadjustcount );
				ncount = 0;
				
				ptTargetPosition = new System.Drawing.PointF( ( float ) (( this.ClientSize.Width / 2F ) + ( ( ( float ) Math.Sin( 0 ) * dblAdjustedRadius ) + ( ptOffsetCenter.X - this.ClientSize.Width / 2F ) )), ( float ) (( this.ClientSize.Height / 2F ) + ( ( ( float ) Math.Cos( 0 ) * dblAdjustedRadius ) + ( ptOffsetCenter.Y - this.ClientSize.Height / 2F ) )));

				// Every element is cast to CalloutAnnotation, so the layer must hold only
				// callouts. The loop runs over a copy, since a move may take a balloon out of
				// the layer.
				List<AnnotationUI> lstBalloons = new List<AnnotationUI>();
				foreach ( AnnotationUI loopBalloon in layerballoons )
					lstBalloons.Add( loopBalloon );

				foreach ( CalloutAnnotation oCalloutAnnotation in lstBalloons )
				{
					oCalloutAnnotation.EmulateLoading = true;
					sizeArray = new SizeF[4];
					
					for ( nindex = 0; nindex <= 1; nindex ++ )
					{
						sizeArray[nindex] = new SizeF();
						
						sizeArray[nindex].Height = oCalloutAnnotation.FrameStyle.Size.Height;
						sizeArray[nindex].Width = oCalloutAnnotation.FrameStyle.Size.Width;
					}

					sizeFrame = sizeArray[0];
					sizePerimeter.Width = ( ( sizeFrame.Height * 2F ) + ( sizeFrame.Width * 2F ) );

					if ( ncount < layerballoons.Count )
					{
						ndegrees = 360 / ( layerballoons.Count - ncount );
						// This is the angle of the frame's diagonal, in whole degrees. Example: a
						// 120×40 frame gives atan2(120, 40) ≈ 71.57°, which rounds to 72.
						ndegreesincrement = Convert.ToInt32( Math.Atan2( sizeFrame.Width, sizeFrame.Height ) * ( 180 / Math.PI ) );
						
						// Math.Sin and Math.Cos read ndegrees as radians. With 4 balloons the
						// value is 90, giving sin ≈ 0.894 and cos ≈ -0.448, which are then scaled
						// by the radius.
						ptTargetPosition = new System.Drawing.PointF( ( float ) (( this.ClientSize.Width / 2F ) + ( ( ( float ) Math.Sin( ndegrees ) * dblAdjustedRadius ) + ( ptOffsetCenter.X - this.ClientSize.Width / 2F ) )), ( float ) (( this.ClientSize.Height / 2F ) + ( ( ( float ) Math.Cos( ndegrees ) * dblAdjustedRadius ) + ( ptOffsetCenter.Y - this.ClientSize.Height / 2F ) )));
						
						ptNewTargetPosition = MapWizAnnotateViewer.ClosestEmptyPosition( ptTargetPosition, dblAdjustedRadius, sizeFrame, this.OptimalCenter, nCheckCount );
						
						// MoveAnnotationCallout returns false when the balloon already sits at the
						// new position. That clears every annotation layer and ends the fan.
						if ( !this.MoveAnnotationCallout(oCalloutAnnotation, ptNewTargetPosition, false) )
						{
							Annotations.Layers.Clear();
							return false;
						}
						
						if ( ptNewTargetPosition.X == ptTargetPosition.X )
							if ( ptNewTargetPosition.Y == ptTargetPosition.Y )
								ndegrees = ndegrees - ndegreesincrement;

					}
					else
					{
						ptNewTargetPosition = MapWizAnnotateViewer.ClosestEmptyPosition( ptOffsetCenter, dblAdjustedRadius, sizeFrame, this.OptimalCenter, nCheckCount );

						if ( !this.MoveAnnotationCallout(oCalloutAnnotation, ptNewTargetPosition, false) )
						{
							Annotations.Layers.Clear();
							return false;
						}
					}

					ncount = ncount + 1;
				}
				// Each pass grows the radius by nRadiusAdjustmentIncrement.
				nadjustcount = nadjustcount + 1;
				nCheckCount = nCheckCount + 1;

			} while ( !( !bQuitOnFail || ( dblAdjustedRadius >= this.ClientSize.Height ) ) );

			if ( dblAdjustedRadius >= this.ClientSize.Height )
			{
				Annotations.Layers.Clear();
				return false;
			}
			else
			{
				return true;
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public void FanBalloonsWide( PointF ptCenter )
		{
			double dScaleRad;
			double dLastScale;
			double dScale;
			
			Rectangle rectOldLocation;
			Rectangle rectNewLocation;
			const int DEFAULTPRECISION = 10;

			bool bLocationFound;
			
			AnnotationUICollection layerballoons;

			// this radius will scale by 30 degrees, and scale based on the boundary box size 
			// of the balloon            

			SizeF sizeFrame;
			SizeF sizeArray;
			SizeF sizePerimeter;

			PointF ptTargetPosition;
			PointF ptNewTargetPosition;
			PointF ptOffsetCenter;

			int ndegrees;
			int ndegreesincrement;
			int nindex;
			int nscaleamount;
			
			int nscalefromtonormalsize;
			int nlimit;

			bool bgetempty;

			dLastScale = 0;

			nlimit = this.m_nHorizontalScrollBar.Minimum;
			layerballoons = this.moLayerBalloons.Annotations;
			nscaleamount = DEFAULTPRECISION;

			ptOffsetCenter = ptCenter;

			ndegrees = 0;

			rectOldLocation = new Rectangle( 0, 0, 0, 0 );
			rectNewLocation = new Rectangle( 0, 0, 0, 0 );
			nscalefromtonormalsize = 100;
			bgetempty = false;

			dScaleRad = CalcDistance( new PointF( 0, 0 ),
								( new PointF( ( float ) MapWizAnnotateViewer.m_dblFanRadius, ( float ) MapWizAnnotateViewer.m_dblFanRadius ) ) );

			ptTargetPosition = new System.Drawing.PointF( ( float ) (( dScaleRad * Math.Sin( ndegrees )) + ( ptOffsetCenter.X )), ( float ) (( dScaleRad * Math.Cos( ndegrees )) + ( ptOffsetCenter.Y )) );

			sizeFrame = new SizeF();
			sizeFrame.Height = Config.DEFAULT_BALLOON_SIZE;
			sizeFrame.Width = Config.DEFAULT_BALLOON_SIZE;
			sizePerimeter = new SizeF();
			sizePerimeter.Width = ( float ) ( Math.PI * dScaleRad * 2 );
			sizePerimeter.Height = ( ( sizeFrame.Height * 2 ) + ( sizeFrame.Width * 2 ) );
			sizeArray = new SizeF();
			sizeArray.Height = sizePerimeter.Width;
			sizeArray.Width = sizePerimeter.Height;
			sizePerimeter.Height = 0;
			ndegreesincrement = Convert.ToInt32( Math.Atan2( sizeArray.Width, sizeArray.Height ) * ( 180 / Math.PI ) );

			// Get a new location for the balloon, then determine if it
			// needs to be moved for optimal balloon placement.
			ptNewTargetPosition = MapWizAnnotateViewer.ClosestEmptyPosition( ptTargetPosition, dScaleRad,
								new SizeF( Config.DEFAULT_BALLOON_SIZE, Config.DEFAULT_BALLOON_SIZE ), OptimalCenter, 0 );

			bLocationFound = ( int ) ( ndegrees / ( ptNewTargetPosition.X - ptTargetPosition.X ) ) == 1 && ndegrees == ( int ) ( ptNewTargetPosition.Y - ptTargetPosition.Y );

			if ( !bLocationFound )
			{
				ndegrees = ndegrees - 15;
				ptNewTargetPosition = MapWizAnnotateViewer.ClosestEmptyPosition( new System.Drawing.PointF(
								( int ) ( ( dScaleRad * Math.Sin( ndegrees ) ) + ( ptOffsetCenter.X ) ),
								( int ) ( ( dScaleRad * Math.Cos( ndegrees ) ) + ( ptOffsetCenter.Y ) ) ),
								dScaleRad, new SizeF(sizeFrame.Width, sizeFrame.Height), OptimalCenter, 0);
			}

		}
#endif

		public void FlipSelectedAnnotations( MirrorDirection direction )
		{
			if ( this.Selection != null )
				if ( this.Selection.Selected != null )
					if ( this.Selection.Selected.Count > 0 )
						foreach ( AnnotationUI selectedannotation in this.Selection.Selected )
							if ( selectedannotation != null )
								selectedannotation.Mirror( direction );
		}

		[ Browsable( false ) ]
		public ArrayList AnnotationKVPs
		{
			get { return m_aryKVPs; }
			set { m_aryKVPs = value; }
		}

		[ Browsable( false ) ]
		public XmlNode nodeKVP
		{
			get { return m_nodeKVP; }
			set { m_nodeKVP = value; }
		}

		[ Browsable( false ) ]
		public LayerAnnotation LayerBalloons
		{
			get
			{
				return( this.moLayerBalloons );
			}
		}

		
		[ Browsable( false ) ]
		public LayerAnnotation LayerHighlights
		{
			get
			{
				return( this.moLayerHighlights );
			}
		}

		
		[ Browsable( false ) ]
		public LayerAnnotation LayerIcons
		{
			get
			{
				return( this.moLayerIcons );
			}
		}

		
		[ Browsable( false ) ]
		public LayerAnnotation LayerLines
		{
			get
			{
				return( this.moLayerLines );
			}
		}

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The four legacy sections load in a fixed order: balloons, symbols, polygons, lines. An
		/// exception from any of them skips the later sections as well as the boundary box and
		/// balloon update that follow.
		/// </summary>
		public void LoadLegacyXML( XmlNode nodeLayers, MapWizData oMapWizData, WizardMain.WizardStep nStep )
		{
			bool bShowTargetPos;
			bool bShowGrips;

			bool bHighlightLayerVisible;
			bool bLineLayerVisible;

			System.Drawing.Point ptPosition;

			// WizardStep is tested by bit, so any step value that includes Step_Preview counts as
			// preview.
			if ( ( nStep & WizardMain.WizardStep.Step_Preview ) == WizardMain.WizardStep.Step_Preview ) 
			{
				bHighlightLayerVisible = false;
				bLineLayerVisible = false;
				bShowTargetPos = false;
				bShowGrips = false;
			}
			else
			{
				bHighlightLayerVisible = true;
				bLineLayerVisible = true;
				bShowTargetPos = true;
				bShowGrips = true;
			}

			ptPosition = new System.Drawing.Point( 0, 0 );

			try
			{
				// Legacy--Balloons 												   
				this.LoadLegacyXML_Balloon( nodeLayers.SelectSingleNode( kXmlNodeBalloons ) );

				// Legacy--Symbols 												   
				this.LoadLegacyXML_Symbol( nodeLayers.SelectSingleNode( kXmlNodeSymbols ) );

				// Legacy--Highlights(Polygons)										   
				this.LoadLegacyXML_Polygon( nodeLayers.SelectSingleNode( kXmlNodePolygons ) );

				// Legacy--Lines													   
				this.LoadLegacyXML_Line( nodeLayers.SelectSingleNode( kXmlNodeLines ) );

				// adjust balloons to be optimized for where they are
				utils.PixelsToGeoLocation( ( ( WizardMainDMV ) WizardMain.Instance ).Config.FFD, new PointF( (float) 0.0, (float) 0.0 ), ref ptPosition );
				// The boundary box is anchored at the geographic position of pixel (0,0), the
				// top-left of the map.
				this.moMapWizData.setBoundaryBox( ptPosition.X, ptPosition.Y );
				// Only in the preview step is the subject check applied before moving.
				this.LoadXML_UpdateBalloons( oMapWizData, ( ( nStep & WizardMain.WizardStep.Step_Preview ) == WizardMain.WizardStep.Step_Preview ) );
			}
			catch ( Exception ex )
			{
				eldefen.LansanoData.ExceptionHandler er = new eldefen.LansanoData.ExceptionHandler();
				er.MapWiz( "LoadLegacyXML", ex );
			}
			
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// m_bNoDashboard is set before delegating so the load sees the new value.
		/// </summary>
		public bool LoadXML( MapWizData oMapWizData, string szXMLPath, bool bNoDashboard )
		{
			this.m_bNoDashboard = bNoDashboard;
			return ( this.LoadXML( oMapWizData, szXMLPath ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Returns false when there is no map node for the current map type, or when a silent
		/// data-file update is pending. Otherwise it returns the result of the duplicate check.
		/// </summary>
		public bool LoadXML( MapWizData oMapWizData, string szXMLPath )
		{
			bool bLoadRetVal;
			bool bOldSaveFormat;
			XmlDocument xmldocMain;
			XmlNode nodeXML;
			XmlNode nodeMaps;
			XmlNode nodeMapsMapXML;
			double dblUnusedCoordValueX;
			double dblUnusedCoordValueY;

			bLoadRetVal = false;
			bOldSaveFormat = false;
			nodeMaps = null;
			xmldocMain = new XmlDocument();
			// With no resolver, LoadXml and InnerXml do not fetch external DTDs or entities.
			xmldocMain.XmlResolver = null;

			try
			{
				if ( oMapWizData.MapCollection.Count > 0 )
				{
					// MapCollection is indexed by the integer value of the configured maptype, so
					// its order must follow the Config.MapType values. Any exception here, such as
					// an index past the end, is logged and treated as having no map node.
					nodeXML = ( XmlNode ) oMapWizData.MapCollection[( int ) ( ( Config ) WizardMain.Instance.Config ).maptype];
				}
				else
				{
					nodeXML = null;
				}
			}
			catch ( Exception ex )
			{
				eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
				errorhandler.MapWiz( "LoadXML", ex );
				nodeXML = null;
			}

			if ( nodeXML != null )
			{
				m_szXMLPath = "";
				// The test is a case-sensitive substring match. "a.xml.bak" takes this branch,
				// while "A.XML" takes the else branch and is stored as m_szXMLPath.
				if ( szXMLPath.IndexOf( ".xml" ) >= 0 )
				{
					// In this branch the argument string itself is written as the map node's
					// markup. At 1743 it becomes the whole document content.
					nodeXML.InnerXml = szXMLPath;
					bOldSaveFormat = true;
				}
				else
				{
					m_szXMLPath = szXMLPath;
				}

				xmldocMain.LoadXml( "<Maps Version = \"1.0\"></Maps>" );
				try
				{
					nodeMaps = xmldocMain.SelectSingleNode( "Maps" );
					nodeMapsMapXML = nodeMaps.AppendChild( xmldocMain.CreateNode( XmlNodeType.Element, "MapXML", "" ) );
				}
				catch ( Exception ex )
				{
					eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
					errorhandler.MapWiz( "LoadXML", ex );
				}

				try
				{
					// Layers are cleared and the layer fields nulled together, so AddLayer
					// recreates each layer on first use. The max balloon index is reset so balloon
					// numbering starts again from zero.
					this.Annotations.Layers.Clear();
					WizardMain.Instance.GlobCurrentMaxBalloonIndex = 0;

					this.moLayerBalloons   = null;
					this.moLayerDashboard  = null;
					this.moLayerHighlights = null;
					this.moLayerIcons	   = null;
					this.moLayerLines	   = null;
					xmldocMain.InnerXml = nodeXML.InnerXml;

					this.utmToGeoLocation( ( ( WizardMainDMV )WizardMain.Instance ).Config.FFD, new PointF( 0, 0 ),
							out dblUnusedCoordValueX, out dblUnusedCoordValueY );

					this.loadPreRender( ref nodeMaps );
					// The MapStyle setter only calls ChangeMapView when the style actually differs
					// from the current one.
					this.MapStyle = MapBrowser.MapStyles.Road;
					this.LoadLegacyXML( xmldocMain, oMapWizData, ( ( WizardMainDMV ) WizardMain.Instance ).WizardCurrentStep );
				}
				catch ( Exception ex )
				{
					eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
					errorhandler.MapWiz( "LoadXML", ex );
					// The fields are nulled so later calls create fresh layers instead of reusing
					// references from the failed load.
					this.moLayerBalloons   = null;
					this.moLayerDashboard  = null;
					this.moLayerHighlights = null;
					this.moLayerIcons	   = null;
					this.moLayerLines	   = null;
				}
				this.UpdateAnnotationCoordinates();
				this.SetContextMenu();

				//if silent and not up to date, do not refresh the image
				if (AuditLog.Instance.DataFileUpdate && AuditLog.Instance.DataFileNeedsUpdate)
					bLoadRetVal = false;
				else
					bLoadRetVal = this.LoadXML_CheckDups();

				// OnPaint is called directly with a new Graphics, so the view is drawn immediately
				// instead of waiting for an invalidate.
				this.OnPaint( new PaintEventArgs( this.CreateGraphics(), this.ClientRectangle ) );
			}
			else
			{
				this.OnPaint( new PaintEventArgs( this.CreateGraphics(), this.ClientRectangle ) );
			}

			return ( bLoadRetVal );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Dashboard visibility is captured before the move, so the decision to re-show it uses the
		/// state from before the move.
		/// </summary>
		public virtual void MoveCalloutAnnotation( CalloutAnnotation CalloutAnnotation, PropAddrBase oProperty, GeoCoordinate NewCoordinate )
		{
			bool bWasDashboardVisible = this.DashboardVisible;

			if ( this.MoveCalloutAnnotation( CalloutAnnotation, true ) )
			{
				this.TargetPositionChanged( CalloutAnnotation, oProperty, NewCoordinate );
			}

			// We need to reshow the dashboard after the update has been made
			if ( ( this.m_bDashboardCreated ) && ( bWasDashboardVisible ) )
			{
				this.m_annoPending		= this.m_annoDashboardTop;
				this.Tool = new DelayedCreateTool(this.m_annoPending, UICreateMode.Continuous);
			}
		}
#endif


		public void PlaceAthenaBalloons( PointF ptCenter )
		{
		}

		/// <summary>
		/// The tool must be a TransformTool. Otherwise the as-cast yields null and the next line
		/// throws.
		/// </summary>
		public void RemoveAnnotationRotation()
		{
			TransformTool tt;
			AnnotationUICollection undoElements;
			AnnotationUICollection redoElements;

			tt = ( this.Tool as TransformTool );

			undoElements = tt.UndoElements;
			redoElements = tt.RedoElements;

			tt.RotateTransform = 0;
		}


		/// <summary>
		/// The rotate tool is installed only long enough to apply the angle, then replaced by the
		/// selection tool.
		/// </summary>
		public void RotateSelectedAnnotations( float degrees )
		{
			this.Tool = new RotateTransformTool();
			( ( TransformTool ) this.Tool).RotateTransform = degrees;
			this.Tool = new AnnotationSelectionTool();
		}

#if MAPWIZ_VIEWER_LEGACY
		public bool SaveMapData( Config oConfig, Config.MapType nMapType, string szFlatFileName, Config.FileType nFlatFileType, string szXmlFileName, bool bBlackAndWhite )
		{
			return ( this.SaveMapData( oConfig, nMapType, szFlatFileName, nFlatFileType, szXmlFileName, bBlackAndWhite, "" ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public bool SaveMapData( Config oConfig, Config.MapType nMapType, string szFlatFileName, Config.FileType nFlatFileType, string szXmlFileName, bool bBlackAndWhite, string szMetaData )
		{
			// Delegates with an empty base file name and a Binary base type.
			return ( this.SaveMapData( oConfig, nMapType, szFlatFileName, nFlatFileType, szXmlFileName, bBlackAndWhite, "", Config.FileType.Binary, szMetaData ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		public bool SaveMapData( Config oConfig, Config.MapType nMapType, string szFlatFileName, Config.FileType nFlatFileType, string szXmlFileName, bool bBlackAndWhite, string szBaseFileName, Config.FileType nBaseFileType, string szMetaData )
		{
			bool bReturnValue;
			string szFolder;

			Atalasoft.Imaging.AtalaImage oMainImage;

			Config.FileType nTemp;

			Bitmap oBitmap;

			Graphics oGraphics;
			
			int nStatus;

			bReturnValue = true;
			oMainImage = null;
			// szFolder keeps the directory read before the change below. Output files are written
			// under szFolder, while m_szSavedPath uses the current directory after the change.
			szFolder = Directory.GetCurrentDirectory();

			if ( szFolder.EndsWith( "bin\\Debug" ) )
				Directory.SetCurrentDirectory( szFolder.Remove( szFolder.Length + kDirectoryRemoveStringDebug, kDirectoryRemoveStringDebug ) );
			else
				if ( szFolder.EndsWith( "bin/Debug" ) )
					Directory.SetCurrentDirectory( szFolder.Remove( szFolder.Length + kDirectoryRemoveStringDebug, kDirectoryRemoveStringDebug ) );

			// read the information from the config            

			Config oldconfig;

			Config.Source	nTempSource;
			Config.Resolution	nTempResolution;
			Config.Format nTempFormat;
			Config.UTM nTempUTM;
			Config.Radius nTempRadius;
			Config.RadiusEx nTempRadiusEx;
			Config.BaseOrigin nTempBaseOrigin;
			Config.BaseScale nTempBaseScale;
			Config.ImageFormat nTempIFormat;
			Config.Range nTempRange;
			Config.UTM nTempUTMBase;
			Config.BaseArea nTempBaseArea;
			Config.Scale nTempScale;
			string szSaveAsFile;

			// The global config is swapped for oConfig. It is put back after a successful save;
			// on other paths only maptype is copied back from the old config.
			oldconfig = WizardMain.Instance.Config;
			WizardMain.Instance.Config = oConfig;

			nStatus = 0;
			nTempSource       = oConfig.source;
			nTempResolution   = oConfig.resolution;
			nTempFormat		  = oConfig.format;
			nTempUTM		  = oConfig.utm;
			nTempRadius		  = oConfig.radius;
			nTempRadiusEx	  = oConfig.radiusex;
			nTempBaseOrigin   = oConfig.baseorigin;
			nTempBaseScale    = oConfig.basescale;
			nTempIFormat	  = oConfig.iformat;
			nTempRange		  = oConfig.range;
			nTempUTMBase	  = oConfig.utmbase;
			nTempBaseArea	  = oConfig.basearea;
			nTempScale 		  = oConfig.scale;

			szSaveAsFile      = oConfig.SaveAsFile;

			// set config export settings based on map file         

			nTemp = Config.FileType.Jpeg;

			// An Unspecified flat file type is exported as JPEG.
			if ( nFlatFileType != Config.FileType.Unspecified )
				nTemp = nFlatFileType;

			switch ( nTemp )
			{
				case Config.FileType.Bmp : oConfig.source = Config.Source.DiskBMP;
					break;
				case Config.FileType.Jpeg: oConfig.source = Config.Source.DiskJPEG;
					break;
				case Config.FileType.Png : oConfig.source = Config.Source.DiskPNG;
					break;
				case Config.FileType.Tif : oConfig.source = Config.Source.DiskTIFF;
					break;
				case Config.FileType.Gif : oConfig.source = Config.Source.DiskGIF;
					break;
				default: oConfig.source = Config.Source.Unspecified;
					break;
			}

			// set config for the utm settings                  
			oConfig.utm					= new Config.UTM( utils.ConvertString( this.moMapWizData.FFD.xutm ),
				                                          utils.ConvertString( this.moMapWizData.FFD.yutm ) );

			oConfig.utmbase				= new Config.UTM( utils.ConvertString( this.moMapWizData.FFD.xutm ),
				                                          utils.ConvertString( this.moMapWizData.FFD.yutm ) );

			oConfig.radiusex			= new Config.RadiusEx( nMapType, 0 );

			oConfig.baseorigin			= Config.BaseOrigin.LeftTop;
			oConfig.basescale			= Config.BaseScale.Scale10;

			oConfig.iformat				= Config.ImageFormat.Jpeg;
			oConfig.range				= Config.Range.Area;

			oConfig.basearea			= Config.BaseArea.LargeScale10X;
			oConfig.scale				= Config.Scale.Blank;
			
			this.moMapWizData.mapheight = this.Picture.Height;
			
			Scissor tool;
			int nscissorresult;

			tool = new Scissor(new Point(0, 0), new Size(this.Picture.Width, this.Picture.Height));

			nscissorresult = this.ActAsTool(tool, new Point(0, 0));

			if ( this.AnnotationFormat == AnnotationFormatting.CreateFlat )
			{
				oMainImage = new AtalaImage(( new Bitmap( ( Atalasoft.Imaging.AtalaImage ) ( this.Picture ), this.Picture.Width, this.Picture.Height ) ), new AnnotationData( this.Annotations ));
			}
			else
			{
				oMainImage = new AtalaImage(( new Bitmap( this.Annotations.Layers[baseLayerIndex ].Picture.Xmin, this.Annotations.Layers[baseLayerIndex ].Picture.Ymin ) ), null);
			}

			if ( oMainImage != null )
			{
				// Save a copy of the map *before* any annotations are   
				// added to the image.  In addition to being used as the 
				// base map for future runs, it is also used for         
				// determining the different flooding options.           
				
				if ( !WizardMain.Instance.WizProperty.IsActive )
				{
					this.SaveMapData_SaveBaseline( oMainImage, szFolder, szBaseFileName, nBaseFileType );

					oMainImage = ( Atalasoft.Imaging.AtalaImage ) oMainImage.Copy();
				
					oMainImage = Config.DescriptiveMap( ( Atalasoft.Imaging.AtalaImage ) oMainImage, nMapType );

					// We need the base map to be in the preview
					bool bLocationOnDisk = true;

					this.Picture = Config.DescriptiveMap( ( Atalasoft.Imaging.AtalaImage ) this.Picture, nMapType, bLocationOnDisk );
				}


				// We need to reset the printable area border since the pictures have been rescaled,
				// the scale information has been saved, and we want to be sure the 
				// correct selection is being exported.
				this.ConfirmPrintableArea();
				this.CallPrintableAreaChanged();
				
				oMainImage = ( Atalasoft.Imaging.AtalaImage ) oMainImage.Copy();

				// Save a copy of the map with just the annotations *before* any map data 
				// is added to the image.  This is used for flooding the affected area.  

				Scissor newtool;
				Config.Source nNewSource;
				nNewSource	  = oConfig.source;
			
				newtool = new Scissor(new Point(0, 0),
										new Size(this.Annotations.Layers[baseLayerIndex].Picture.Width,
													this.Annotations.Layers[baseLayerIndex].Picture.Height));
				nscissorresult = this.Annotations.Layers[baseLayerIndex].Picture.ActAsTool(newtool,
										new Point(0, 0));
				// oConfig.source is DiskBMP for the base and highlight saves, and back to the
				// earlier value for the lines save.
				oConfig.source = Config.Source.DiskBMP;
				this.Annotations.Layers[baseLayerIndex].Picture.Save(  szFolder + kSlash + Config.FileType.Clean, null );

				newtool = new Scissor(new Point(0, 0),
										new Size(this.Annotations.Layers[highlightLayerIndex].Picture.Width,
													this.Annotations.Layers[highlightLayerIndex].Picture.Height));
				nscissorresult = this.Annotations.Layers[highlightLayerIndex].Picture.ActAsTool(newtool,
										new Point(0, 0));
				oConfig.source = Config.Source.DiskBMP;
				this.Annotations.Layers[highlightLayerIndex].Picture.Save( szFolder + kSlash + Config.FileType.FlatFile, null );

				newtool = new Scissor(new Point(0, 0),
										new Size(this.Annotations.Layers[linesLayerIndex].Picture.Width,
													this.Annotations.Layers[linesLayerIndex].Picture.Height));
				nscissorresult = this.Annotations.Layers[linesLayerIndex].Picture.ActAsTool(newtool,
										new Point(0, 0));
				oConfig.source = nNewSource;
				this.Annotations.Layers[linesLayerIndex].Picture.Save( szFolder + kSlash + Config.FileType.FlatFile, null );

				// Save the main image with the added annotations and data. 
				if( this.AnnotationFormat == AnnotationFormatting.CreateFlat )
				{
					oMainImage = SaveMapData_AddAnnotations( oMainImage );
				}

				// szBaseFileName will have the file type extentsion on it,

				oConfig.SaveAsFile = szBaseFileName;

				if ( bBlackAndWhite )
					utils.ConvertToBlackAndWhite( ( AtalaImage ) oMainImage );
			}

			if ( oMainImage != null )
			{
				// A failed audit-log update or additional data check skips every save below and is
				// returned as false.
				bReturnValue = this.ServerUIUpdateAuditLog( AuditLogData.Reason.PreliminaryMap, 0 );

				if ( bReturnValue )
				{
					// Add copyright to the image only when appropriate, and   
					// don't store the annotations as part of the file.        
 
					bReturnValue = this.ServerUIAdditionalDataCheck();

					if ( bReturnValue )
					{
						this.Cursor = this.mcurWait;
						this.SaveMapData_AddCopyright( ref oMainImage );

						// Add additional debugging metadata for reporting.       
						if ( szMetaData != "" )
						{
							this.SaveMapData_AddMetaData( ref oMainImage, szMetaData );
						}

						// In the print-apply state the flat file is not written, but the bitmap
						// and layered document are still produced.
						if ( WizardMain.Instance.WizardState != WizardMain.State_PrintApply )
						{
							// We need to save our index to the path for later usage
							m_szSavedPath = Directory.GetCurrentDirectory() + kSlash + szXmlFileName;

							oConfig.baseorigin = ( Config.BaseOrigin ) ( this.MapBrowser.MapOrigin );

							if( this.AnnotationFormat == AnnotationFormatting.CreateFlat )
							{
								oMainImage.Save( szFolder + kSlash + szFlatFileName, null );
							}
							else
							{
								oMainImage.Save( szFolder + kSlash + szFlatFileName, null );
							}
						}

						oBitmap = new Bitmap( oMainImage );

						// highlight the borders to retain the saved leg images
						
						if ( nFlatFileType == Config.FileType.Jpeg )
						{
							this.SaveMapData_HighlightBorders( oBitmap );
							this.SaveMapData_HighlightLines( oBitmap );
						}

						try
						{
							// this part of saving the config and     
							// mapsetup from MapWiz is for the saving   
							// of the maps as if they where not the     
							// printable area which they are when seen  
							// so to reflect the correct printing in    
							// the actual EngineDLL we need to specify  
							// the correct area to print		     
							if(Directory.Exists(System.Windows.Forms.Application.StartupPath + kSlash + Config.MapTypeCurrent + kSlash))
							{
								string szXMLFilePath = System.Windows.Forms.Application.StartupPath + kSlash + Config.MapTypeCurrent + kSlash + Config.FileType.Xml;

								FileInfo oFileInfo = new FileInfo( szXMLFilePath );

								if ( File.Exists( szXMLFilePath ) )
								{
									if ( szXMLFilePath != null && szXMLFilePath != "" )
									{
										FileStream DxAPartFile = oFileInfo.OpenRead( );

										// An empty file leaves StatelessXmlData null. A non-empty
										// one is parsed with external resolution turned off.
										if ( DxAPartFile.Length == 0 )
											oConfig.StatelessXmlData = null;
										else
										{
											oConfig.StatelessXmlData = new System.Xml.XmlDocument( );
											oConfig.StatelessXmlData.XmlResolver = null;
										}

										if ( oConfig.StatelessXmlData != null )
										{
											oConfig.StatelessXmlData.Load( oFileInfo.FullName );
											oConfig.StatelessXmlData.InnerXml = oConfig.StatelessXmlData.InnerXml.Replace( "þ", "\"" );
										}
									}
								}
							}

							

							// this part will add the streetname annotations just befor saving the images. 
							if ( this.Printable.Map.AttribAnnoPrintMask.StreetName )
								this.CreateStreetNameAnnotation();

							// set temp config for the utm settings                  
							oConfig.utm					= new Config.UTM( utils.ConvertString ( this.moMapWizData.FFD.xutm ) ,
																	utils.ConvertString ( this.moMapWizData.FFD.yutm ) );

							oConfig.utmbase				= new Config.UTM(utils.ConvertString ( this.moMapWizData.xcalc ),
																	utils.ConvertString ( this.moMapWizData.ycalc ));

							oConfig.radiusex			= new Config.RadiusEx(nMapType,0);

							oConfig.baseorigin			= Config.BaseOrigin.LeftTop;
							oConfig.basescale			= Config.BaseScale.Scale1;

							oConfig.iformat				= Config.ImageFormat.Jpeg;
							oConfig.range				= Config.Range.Area;

							oConfig.basearea			= Config.BaseArea.Small;
							oConfig.scale				=  ( Config.Scale ) utils.GetValidMapScale( this.moMapWizData.DataRow, WizardMain.Instance.GlobSetup );

							if ( this.moMapWizData.MapCode == "DMV" )
							{
								// Zones A, B, D/E and F map to grids 5, 4, 3 and 2. Any other zone
								// keeps the Small area set just above. Other map codes always use
								// Grid3.
								switch ( this.Config.maptype.AmLocalZone )
								{
									case "A" : oConfig.basearea = Config.BaseArea.Grid5;
										break;
									case "B" : oConfig.basearea = Config.BaseArea.Grid4;
										break;
									case "D" :
									case "E" : oConfig.basearea = Config.BaseArea.Grid3;
										break;
									case "F" : oConfig.basearea = Config.BaseArea.Grid2;
										break;
									default: break;
								}
							}
							else
							{
								oConfig.basearea			= Config.BaseArea.Grid3;
							}
							oConfig.source			= Config.Source.DiskTIFF;
							oConfig.SaveAsFile		= szXmlFileName;

							TIFFOCGPlugin pdfsave;
							pdfsave = new TIFFOCGPlugin();

							Atalasoft.Annotate.AnnotationData adOutput = (Atalasoft.Annotate.AnnotationData)this.Annotations.Clone();

							// After this function is called Annotations will no longer have text
							adOutput.TextAnnotationMode = TextAnnotationHandling.EmbedAndFlatten;

							adOutput.RasterizedAnnotationMode = RasterizedAnnotationHandling.EmbedAndFlatten;
							adOutput.OmittedAnnotationMode = OmittedAnnotationHandling.Omit;
							
							pdfsave.Save( szFolder + kSlash + szXmlFileName, 
										( AtalaImage ) oBitmap, 
										oConfig, 
										false, 
										adOutput);

							pdfsave = null;
							oBitmap.Dispose();
							oBitmap = null;
							oMainImage.Dispose();
							oMainImage = null;
							oConfig.saveAs = szSaveAsFile;
							WizardMain.Instance.Config = oldconfig;
							this.Cursor = this.mcurDefault;
						}
						catch ( Exception ex )
						{
							eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
							errorhandler.MapWiz("SaveMapData", ex);
							this.Cursor = this.mcurDefault;
							// After the rethrow, the audit reason reset and maptype restore below
							// do not run.
							throw;		// Rethrow, for the caller
						}
					}
				}
			}

			// Every path that does not throw clears the audit reason.
			if ( AuditLog.Instance != null )
			{
				AuditLog.Instance.Reason = AuditLogData.Reason.Unknown;
			}

			WizardMain.Instance.Config.maptype = oldconfig.maptype;

			return ( bReturnValue );
		}
#endif
		
#if MAPWIZ_VIEWER_LEGACY
		public void ShowEditBalloonPropertiesDialog( AnnotationUI oAnnotation )
		{
			WizardMain.Instance.GetAnnotationUIProperties( oAnnotation );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Any result other than OK leaves add/move mode off.
		/// </summary>
		public void ShowAddMoveDialog( MapWizData oMapWizData, Point pt )
		{
			AddMoveData oAddMoveData;
			AddMove oAddMoveDialog;
			
			oAddMoveData = new AddMoveData( this, oMapWizData );

			oAddMoveDialog = new AddMove( oAddMoveData, this.LatLongToPoint( oAddMoveData.Coordinates ) );

			if ( oAddMoveDialog.ShowDialog( this ) == DialogResult.OK )
				this.AddMoveMode = true;
			else
				this.AddMoveMode = false;
		}
#endif


		/// <summary>
		/// Puts balloon i at ptCenter plus 150·(sin i, cos i), with i taken as radians, and resets
		/// its rotation. Example: index 1 lands at an offset of about (126.2, 81.0).
		/// </summary>
		public void StraightenBalloons( PointF ptCenter )
		{
			CalloutAnnotation oCalloutAnnotation;

			int nIndex;

			AnnotationUICollection layerballoons;

			// The balloon layer must exist. Every element is cast to CalloutAnnotation, so any
			// other type throws.
			layerballoons = this.moLayerBalloons.Annotations;

			if ( layerballoons != null )
			{
				for ( nIndex = 0; ( nIndex <= layerballoons.Count - 1 ); nIndex++ )
				{
					oCalloutAnnotation = ( CalloutAnnotation ) layerballoons[nIndex];
					oCalloutAnnotation.LocationF = new System.Drawing.PointF( ( float ) ( ptCenter.X + ( System.Math.Sin( nIndex ) * MapWizAnnotateViewer.m_dblFanRadius ) ) , ( float ) (ptCenter.Y + ( System.Math.Cos( nIndex ) * MapWizAnnotateViewer.m_dblFanRadius ) ));
					oCalloutAnnotation.RotationAngle = 0;
				}
			}
		}

#if MAPWIZ_VIEWER_LEGACY
		public void TightenBalloons( PointF ptCenter, bool bIgnoreTailCollisions )
		{
			int nIndex;
			int nIndex2;
			int nBalloonCount;
			int nBalloonTail;
			int nBalloonCollision;
			int nBalloonCount1;
			int nBalloonCount2;

			bool bPostionCheck;

			Rectangle rectCollisionDetect;
			PointF ptDestination;

			float nBalloonX;
			float nBalloonY;

			DoubleRect oDoubleRect1;
			
			CalloutAnnotation oCalloutAnnotation1;
			CalloutAnnotation oCalloutAnnotation2;

			System.Drawing.PointF ptCalculatedDestination;
			
			AnnotationUICollection layerballoons;

			bPostionCheck   = false;
			
			ptDestination   = new PointF( 0, 0 );
			layerballoons   = this.moLayerBalloons.Annotations;

			nBalloonCount   = layerballoons.Count;
			nBalloonCount1  = nBalloonCount - 2;
			nBalloonCount2  = nBalloonCount - 1;
			nBalloonTail    = nBalloonCount2;

			for ( nIndex = 0; nIndex <= nBalloonCount2; nIndex ++ )
			{
				int nLastIndex = nBalloonCount2;
				for ( nIndex2 = nIndex + 1; ( nIndex2 <= nLastIndex ); nIndex2 ++ )
				{
					oCalloutAnnotation1 = ( CalloutAnnotation ) layerballoons[nIndex];
					oCalloutAnnotation2 = ( CalloutAnnotation ) layerballoons[nIndex2];

					// The collision box is the first balloon's frame centred on its LocationF and
					// grown by 2 px. Example: LocationF (100,50) with an 80×30 frame gives the
					// rectangle (60, 35, 82, 32).
					rectCollisionDetect = new Rectangle( ( int ) ( oCalloutAnnotation1.LocationF.X - ( float ) ( oCalloutAnnotation1.FrameStyle.Size.Width / 2 ) ),
								( int ) ( oCalloutAnnotation1.LocationF.Y - ( float ) ( oCalloutAnnotation1.FrameStyle.Size.Height / 2 ) ), ( int ) oCalloutAnnotation1.FrameStyle.Size.Width + 2, ( int ) oCalloutAnnotation1.FrameStyle.Size.Height + 2 );

					nBalloonTail = nBalloonCount2;
					nBalloonCollision = nBalloonCount2;

					bPostionCheck = false;

					do
					{
						oDoubleRect1 = new DoubleRect(  ( rectCollisionDetect.X ),
							( rectCollisionDetect.Y ),
							( rectCollisionDetect.X + rectCollisionDetect.Width ),
							( rectCollisionDetect.Y + rectCollisionDetect.Height ) );

						nBalloonX =  oCalloutAnnotation2.LocationF.X;
						nBalloonY =  oCalloutAnnotation2.LocationF.Y;

						// A later balloon whose location falls inside that box is passed over for
						// the next one.
						if ( oDoubleRect1.Contains( nBalloonX, nBalloonY ) )
						{
							nIndex2 ++;
							if ( nIndex2 > nLastIndex )
								break;
							oCalloutAnnotation2 = ( CalloutAnnotation ) layerballoons[nIndex2];
							bPostionCheck = false;
						}
						else
						{
							bPostionCheck = true;
							nBalloonCollision -= 1;

							if ( !bIgnoreTailCollisions )
							{
								int nTailLimit = nBalloonTail - 1;
								for ( nBalloonTail = 0; nBalloonTail <= nTailLimit; nBalloonTail ++ )
								{
									oDoubleRect1 = new DoubleRect( ( rectCollisionDetect.X ),
										( rectCollisionDetect.Y ),
										( rectCollisionDetect.X + rectCollisionDetect.Width ),
										( rectCollisionDetect.Y + rectCollisionDetect.Height ) );
									
									nBalloonX =  ( ( CalloutAnnotation ) ( layerballoons[nBalloonTail] ) ).ArrowStyle.TipLocation.X;

									nBalloonY =  ( ( CalloutAnnotation ) ( layerballoons[nBalloonTail] ) ).ArrowStyle.TipLocation.Y;
								}
							}
						}

					} while ( !bPostionCheck );

					if ( nIndex2 > nLastIndex )
						break;

					// The second balloon is moved to the position FreeArrow computes, and only its
					// region is repainted.
					ptCalculatedDestination = this.FreeArrow( ( CalloutAnnotation ) layerballoons[nIndex], ( CalloutAnnotation ) layerballoons[nIndex2] );
					
					oCalloutAnnotation2.LocationF = new PointF(ptCalculatedDestination.X, ptCalculatedDestination.Y);
					AnnotationInvalidateRegion( this.moLayerBalloons, oCalloutAnnotation2.RegionF );
				}
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Applies only to layers that already exist, and only when the value changes.
		/// </summary>
		[ DefaultValue( LayerType.All ) , Browsable( false ) ]
		public LayerType VisibleLayers
		{
			get
			{
				return ( mnVisibleLayers );
			}
			set
			{
				if ( mnVisibleLayers != value )
				{
					mnVisibleLayers = value;
					if ( this.moLayerBalloons != null )
					{
						this.moLayerBalloons.Visible = ( ( mnVisibleLayers & LayerType.Balloons ) == LayerType.Balloons );
						// The compass follows the balloon layer only when the state equals this
						// exact combined value. This is an equality test, not a bit test.
						if ( WizardMain.Instance.WizardState == ( WizardMain.State_Lansano | WizardMain.State_LansanoUSTAnnotation ) )
						{
							if ( this.m_annoCompass != null )
							{
								this.m_annoCompass.Visible = this.moLayerBalloons.Visible;
								this.m_annoCompassN.Visible = this.moLayerBalloons.Visible;
								this.m_annoCompassE.Visible = this.moLayerBalloons.Visible;
								this.m_annoCompassS.Visible = this.moLayerBalloons.Visible;
								this.m_annoCompassW.Visible = this.moLayerBalloons.Visible;
							}
						}
					}
					if ( this.moLayerHighlights != null )
						this.moLayerHighlights.Visible = ( ( mnVisibleLayers & LayerType.Highlights ) == LayerType.Highlights );

					if ( this.moLayerIcons != null )
						this.moLayerIcons.Visible = ( ( mnVisibleLayers & LayerType.Icons ) == LayerType.Icons );

					if ( this.moLayerLines != null )
						this.moLayerLines.Visible = ( ( mnVisibleLayers & LayerType.Lines ) == LayerType.Lines );
				}
			}
		}
#endif

		#endregion

		#region Protected Core Methods

		/// <summary>
		/// The same single-flag rule as AddAnnotation applies. Here the annotation is not checked
		/// for null.
		/// </summary>
		private void LoadLegacyXML_AddAnnotation( LayerType nLayerType, AnnotationUI oAnnotation, CreateAnnotationMode nCreateMode )
		{
			LayerAnnotation oLayer;
			
			oLayer = null;

			switch ( nLayerType )
			{
				case LayerType.None       :
					break;

				case LayerType.Balloons   :
					if ( this.moLayerBalloons == null )
						this.moLayerBalloons = this.AddLayer();

					oLayer = this.moLayerBalloons;
					break;

				case LayerType.Highlights :
					if ( this.moLayerHighlights == null )
						this.moLayerHighlights = this.AddLayer();

					oLayer = this.moLayerHighlights;
					break;

				case LayerType.Icons      :
					if ( this.moLayerIcons == null )
						this.moLayerIcons = this.AddLayer();

					oLayer = this.moLayerIcons;
					break;

				case LayerType.Lines      :
					if ( this.moLayerLines == null )
						this.moLayerLines = this.AddLayer();

					oLayer = this.moLayerLines;
					break;
			}

			if ( oLayer != null )
				this.CreateAnnotation( oLayer, oAnnotation, nCreateMode );
		}

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Reads each Balloons.Collection.1 node, builds the property from
		/// OuterText/childNodes/node when that path exists, and then creates the balloon.
		/// </summary>
		private void LoadLegacyXML_Balloon( XmlNode nodeBalloonsCollection )
		{
			XmlNodeList childnodes;

			XmlNode node;

			XmlNode nodeBalloonsCollection_OuterText;
			XmlNode nodeBalloonsCollection_OuterText_ChildNodes;
			XmlNode nodeBalloonsCollection_OuterText_ChildNodes_Node;

			PropStyle oPropertyStyle;
			PropAddrBase oPropertyBase;

			CalloutAnnotation oCalloutAnnotation;

			int nIndex;

			PointF ptTargetPosition;
			PointF ptLocation;
			SizeF oAnnoSize;

			oPropertyBase = null;
			oPropertyStyle = null;
			oCalloutAnnotation = null;

			ptTargetPosition = new PointF( 0F, 0F );
			ptLocation = new PointF( 0F, 0F );
			oAnnoSize = new SizeF( 0F, 0F );

			// Balloons													
			if ( nodeBalloonsCollection != null )
			{
				childnodes = nodeBalloonsCollection.SelectNodes( kXmlNodeBalloonsCollection.ToString() );

				if ( childnodes != null )
				{
					for ( nIndex = 0; nIndex <= childnodes.Count - 1; nIndex++ )
					{
						node = childnodes.Item( nIndex );

						nodeBalloonsCollection_OuterText                  = node.SelectSingleNode( "OuterText" );

						// Parsing failures on the OuterText path are swallowed. The balloon is
						// still created below.
						try
						{
							if ( nodeBalloonsCollection_OuterText != null )
							{
								nodeBalloonsCollection_OuterText_ChildNodes = nodeBalloonsCollection_OuterText.SelectSingleNode( "childNodes" );

								if ( nodeBalloonsCollection_OuterText_ChildNodes != null )
								{
									nodeBalloonsCollection_OuterText_ChildNodes_Node = nodeBalloonsCollection_OuterText_ChildNodes.SelectSingleNode( "node" );

									if ( nodeBalloonsCollection_OuterText_ChildNodes_Node != null )
									{
										oPropertyBase = this.LoadLegacyXML_BalloonCreateCustomProperty( nodeBalloonsCollection_OuterText_ChildNodes_Node );
									}
								}
							}
						}
						catch ( Exception )
						{
						} // This would just be for parsing and checking for null.				

						// pass property information to the balloon creation function.

						oCalloutAnnotation = this.LoadLegacyXML_BalloonCreate( node, oPropertyStyle, oPropertyBase );
						// A null result means the subclass hook supplied no annotation or creation
						// failed and was logged, so the node is skipped.
						if ( oCalloutAnnotation == null )
							continue;

						if ( oCalloutAnnotation.GetType() == typeof( RectangleAnnotation ) )
						{
							oCalloutAnnotation.FrameStyle.Shape = FrameShape.RoundedSquare;
							oCalloutAnnotation.FrameStyle.RadiusHint = 12;
							oCalloutAnnotation.ArrowStyle.Style = ArrowHeadStyle.ArroesShape;
						}
						oCalloutAnnotation.UpdateGrips();
						// Numbering is switched on while the index is 0 to 20, the first 21
						// balloons. The value left after the loop follows the last node: with 25
						// nodes it ends disabled.
						if ( nIndex <= 20 )
						{
							this.CalloutAnnotationNumbererEnable = true;
						}
						else
						{
							this.CalloutAnnotationNumbererEnable = false;
						}

					}
				}
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		private void LoadLegacyXML_Line( XmlNode nodeLinesCollection )
		{
			XmlNodeList childnodes;
			XmlNode node;
			XmlNodeList nodeSearchResult;
			XmlNode nodeChildNode;

			FreehandAnnotation oFreehandAnnotation;

			PointF[] oPointFs;
			PointF oPointFLocation;

			int nIndex;
			int nSearchIterations;

			int nAttributeColumn_Main;
			int nAttributeRow_Main;

			nSearchIterations = 0;
			nAttributeColumn_Main = 0;
			nAttributeRow_Main = 0;

			if ( nodeLinesCollection != null )
			{
				// Legacy lines are not restored while the map style is bird's-eye.
				if ( this.m_nMapStyle == MapBrowser.MapStyles.BirdsEye )
				{
					return;
				}

				childnodes = nodeLinesCollection.SelectNodes( kXmlAttributeColumn );

				if ( childnodes != null )
				{
					for ( nIndex = 0; nIndex <= childnodes.Count - 1; nIndex ++ )
					{
						node = childnodes.Item( nIndex );
						nodeSearchResult = node.SelectNodes( kXmlAttributeRow );
						if ( nodeSearchResult != null )
						{
							if ( nodeSearchResult.Count > nSearchIterations )
							{
								nSearchIterations = nodeSearchResult.Count;
								nAttributeRow_Main = nIndex;
								nAttributeColumn_Main = nIndex;
							}

						}
					}

					for ( nIndex = 0; ( nIndex <= childnodes.Count - 1 ); nIndex ++ )
					{
						node = childnodes.Item( nIndex );

						nodeSearchResult = node.SelectNodes( kXmlAttributeRow );

						for ( int nIndex2 = 0; ( nIndex2 <= nSearchIterations ); nIndex2++ )
						{
							if ( nIndex2 >= nodeSearchResult.Count )
							{
								nodeChildNode = nodeSearchResult.Item( nSearchIterations - 1 );
							}
							else
							{
								nodeChildNode = nodeSearchResult.Item( nIndex2 );
							}
							
							if ( nodeChildNode != null )
							{
								oPointFs = new PointF[2];
								oPointFLocation = new PointF();
								this.LoadLegacyXML_GetPosition( nodeChildNode.ChildNodes, LayerType.Lines, ref oPointFLocation, ref oPointFs );

								if ( oPointFs[0] != null )
								{
									oFreehandAnnotation = new FreehandAnnotation( oPointFs[0] );
								}
								else
								{
									oFreehandAnnotation = new FreehandAnnotation();
								}

								if ( oPointFs[1] != null )
								{
									oFreehandAnnotation.AddPoint( oPointFs[1] );
								}

								oFreehandAnnotation.LineColor = this.LoadLegacyXML_GetColor( node, kXmlLineColor, Color.Red );
								// A missing or non-numeric LineWidth throws here. Nothing in this
								// method catches it, so LoadLegacyXML's handler logs it and skips
								// everything after the line section.
								oFreehandAnnotation.OutlineWidth = int.Parse( node.SelectSingleNode( kXmlLineWidth ).InnerText );

								this.LoadLegacyXML_AddAnnotation( LayerType.Lines, oFreehandAnnotation, CreateAnnotationMode.FromCode );
							}
						}

					}
				}
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		private void LoadLegacyXML_Polygon( XmlNode nodePolygonsCollection )
		{
			XmlNodeList childnodes;
			XmlNode node;

			XmlNode nodePoints;
			XmlNodeList childnodes1;
			XmlNode node1;

			PolygonAnnotation oPolyAnnotation;
			PointF[] oPointFs;
			PointF oPointFLocation;

			int nIndex;
			int nIndex1;

			if ( nodePolygonsCollection != null )
			{
				childnodes = nodePolygonsCollection.SelectNodes( kXmlNodeAreaCollection );

				if ( childnodes != null )
				{
					try
					{
						for ( nIndex = 0; ( nIndex <= childnodes.Count - 1 ); nIndex ++ )
						{
							node = childnodes.Item( nIndex );
							nodePoints = node.SelectSingleNode( kXmlNodePoints );

							if ( nodePoints != null )
							{
								childnodes1 = nodePoints.SelectNodes( kXmlNodePointCollection );

								if ( childnodes1 != null )
								{
									for ( nIndex1 = 0; ( nIndex1 <= childnodes1.Count - 1 ); nIndex1 ++ )
									{
										node1 = childnodes1.Item( nIndex1 );
										oPointFLocation = new PointF();
										// One extra slot is allocated so the first point can be
										// copied to the end, closing the ring. Example: 4 point
										// nodes give a 5-slot array, and slot 4 repeats slot 0.
										oPointFs = new PointF[childnodes1.Count + 1];
										this.LoadLegacyXML_GetPosition( node1.ChildNodes, LayerType.Highlights, ref oPointFLocation, ref oPointFs );
										oPointFs[childnodes1.Count] = oPointFs[0];

										// Red at alpha 180 is passed as the fallback fill colour.
										// The outline is always opaque black, 1 px wide.
										oPolyAnnotation = this.CreatePolyHighlightAnnotation( this.LoadLegacyXML_GetColor( node, kXmlFillColor, Color.FromArgb( 180, 0xFF, 0, 0 ) ), Color.FromArgb( 0xFF, 0, 0, 0 ), 1 );
										
										psExtendedAnnotationLayerData oAnnotationLayerData = oPolyAnnotation.ExtendedLayerData as psExtendedAnnotationLayerData; 

										// The as-cast yields null when the layer data is of
										// another type, and the next line then throws. The try
										// surrounds the whole outer loop, so one failure stops
										// every remaining polygon in the collection.
										oAnnotationLayerData.bpolygon = 1; 


										oPolyAnnotation.AddPoints( oPointFs ); 
										oPolyAnnotation.EditComplete(); 

										this.LoadLegacyXML_AddAnnotation( LayerType.Highlights, oPolyAnnotation, CreateAnnotationMode.FromCode );
									}
								}
							}
						}
					}
					catch ( Exception ex )
					{
						eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
						errorhandler.MapWiz("LoadLegacyXML_Polygon", ex);
					}
				}
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Symbols go through the balloon creation path with no style and no property, and the
		/// created annotation is discarded.
		/// </summary>
		private void LoadLegacyXML_Symbol( XmlNode nodeSymbolsCollection )
		{
			XmlNodeList childnodes;
			XmlNode node;

			int nIndex;

			if ( nodeSymbolsCollection != null )
			{
				childnodes = nodeSymbolsCollection.SelectNodes( kXmlNodeSymbolsCollection );

				if ( childnodes != null )
				{
					for ( nIndex = 0; nIndex <= childnodes.Count - 1; nIndex++ )
					{
						node = childnodes.Item( nIndex );

						this.LoadLegacyXML_BalloonCreate( node, null, null );
					}
				}
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Disposes the dashboard annotations, drops the dashboard layer, then removes duplicate balloons.
		/// bLoadRetVal starts true and is only ever set to true, so this always returns true.
		/// </summary>
		private bool LoadXML_CheckDups()
		{
			bool bLoadRetVal;
			DSResultRec[] rectResultList;
			
			AnnotationUICollection acCheck;
			AnnotationUICollection acCleared;

			bLoadRetVal = true;

			if ( this.m_annoAerialButton != null )
				this.m_annoAerialButton.Dispose();

			if ( this.m_annoBirdseyeButton != null )
				this.m_annoBirdseyeButton.Dispose();

			if ( this.m_annoCompass != null )
				this.m_annoCompass.Dispose();

			if ( this.m_annoCompassE != null )
				this.m_annoCompassE.Dispose();

			if ( this.m_annoCompassN != null )
				this.m_annoCompassN.Dispose();

			if ( this.m_annoCompassS != null )
				this.m_annoCompassS.Dispose();

			if ( this.m_annoCompassW != null )
				this.m_annoCompassW.Dispose();

			if ( this.m_annoDashboardSide != null )
				this.m_annoDashboardSide.Dispose();

			if ( this.m_annoDashboardTop != null )
				this.m_annoDashboardTop.Dispose();

			if ( this.m_annoLabelDividerLeft != null )
				this.m_annoLabelDividerLeft.Dispose();

			if ( this.m_annoLabelDividerRight != null )
				this.m_annoLabelDividerRight.Dispose();

			if ( this.m_annoLabelsButton != null )
				this.m_annoLabelsButton.Dispose();

			if ( this.m_annoRoadButton != null )
				this.m_annoRoadButton.Dispose();

			this.m_nDashboardButtonXBorderPadding = 0;
			this.m_nDashboardButtonYBorderPadding = 0;

			// Only the dashboard layer is dropped here. The balloon, highlight, icon and line
			// layers are rebuilt from GlobEditAnnotations below, and only when the duplicate
			// check removed something.
			if ( this.moLayerDashboard != null )
			{
				this.Annotations.Layers.Remove( this.moLayerDashboard );
				this.moLayerDashboard = null;
			}

			// remove duplicate street name annotations

			acCheck = new AnnotationUICollection();
			acCleared = new AnnotationUICollection();

			// All results share acCheck, so a callout whose location already appeared in an
			// earlier result's collection is removed from the later one.
			if ( WizardMain.Instance.MapWizData.CheckForMuiltpleStreets )
			{
				if ( this.moMapWizData.ViewingByFMC())
					rectResultList = ((WizardMain)WizardMain.Instance).StreetSegementResults;
				else
					rectResultList = ((WizardMain)WizardMain.Instance).MultiSearchResults; 

				if ( rectResultList != null )
				{
					foreach ( DSResultRec loopResult in rectResultList )
					{
						PropAddClientData loopClient = loopResult.propclientdata(moMapWizData.DataRow);
							
						if ( loopClient is PropAddrBase)
							this.LoadXML_CheckDupsLayer( ( ( PropAddrBase ) loopClient ).MapWizAnnotationUICollection, ref acCheck );
					}
				}
			}

			// acCleared starts empty, so this only catches callouts that share a location inside
			// GlobEditAnnotations itself.
			if ( this.LoadXML_CheckDupsLayer( WizardMain.Instance.GlobEditAnnotations, ref acCleared ) )
			{
				bLoadRetVal = true;
				this.RemoveAllLayers();
				// LoadLayer is called once per single-flag LayerType, in balloon, highlight, icon,
				// line order, and all four read the same collection.
				this.LoadLayer( LayerType.Balloons, WizardMain.Instance.GlobEditAnnotations, CreateAnnotationMode.FromXML );
				this.LoadLayer( LayerType.Highlights, WizardMain.Instance.GlobEditAnnotations, CreateAnnotationMode.FromXML );
				this.LoadLayer( LayerType.Icons, WizardMain.Instance.GlobEditAnnotations, CreateAnnotationMode.FromXML );
				this.LoadLayer( LayerType.Lines, WizardMain.Instance.GlobEditAnnotations, CreateAnnotationMode.FromXML );

				this.DeselectAllAnnotations();
			}

			return ( bLoadRetVal );
		}
#endif

		/// <summary>
		/// Rewrites oAnnotations in place. Every non-callout is kept. A callout is kept only if no
		/// callout already in oCopyAnnotations has the same LocationF. Everything kept is also
		/// appended to oCopyAnnotations, so passing the same collection by ref across several calls
		/// removes duplicates across all of them. Returns true when at least one callout was
		/// dropped. Example: oCopyAnnotations holds a callout at (10,20), and oAnnotations holds
		/// callouts at (10,20) and (30,40) plus a line. The result is the (30,40) callout and the
		/// line, and the method returns true.
		/// </summary>
		private bool LoadXML_CheckDupsLayer( AnnotationUICollection oAnnotations, ref AnnotationUICollection oCopyAnnotations )
		{
			int nCounter1;
			int nCounter2;

			bool bLoadRetVal;

			AnnotationUICollection oNewAnnotations;

			bLoadRetVal   = false;
			oNewAnnotations = new AnnotationUICollection();

			if ( oAnnotations != null )
			{
				for ( nCounter1 = 0; nCounter1 < oAnnotations.Count; nCounter1++ )
				{
					AnnotationUI oAnnotationType;
					oAnnotationType = oAnnotations[nCounter1];

					if ( oAnnotationType is CalloutAnnotation )
					{
						for ( nCounter2 = 0; nCounter2 < oCopyAnnotations.Count; nCounter2++ )
						{
							AnnotationUI oAnnotation;
							oAnnotation = oCopyAnnotations[nCounter2];
							if ( oAnnotation is CalloutAnnotation )
							{
								if ( ( ( CalloutAnnotation ) oAnnotation ).LocationF == ( ( CalloutAnnotation ) oAnnotationType ).LocationF )
									break;
							}
							else
							{
								continue;
							}
						}

						// The scan reaching the end means no earlier entry stopped it, so this
						// location has not been seen yet.
						if ( nCounter2 >= oCopyAnnotations.Count )
						{
							oNewAnnotations.Add( oAnnotationType );
							oCopyAnnotations.Add( oAnnotationType );
						}
						else
						{
							bLoadRetVal = true;
						}
					}
					else
					{
						oNewAnnotations.Add( oAnnotationType );
						oCopyAnnotations.Add( oAnnotationType );
					}
				}

				// The collection is cleared and refilled rather than replaced, so the caller's
				// object, and anyone else holding it, sees the filtered contents.
				oAnnotations.Clear();
				foreach ( AnnotationUI oNewAnnotation in oNewAnnotations )
					oAnnotations.Add( oNewAnnotation );
			}

			return ( bLoadRetVal );
		}
		
#if MAPWIZ_VIEWER_LEGACY
		private void LoadXML_FixOldMap()
		{
			string szSymoblPath;

			AnnotationUI oAnnotation;
			
			AnnotationUICollection oAnnotationsIcons;
			AnnotationUICollection oAnnotationsCallouts;

			bool bFoundValidSignSymbol;
			
			// Nothing is done when both the icon and balloon layers are present.
			if ( this.Annotations.Layers.Contains( this.moLayerIcons ) && this.Annotations.Layers.Contains( this.moLayerBalloons ) )
				return;

			oAnnotationsCallouts = this.Annotations.DefaultLayer.Annotations;

			// Move all symbols that did not get inserted in an icon    
			// layer into the one created when rendering a new map      
			// area                                                     
 
			if ( !this.Annotations.Layers.Contains( this.moLayerIcons ) )
			{
				for (int nAnnotationIndex = 0; nAnnotationIndex < oAnnotationsCallouts.Count; nAnnotationIndex++)
				{
					oAnnotation = oAnnotationsCallouts[nAnnotationIndex];

					if ( !( oAnnotation is CalloutAnnotation ) )
					{
						this.AddAnnotation( MapWizAnnotateViewer.LayerType.Icons, oAnnotation );
						oAnnotationsCallouts.Remove( oAnnotation );
						// Remove shifts the next element into this slot, so the index steps back
						// to avoid skipping it.
						nAnnotationIndex--;
					}
				}

				// The default layer is removed as a whole, so callouts still in it leave with it.
				this.Annotations.Layers.Remove( this.Annotations.DefaultLayer );
			}

			// Make sure any symbols made it into an icon layer, and if
			// any are found place in an icon layer.
			
			if ( this.Annotations.Layers.Contains( this.moLayerIcons ) )
			{	
				oAnnotationsIcons = this.moLayerIcons.Annotations;
				
				for (int nAnnotationIndex = 0; nAnnotationIndex < oAnnotationsIcons.Count; nAnnotationIndex++)
				{
					oAnnotation = oAnnotationsIcons[nAnnotationIndex];

					if ( oAnnotation is ComplexAnnotation )
					{
						szSymoblPath = ( ( ComplexAnnotation ) oAnnotation ).ExtendedLayerData.IconPath;
						szSymoblPath = xutils.ConvertPath( szSymoblPath );

						if ( !File.Exists( szSymoblPath ) )
						{
							bFoundValidSignSymbol = false;

							foreach ( SymboleRec oSymbol in WizardMain.Instance.GlobSetup.SysEnv.arySymbols )
							{
								if (oSymbol.Name != null && oSymbol.Path != null && File.Exists(oSymbol.Path))
								{ 
									// Matching is by case-insensitive name equal to the
									// annotation's Title. The first symbol with an existing file
									// wins and is marked printable.
									if (string.Compare(oSymbol.Name, oAnnotation.Title, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
									{ 
										( ( ComplexAnnotation ) oAnnotation).ExtendedLayerData.IconPath = oSymbol.Path; 
										szSymoblPath = xutils.ConvertPath( ( ( ComplexAnnotation ) oAnnotation ).ExtendedLayerData.IconPath ); 
										bFoundValidSignSymbol = true; 
										oSymbol.BPrintable = true; 
										break;  
									}
								}
							}

							// A symbol whose file cannot be found and that has no matching
							// replacement is dropped from the icon layer.
							if ( !bFoundValidSignSymbol || szSymoblPath == "" )
							{
								this.moLayerIcons.Annotations.Remove( ( ComplexAnnotation ) oAnnotation );
								bFoundValidSignSymbol = false;
							}
						}
					}
				}
			}
		}
#endif
		
#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The foreach casts every element to CalloutAnnotation, so the balloon layer must hold
		/// only callouts or an InvalidCastException is thrown.
		/// </summary>
		private void LoadXML_UpdateBalloons( MapWizData oMapWizData, bool bVerifySubjectOnTop )
		{
			CalloutAnnotation oCalloutAnnotation;

			AnnotationUICollection layerballoons;

			layerballoons = null;

			if ( this.moLayerBalloons != null )
				layerballoons = this.moLayerBalloons.Annotations;

			// select the first subject as baloon and arrow

			if ( layerballoons != null )
				foreach ( CalloutAnnotation loopCalloutAnnotation in layerballoons )
				{
					oCalloutAnnotation = loopCalloutAnnotation;

					if ( oCalloutAnnotation is CalloutAnnotation )
					{
						if ( bVerifySubjectOnTop )
						{
							if ( oCalloutAnnotation.RecordKey != null )
								if ( !oCalloutAnnotation.RecordKey.EqualTo( oMapWizData.PropAddrBase.RecordKey ) )
									continue;
						}

						// Only the first balloon whose RecordKey matches the subject's is moved,
						// and the loop then stops. Balloons without a RecordKey are never moved.
						if ( oCalloutAnnotation.RecordKey != null )
							if ( oCalloutAnnotation.RecordKey.EqualTo( oMapWizData.PropAddrBase.RecordKey ) )
							{
								this.MoveCalloutAnnotation( oCalloutAnnotation, false );
								break;
							}

					}
				}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Returns whether the requested position differs from the current LocationF. When it
		/// differs and the balloon carries another property's RecordKey, the balloon is taken out
		/// of the balloon layer before the move.
		/// </summary>
		private bool MoveAnnotationCallout( CalloutAnnotation oCalloutAnnotation, PointF ptNewTargetPosition, bool bTargetPositionOnly )
		{
			bool bReturnPositionChanged;
			int nCheckLoop;

			AnnotationUICollection layerballoons;

			layerballoons     = this.moLayerBalloons.Annotations;
			nCheckLoop        = 0;

			PointF? ptOldPosition = oCalloutAnnotation.LocationF;


			// this prevents the constant comparison check on new annotations, and the subject to the end
			// of this list so it gets passed over when considering a position, but will be re added in 
			// UpdateBalloons

			bReturnPositionChanged = ptNewTargetPosition != oCalloutAnnotation.LocationF;

			if ( bReturnPositionChanged )
			{
				if ( oCalloutAnnotation.RecordKey != null )
					if ( !oCalloutAnnotation.RecordKey.EqualTo( this.moMapWizData.PropAddrBase.RecordKey ) )
					{
						layerballoons.Remove( oCalloutAnnotation );
					}

				this.MoveCalloutAnnotation( oCalloutAnnotation, bTargetPositionOnly );
			}

			// The balloon's region is repainted whether or not it moved.
			AnnotationInvalidateRegion( this.moLayerBalloons, oCalloutAnnotation.RegionF );

			return ( bReturnPositionChanged );
		}
#endif

		/// <summary>
		/// The fields are nulled along with the clear, so lazy creation in AddAnnotation and
		/// similar methods never reuses a removed layer.
		/// </summary>
		private void RemoveAllLayers()
		{
			this.Annotations.Layers.Clear();
			this.moLayerBalloons = null;
			this.moLayerDashboard = null;
			this.moLayerHighlights = null;
			this.moLayerIcons = null;
			this.moLayerLines = null;
		}

#if MAPWIZ_VIEWER_LEGACY
		private void SaveMapData_AddCopyright( ref AtalaImage oMainImage )
		{
			// Add the bottom toolbar image to the map for all other datasets
			string szImagePath;
			string szCopyrightImageLocation;
			te_Capabilities oCapabilities;


			if ( this.mbAddLogo )
			{
				oMainImage = this.SaveMapData_AddLogo( oMainImage );
			}

			// Add any copyright datasets
			if ( this.mbAddCopyright )
			{
				szImagePath = xutils.ConvertPath( this.moMapWizData.setupRow.SysEnv.szDataFileDir );

				oCapabilities = new te_Capabilities();

				oCapabilities.addOrUpdateCapabilityValue( te_Capabilities.DB_CAPABILITIES_FILE_NAME,
					this.moMapWizData.setupRow.szPropertyPath + "\\Capabilities.dat.aes" );

				oCapabilities.copyCopyrightImage += this.moWizardMain.CopyCopyrightImages;

				szCopyrightImageLocation = oCapabilities.copyCopyrightImage( this, szImagePath, oMainImage );
				
				if ( szCopyrightImageLocation != "" )
					oMainImage = new Atalasoft.Imaging.AtalaImage( szCopyrightImageLocation );
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Width and Height here are the viewer control's own size. The incoming image is replaced
		/// by a new one built from this.Picture. The text is drawn at (25,10), and a marker sits 8
		/// px in from the bottom-right corner.
		/// </summary>
		private void SaveMapData_AddMetaData( ref Atalasoft.Imaging.AtalaImage oMainImage, string szMetaData )
		{
			Bitmap oBitmap;

			Graphics oGraphics;

			Width					= this.moMapWizData.mapwidth;
			Height					= this.moMapWizData.mapheight;
			( ( AtalaImage ) ( this.Picture ) ).AutoColorProfile = false;

			( ( AtalaImage ) ( this.Picture ) ).AutoColorProfile = false;
			oMainImage = new AtalaImage( this.Picture, AcceptDataMode.Share );
			oBitmap = new Bitmap( oMainImage.Width, oMainImage.Height );
			oGraphics = Graphics.FromImage( ( AtalaImage ) oMainImage );

			oGraphics.DrawImageUnscaled( oBitmap, 0, oMainImage.Height - 25 );
			oGraphics.DrawString( szMetaData, new Font( "Courier New", 12 ), new SolidBrush( Color.Black ), 25, 10 );
			utils.DrawDebugRectangle( new Point( this.moMapWizData.mapwidth - 8,
										this.moMapWizData.mapheight - 8 ),
					new Pen( Color.Red, 4 ).Brush,
					( ( AtalaImage ) oMainImage ), 8 );
		}
#endif
	
#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The global source is switched to DiskPDF only for the GetAnnotationsImage call. If that
		/// call throws, it is not restored.
		/// </summary>
		private Atalasoft.Imaging.AtalaImage SaveMapData_AddAnnotations( Atalasoft.Imaging.AtalaImage oMainImage)
		{
			Atalasoft.Imaging.AtalaImage oRetVal = null;

			Atalasoft.Annotate.AnnotationData oAnnoData = this.Annotations.CloneToData();

			oAnnoData.TextAnnotationMode = TextAnnotationHandling.EmbedAndFlatten;
			oAnnoData.RasterizedAnnotationMode = RasterizedAnnotationHandling.EmbedAndFlatten;
			oAnnoData.OmittedAnnotationMode = OmittedAnnotationHandling.EmbedAndFlatten;

			// set the anchors for the annotations to be maintain absolute position, and rotate with the map

			foreach ( Atalasoft.Annotate.LayerAnnotationData dataLayer in oAnnoData.LayersArray )
				foreach ( Atalasoft.Annotate.IAnnotationData dataAnnotation in dataLayer.AnnotationsArray )
				{

					// Only entries that are AnnotationData get the rotation anchor and grid
					// anchoring.
					if (dataAnnotation is Atalasoft.Annotate.AnnotationData)
					{
						( ( Atalasoft.Annotate.AnnotationData ) dataAnnotation ).Anchor = Atalasoft.Annotate.AnchorCorner.RotationAnchor;
						( ( Atalasoft.Annotate.AnnotationData ) dataAnnotation ).GridAnchor = true;
					}
				
				}
			
			Config.Source nNewSource = this.moWizardMain.Config.source;

			this.moWizardMain.Config.source = Config.Source.DiskPDF;

			oRetVal = Config.GetAnnotationsImage( this.moMapWizData.DataRow.PropMapPageKey, oAnnoData );

			this.moWizardMain.Config.source = nNewSource;

			return( oRetVal );
		}
#endif


#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The border is inset 5 px on every side. Example: an 800×600 bitmap gets corners at (5,5)
		/// and (795,595). It is black when printing in black and white, otherwise magenta.
		/// </summary>
		private void SaveMapData_HighlightBorders( Bitmap oBitmap )
		{
			Point oPointTopLeft;
			Point oPointTopRight;
			Point oPointBottomLeft;
			Point oPointBottomRight;
			
			Pen oPen;
			Graphics oGraphics;


			oGraphics = Graphics.FromImage( oBitmap );
			oPointTopLeft = new Point();
			oPointTopRight = new Point();
			oPointBottomLeft = new Point();
			oPointBottomRight = new Point();

			oPen = new Pen( this.m_bPrintToBlackAndWhite ? Color.Black : Color.Magenta, 1 );

			oPointTopLeft.X = 5;
			oPointTopLeft.Y = 5;

			oPointTopRight.X = ( oBitmap.Width - 5 );
			oPointTopRight.Y = 5;

			oPointBottomLeft.X = 5;
			oPointBottomLeft.Y = ( oBitmap.Height - 5 );

			oPointBottomRight.X = ( oBitmap.Width - 5 );
			oPointBottomRight.Y = ( oBitmap.Height - 5 );
			oGraphics.DrawLine( oPen, oPointTopLeft.X, oPointTopLeft.Y, oPointTopRight.X, oPointTopRight.Y );
			oGraphics.DrawLine( oPen, oPointTopRight.X, oPointTopRight.Y, oPointBottomRight.X, oPointBottomRight.Y );
			oGraphics.DrawLine( oPen, oPointBottomRight.X, oPointBottomRight.Y, oPointBottomLeft.X, oPointBottomLeft.Y );
			oGraphics.DrawLine( oPen, oPointBottomLeft.X, oPointBottomLeft.Y, oPointTopLeft.X, oPointTopLeft.Y );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		private void SaveMapData_HighlightLines( Bitmap oBitmap )
		{
			Graphics oGraphics;

			Font oFont;

			SolidBrush oBrush;

			Point oPointTopLeft;
			Point oPointTopRight;
			Point oPointBottomLeft;
			Point oPointBottomRight;
			
			Pen oPen;
			
			oGraphics = Graphics.FromImage( oBitmap );
			oPointTopLeft = new Point();
			oPointTopRight = new Point();
			oPointBottomLeft = new Point();
			oPointBottomRight = new Point();

			oPen = new Pen( this.m_bPrintToBlackAndWhite ? Color.Black : Color.Gainsboro, 1 );
			oFont = new Font( "default_sans_serif", 9, FontStyle.Regular );
			
			oBrush = new SolidBrush( this.m_bPrintToBlackAndWhite ? Color.Black : Color.Yellow );

			// The break at the end makes this run at most once. It acts as a guard that both
			// resolutions are positive, which also keeps the divisions below away from zero.
			while ( ( oBitmap.HorizontalResolution > 0 ) && ( oBitmap.VerticalResolution > 0 ) )
			{
				oPointTopLeft.X = 5;
				oPointTopLeft.Y = 5;

				oPointTopRight.X = ( oBitmap.Width - 5 );
				oPointTopRight.Y = 5;

				oPointBottomLeft.X = 5;
				oPointBottomLeft.Y = ( oBitmap.Height - 5 );

				oPointBottomRight.X = ( oBitmap.Width - 5 );
				oPointBottomRight.Y = ( oBitmap.Height - 5 );

				while ( oPointTopLeft.X < ( oBitmap.Width - 25 ) )
				{
					oGraphics.FillRectangle( oBrush,
										Convert.ToSingle( oPointTopLeft.X + 2 ),
										Convert.ToSingle( oPointTopLeft.Y + 2 ) ,
										Convert.ToSingle( 17 ) ,
										Convert.ToSingle( ( ( oBitmap.VerticalResolution - 1 / ( this.Picture.Height / oBitmap.VerticalResolution ) ) ) ) );
					
					oGraphics.DrawLine( oPen, oPointTopLeft.X, oPointTopLeft.Y, ( oPointTopLeft.X ), ( oBitmap.Height - 25 ) );

					// Example: a 1700×2200 bitmap at 200 dpi gives 1700/200 = 8.5, and
					// (2200-25)/8.5 ≈ 255.9, so columns step by 255 px.
					oPointTopLeft.X = ( oPointTopLeft.X + ( int ) ( ( oBitmap.Height - 25 ) / ( ( oBitmap.Width / oBitmap.HorizontalResolution ) ) ) );
				}

				while ( ( oPointTopLeft.Y < ( oBitmap.Height - 25 ) ) )
				{
					oGraphics.FillRectangle( oBrush,
										Convert.ToSingle( oPointTopLeft.X + 2 ),
										Convert.ToSingle( oPointTopLeft.Y + 2 ),
										Convert.ToSingle( oBitmap.Width - 25 ) / ( ( oBitmap.Width / oBitmap.HorizontalResolution ) ), 17 );
					
					oGraphics.DrawLine( oPen, oPointTopLeft.X, oPointTopLeft.Y, ( oBitmap.Width - 25 ), oPointTopLeft.Y );
					
					// Example: the same bitmap gives 2200/200 = 11 and 2175/11 ≈ 197.7, so rows
					// step by 197 px.
					oPointTopLeft.Y = ( oPointTopLeft.Y + ( int ) ( ( oBitmap.Height - 25 ) / ( ( oBitmap.Height / oBitmap.VerticalResolution ) ) ) );
				}

				// In colour mode the labels use a different brush from the grid fill.
				if ( !this.m_bPrintToBlackAndWhite )
				{
					oBrush = new SolidBrush( Color.MediumSlateBlue );
				}

				while ( oPointTopLeft.X < ( oBitmap.Width - 25 ) )
				{
					oGraphics.DrawString( ( ( ( oPointTopLeft.X ) / ( ( oBitmap.Width / oBitmap.HorizontalResolution ) / moMapWizData.setupRow.SysEnv.iGridDivisions ) ) + moMapWizData.XCornerTopLeft / 10 ).ToString(),
						oFont,
						oBrush,
						oPointTopLeft.X + 4,
						oPointTopLeft.Y + 4 );

					oPointTopLeft.X = ( oPointTopLeft.X + ( int ) ( ( oBitmap.Height - 25 ) / ( ( oBitmap.Width / oBitmap.HorizontalResolution ) ) ) );
				}

				while ( oPointTopLeft.Y < ( oBitmap.Height - 25 ) )
				{
					oGraphics.DrawString( ( ( ( oPointTopLeft.Y ) / ( ( oBitmap.Height / oBitmap.VerticalResolution ) / moMapWizData.setupRow.SysEnv.iGridDivisions ) ) + moMapWizData.YCornerTopLeft / 10 ).ToString(),
						oFont, oBrush, oPointTopLeft.X + 4, oPointTopLeft.Y + 4 );

					oPointTopLeft.Y = ( oPointTopLeft.Y + ( int ) ( ( oBitmap.Height - 25 ) / ( ( oBitmap.Height / oBitmap.VerticalResolution ) ) ) );
				}

				break;
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		private void SaveMapData_SaveBaseline( AtalaImage oMainImage, string szFolder, string szBaseFileName, Config.FileType nBaseFileType )
		{
			oMainImage.Save( szFolder + kSlash + szBaseFileName );
		}
#endif

		// used to initialy set the coordinates after the page is loaded

#if MAPWIZ_VIEWER_LEGACY
		private void SetAnnotationCoordinates()
		{
			// All four layers are optional. The flag is set even when none exists.
			if ( this.moLayerBalloons != null )
				this.SetAnnotationCoordinatesLayer( this.moLayerBalloons );

			if ( this.moLayerHighlights != null )
				this.SetAnnotationCoordinatesLayer( this.moLayerHighlights );

			if ( this.moLayerIcons != null )
				this.SetAnnotationCoordinatesLayer( this.moLayerIcons );

			if ( this.moLayerLines != null )
				this.SetAnnotationCoordinatesLayer( this.moLayerLines );

			this.mbSetAnnotationCoordinates = true;
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Each call subscribes another Changed handler. Running it twice on the same layer makes
		/// each change fire the handler twice.
		/// </summary>
		private void SetAnnotationCoordinatesLayer( LayerAnnotation oLayer )
		{
			foreach ( AnnotationUI loopUI in oLayer.Annotations )
			{
				AnnotationUI annotation = ( AnnotationUI )loopUI;
				annotation.Changed += new ChangingEventHandler( this.Annotation_PropertyChanging );
				this.UpdateAnnotationCoordinates( annotation );
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// EmulateLoading is cleared before the text is regenerated with GetMapBalloonText(false),
		/// so the balloon shows its non-loading text.
		/// </summary>
		private void TargetPositionChanged( CalloutAnnotation oCalloutAnnotation, PropAddrBase oProperty )
		{
			UpdateAnnotationCoordinates( oCalloutAnnotation );
			oCalloutAnnotation.EmulateLoading = false;
			( ( TextObject ) oCalloutAnnotation.ContentAnnotation).Text = oProperty.GetMapBalloonText( false );
			OnAnnotationTargetMoved( new AnnotationEventArgs( oCalloutAnnotation ) );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The target point is set from the new coordinate first, so the two-argument overload
		/// below derives lat/long from it before replacing it with LocationF.
		/// </summary>
		private void TargetPositionChanged( CalloutAnnotation oCalloutAnnotation, PropAddrBase oProperty, GeoCoordinate oNewCoordinate )
		{
			oCalloutAnnotation.ExtendedLayerData.TargetPoint = this.LatLongToPoint( oNewCoordinate );

			ApplyPropertiesFromPropertyToAnnotation( oCalloutAnnotation, oProperty );

			TargetPositionChanged( oCalloutAnnotation, oProperty );
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		private void UpdateAnnotationCoordinates( AnnotationUI oAnnotation )
		{
			if ( oAnnotation != null )
			{
				if ( oAnnotation is CalloutAnnotation )
					UpdateAnnotationCoordinates_Balloons( ( CalloutAnnotation ) oAnnotation );
				else
					UpdateAnnotationCoordinates_NonBalloons( oAnnotation );
			}
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// The lat/long is derived from TargetPoint before TargetPoint is overwritten with
		/// LocationF at the end. Reversing these steps would store the balloon body's position as
		/// the target's geographic coordinate.
		/// </summary>
		private void UpdateAnnotationCoordinates_Balloons( CalloutAnnotation oCalloutAnnotation )
		{
			PropAddrBase oProperty;

			try
			{
				// A failed property lookup is logged and the RecordKey is left as it was. The
				// coordinate update below still runs.
				oProperty = WizardMain.Instance.GetPropertyFromCalloutAnnotation( oCalloutAnnotation );
			}
			catch (Exception ex)
			{
				eldefen.LansanoData.ExceptionHandler errorhandler = new eldefen.LansanoData.ExceptionHandler();
				errorhandler.MapWiz("UpdateAnnotationCoordinates_Balloons", ex);
				oProperty = null;
			}
			
			GeoCoordinate oCoordinate;
			
			oCoordinate = this.PointToLatLong( oCalloutAnnotation.ExtendedLayerData.TargetPoint );
						
			if ( oProperty != null)
				oCalloutAnnotation.RecordKey = oProperty.RecordKey;

			oCalloutAnnotation.ExtendedLayerData.Latitude = oCoordinate.Latitude;
			oCalloutAnnotation.ExtendedLayerData.Longitude = oCoordinate.Longitude;

			oCalloutAnnotation.ExtendedLayerData.TargetPoint = oCalloutAnnotation.LocationF;
		}
#endif

#if MAPWIZ_VIEWER_LEGACY
		/// <summary>
		/// Acts only when oAddressInfo has the same RecordKey as the subject's balloon, looked up
		/// through iSubjPropx. Converting to a point and back stores the coordinate as the map
		/// resolves it at that point, not the raw address value.
		/// </summary>
		private void UpdateAnnotationCoordinates_Balloons( CalloutAnnotation oCalloutAnnotation, PropAddrBase oAddressInfo )
		{
			CalloutAnnotation oCalloutAnnotationActive;

			oCalloutAnnotationActive = this.GetCalloutAnnotation( this.moMapWizData.propData.iSubjPropx );

			if ( oAddressInfo != null && oCalloutAnnotationActive != null )
			{
				if ( oAddressInfo.RecordKey.EqualTo( ( ( PropAddrBase ) oCalloutAnnotationActive.ExtendedLayerData.ApplicationProperty ).RecordKey )  )
				{
					GeoCoordinate oCoordinate;

					oCalloutAnnotation.ExtendedLayerData.TargetPoint = this.LatLongToPoint( new GeoCoordinate( oAddressInfo.Latitude, oAddressInfo.Longitude ) );
					oCoordinate = this.PointToLatLong( oCalloutAnnotation.ExtendedLayerData.TargetPoint );

					oCalloutAnnotation.ExtendedLayerData.Latitude = oCoordinate.Latitude;
					oCalloutAnnotation.ExtendedLayerData.Longitude = oCoordinate.Longitude;

					oCalloutAnnotation.ExtendedLayerData.TargetPoint = oCalloutAnnotation.LocationF;
				}
			}
		}
#endif
		private void UpdateAnnotationCoordinates_NonBalloons( AnnotationUI annoUI )
		{
			Point ptCurrentOffset;

			GeoCoordinate coord;

			ptCurrentOffset = new Point( 0, 0 );
			coord = default( GeoCoordinate );

			GetDecryptedLatLong( ref coord, annoUI, ptCurrentOffset );

			annoUI.ExtendedLayerData.Latitude = coord.Latitude;
			annoUI.ExtendedLayerData.Longitude = coord.Longitude;
		}

		private void GetDecryptedLatLong( ref GeoCoordinate coord, AnnotationUI annoUI, Point ptOffset )
		{
			coord = this.PointToLatLong( annoUI.ExtendedLayerData.TargetPoint );
		}


		/// <summary>
		/// Matrix33 scales each pixel's alpha: 0 is fully transparent and 1 leaves it unchanged.
		/// Example: 0.5 halves the alpha of every pixel. The caller owns and must dispose the
		/// returned bitmap.
		/// </summary>
		private static Image SetImgOpacity( Image imgPic, float imgOpac )
		{
			Image retValue;

			// create a Bitmap the size of the image provided  
			Bitmap bmpPic = new Bitmap( imgPic.Width, imgPic.Height );

			// create a graphics object from the image  
			Graphics gfxPic = Graphics.FromImage( bmpPic );

			// create a color matrix object  
			ColorMatrix cmxPic =  new ColorMatrix();

			// set the opacity  
			cmxPic.Matrix33 = imgOpac;

			// create image attributes  
			ImageAttributes iaPic = new ImageAttributes();

			// set the color(opacity) of the image  
			iaPic.SetColorMatrix( cmxPic, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );

			// now draw the image  
			gfxPic.DrawImage( imgPic, new Rectangle( 0, 0, bmpPic.Width, bmpPic.Height ), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic );
			gfxPic.Dispose();

			// return the image  
			retValue =  bmpPic;

			return( retValue );
		}

		#endregion
	}
}
