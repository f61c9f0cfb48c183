/*
 * A wizard step that shows a map with annotation balloons laid over it. The constructor hooks a
 * shared Leave handler onto the input controls and fills the map title list. RefreshBalloonExtras
 * redraws callout balloons whose groups have changed, pulling distance and direction from the
 * address database and from per-address properties in MapWizData. Save renders the map to a bitmap
 * in the session's map folder, writes the properties to XML and marks the step complete.
 * ShowScreen shows the map only when recommendation, custom real estate or city template data is
 * available; otherwise it shows the instructions label.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Remoting;
using System.Management;
using System.Web.Services;
using System.Xml;
using System.Runtime.ExceptionServices;

using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.WinControls;
using Atalasoft.Imaging;
using Atalasoft.Playground.HelpWnd;
using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;

using eldefen.Common;
using eldefen.Common.Encryption;
using eldefen.Common.Interop;
using eldefen.Common.Services;
using eldefen.Common.Database;
using eldefen.Common.Mapping;
using eldefen.Common.Imaging;
using eldefen.Common.Forms;
using eldefen.Common.IO;


namespace eldefen.MapWiz
{
	/// <summary>
	/// Summary description for Step2VEForm.
	/// </summary>
	public partial class Step2VEForm : WizardForm
	{
		private const int MAP_MAX_LOAD_TICKS = 120;
		/// <summary>
		/// Regular map zoom runs from 9 to 19 and birds-eye zoom from 1 to 2; the street, city and
		/// initial levels below fall inside the regular range.
		/// </summary>
		private const int kDefaultMaxZoomLevel = 19;
		private const int kDefaultMinZoomLevel = 9;
		private const int kDefaultBirdsEyeMaxZoomLevel = 2;
		private const int kDefaultBirdsEyeMinZoomLevel = 1;
		private const int kZoomLevelValue_StreetLevel = 16;
		private const int kZoomLevelValue_CityLevel = 11;
		private const int kZoomLevelValue_Initial_Edit = 15;
		private const int kZoomLevelValue_Initial_New = 16;
		private const string kOrientation_North = "North";
		private const string kOrientation_East = "East";
		private const string kOrientation_South = "South";
		private const string kOrientation_West = "West";
		private const string kDontShowBirdsEyeUnavailable = "DontShowBirdsEyeUnavailable";

		/// <summary>
		/// Records which map action is in progress; values are explicit integers, so code that
		/// compares or stores them numerically stays stable.
		/// </summary>
		private enum MapOperationConstants : int
		{
			Idle = 0,
			Panning = 1,
			ChangeToBirdsEye = 3,
			ChangeFromBirdsEye = 4,
			ChangingOrientation = 5,
			PropertiesUpdated = 6,
		}

		private bool m_bOverrideMapWizData;
		private bool mbTrackBarScrolling;
		private bool mbFirstImageLoad;
		private bool mbShowBirdsEye;
		private bool mbCenterOnSubject;
		private bool mbDontShowBirdsEyeUnavailable;
		/// <summary>
		/// Holds one MapOperationConstants value at a time.
		/// </summary>
		private MapOperationConstants mnCurrentOperation;
		private GeoCoordinate mgcInitialCenter;
		private GeoCoordinate mgcLastCenter;
		private int mnInitialZoomLevel;
		private string mszInitialOrientation;
		private Point mptMouseCaptured;
		private bool mbVEMapStyle;
		private MapBrowser.MapStyles mnMapStyle;
		private IntPtr mhwndMapControl;
		private PointF mptTargetSaved;
		private int mnBirdsEyeZoom;
		private string mstrBirdsEyeLastOrientation;
		private bool mbResetTargetSaved;
		private bool mbVEInitialLoad;
		private Point mptMapBrowserLocation;
		private bool mbMapPanStarted;
		private bool mbAnnoviewerMouseDown;
		private bool mbBalloonExtrasState;
		private bool mbBrowserRefresh;
		private bool mbLoading;
		private bool mbUpdateZoomControl;
		private bool mbMapDatesDisplayed;
		private bool mbGettingMetaData;
		private int mnTitleDropdownWidth;
		private bool m_bArmstrongBirdsEyeMode;
		private bool m_bArmstrongBirdsEyeHybridMode;
		private bool mbCenteringBirdsEye;
		private bool m_bSwitchedFromBirdsEye;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlMap;
		private MapBrowser mapBrowser;
		private eldefen.MapWiz.Controls.MapImageButton btnZoomOut;
		private eldefen.MapWiz.Controls.MapImageButton btnZoomIn;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cboType;
		private MapTitleCombo cboTitle;
		private System.Windows.Forms.Label lblTitle;
		private AddressInfoPanel addressInfoPanel;
		private AnnotationTools annotationTools;
		private MapWizVEAnnotateViewer annoViewer;
		private System.Windows.Forms.ContextMenuStrip mnuContextViewer;
		private System.Windows.Forms.ToolStripMenuItem mniAddMove;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mniZoomStreet;
		private System.Windows.Forms.ToolStripMenuItem mniZoomCity;
		private System.Windows.Forms.ToolStripMenuItem mniCenterMap;
		private System.Windows.Forms.ToolStripMenuItem mniCenterMapOnSubject;
		private System.Windows.Forms.ToolStripMenuItem mniCenterMapOnAllAddresses;
		private System.Windows.Forms.ContextMenuStrip mnuContextAnnotation;
		private System.Windows.Forms.ToolStripMenuItem mniFlipHorizontal;
		private System.Windows.Forms.ToolStripMenuItem mniFlipVertical;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mniRotate180;
		private System.Windows.Forms.ToolStripMenuItem mniRotateCW;
		private System.Windows.Forms.ToolStripMenuItem mniRotateCCW;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mniDelete;
		private System.Windows.Forms.Label lblBirdseye;
		private eldefen.MapWiz.Controls.MapImageButton btnBirdseyeCCW;
		private eldefen.MapWiz.Controls.MapImageButton btnBirdseyeCW;
		private DevComponents.DotNetBar.ButtonX btnBirdseye;
		private System.Windows.Forms.ToolTip ttStep2_VE;
		private eldefen.MapWiz.Controls.TrackBar tbZoom;
		private System.Windows.Forms.CheckBox chkShowWhileDragging;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.ToolStripMenuItem mniRemoveRotation;
		private System.Windows.Forms.Timer tmrEnabledBirdsEye;
		private System.Windows.Forms.Timer tmrBirdsEyeNotification;
		private System.Windows.Forms.Timer tmrStopPan;
		private System.Windows.Forms.Timer tmrShowAnnotations;
		private DevComponents.DotNetBar.ButtonX btnRefresh;
		private System.Windows.Forms.ToolStripMenuItem mniRefreshMapTiles;
		private System.Windows.Forms.Label lblMapDates;
		private System.Windows.Forms.CheckBox chkIncludeDate;
		private System.Windows.Forms.Timer tmrRefreshMap;
		private System.Windows.Forms.LinkLabel lnkTerms1;


		public Step2VEForm(MapWizData oMapWizData, NavigationInfo oNavigationInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both shared objects are held by reference and used by the other wizard methods, so
			// they must be non-null before any of them runs.
			m_oMapWizData = oMapWizData;
			m_oNavigationInfo = oNavigationInfo;
			// The delegate is built once so the same instance can be attached to and detached from
			// balloon renderers.
			m_BalloonPaintDelegate = new BalloonRenderEventHandler( BalloonPaintDelegate );

			// Associate shared events
			foreach ( Control oControl in this.Controls )
			{
				if ( oControl is TextBox || oControl is ComboBox )
				{
					oControl.Leave += new EventHandler( OnChildLeave );
				}

				if ( oControl is Panel )
				{
					foreach ( Control oChildControl in oControl.Controls )
					{
						if ( oChildControl is TextBox || oChildControl is ComboBox || oChildControl is CheckBox )
						{
							oChildControl.Leave += new EventHandler( OnChildLeave );
						}
					}
				}
			}

			// Load map names and descriptions from the database.
			MapWizData.LoadMapNameDataTable( cboTitle.Items, true );
			// Sorting is turned off after loading, so the items keep the order the loader added
			// them in.
			cboTitle.Sorted = false;
		}


		public override void ShowDashboard( bool bShow )
		{
			// Forwards directly to the annotation viewer.
			annoViewer.ShowDashboard( bShow );
		}


		///
		/// Force the balloons to redraw.
		/// 
		public override void RefreshBalloonExtras()
		{
			// Every group in every layer is visited. Groups that pass the check must hold a
			// CalloutAnnotation as item 0, or the cast throws.
			foreach ( AnnotationLayer oLayer in annoViewer.Image.Layers )
			{
				foreach ( AnnotationGroup oAnnotationGroup in oLayer )
				{
					AnnotationAssociate oAssociate = oAnnotationGroup.Associate as AnnotationAssociate;

					// Only redraw balloons if necessary.
					if ( ( ( oAssociate != null ) || ( oAnnotationGroup is MapWizLayer ) )
							&& GroupHasChanged( oAnnotationGroup ) )
					{
						RefreshBalloonExtras( ( CalloutAnnotation )oAnnotationGroup[ 0 ] ); 
					}
				}
			}
		}


		///
		/// Force the balloon to redraw.
		/// 
		public void RefreshBalloonExtras( CalloutAnnotation oCalloutAnnotation )
		{
			// The overload checks GroupHasChanged itself, so it can be called directly without the
			// outer loop.
			if ( GroupHasChanged( oCalloutAnnotation.Group ) )
			{
				// Callouts in the "Subject" layer always get a fixed "subject" associate. Other
				// callouts use the group's own associate, which may be null.
				AnnotationAssociate oAssociate = annoViewer.Image.Layers[ "Subject" ].Contains( oCalloutAnnotation ) ? new AnnotationAssociate( "subject", false ) :
					oCalloutAnnotation.Group.Associate as AnnotationAssociate;

				// With no associate there is no reader, so the else branch below clears the
				// distance fields.
				IDataReader oDataReader =
					oAssociate == null ? null : new AddressDataMgr().GetByIdR( null, new AddressData().ParseExternalId( oAssociate.Value ).ToString() );

				BalloonRenderer oBalloonRenderer = ( BalloonRenderer )oCalloutAnnotation.Renderer;

				// Store this now so we can remove the event.
				BalloonRenderEventHandler oBalloonPaintDelegate = oBalloonRenderer.CustomPaintDelegate;

				// Override the Use Neighborhood Label settings based on the
				//  article template.
				if ( oBalloonRenderer.DisplayNeighborhood && oBalloonRenderer.UseNeighborhoodLabel )
				{
					// The top label is the recommendation template's POI in upper case, e.g.
					// "Downtown" becomes "DOWNTOWN".
					oBalloonRenderer.TopLabelText = ( ( RecommendationData )MapWizData.TemplateData( Template.TemplateType.Recommendation ) ).POI.ToUpper();
				}
				else
				{
					oBalloonRenderer.TopLabelText = null;
				}

				// Remove the event and re-run it.
				oBalloonRenderer.CustomPaintDelegate = null;

				// Prepare the custom data item properties for display.
				if ( oDataReader != null && oDataReader.Read() )
				{
					// Distance is shown when the per-address data-source property equals kAddress,
					// or when the display property is true and the custom real estate data for
					// this row's id is not kPlacemarks.
					oBalloonRenderer.DisplayDistance =
						m_oMapWizData.PropertyGet( MapWizData.kPropDisplayDistance + oAssociate.Value, MapWizData.kPropDataSource ) == RealEstateMgr.kAddress ||
							( m_oMapWizData.PropertyGet( MapWizData.kPropDisplayDistance + oAssociate.Value ) == MapWizData.kValueTrue &&
								( ( CustomReDataReader )MapWizData.CustSearchResults( Template.TemplateType.CustomRealEstate ) ).CustomData( MapWizData.kPropDisplayDistance,
									oDataReader.GetValue( oDataReader.GetOrdinal( RealEstateMgr.kRealEstateId ) ).ToString().Trim() ) != RealEstateMgr.kPlacemarks );

					// A stored per-address value takes precedence; only a null property falls back
					// to the database column. Direction below follows the same rule.
					oBalloonRenderer.DistanceValue =
						m_oMapWizData.PropertyGet( MapWizData.kPropDistanceValue + oAssociate.Value ) ==  null ? oDataReader[ RealEstateMgr.kDistanceFromSubject ].ToString() :
							m_oMapWizData.PropertyGet( MapWizData.kPropDistanceValue + oAssociate.Value );
					oBalloonRenderer.DirectionValue =
						m_oMapWizData.PropertyGet( MapWizData.kPropDirectionValue + oAssociate.Value ) ==  null ? oDataReader[ RealEstateMgr.kDirectionFromSubject ].ToString() :
							m_oMapWizData.PropertyGet( MapWizData.kPropDirectionValue + oAssociate.Value );
				}
				else
				{
					// When no row was read, the balloon shows no distance or direction.
					oBalloonRenderer.DisplayDistance = false;
					oBalloonRenderer.DistanceValue = null;
					oBalloonRenderer.DirectionValue = null;
				}

				// The reader is disposed whether or not a row was read.
				if ( oDataReader != null )
					oDataReader.Dispose();

				oBalloonRenderer.CustomPaintDelegate = oBalloonPaintDelegate;
				oBalloonRenderer.Refresh();
			}
		}

		
		public override void LoadXml( XmlNode nodeParent )
		{
			// The XML node is not read; loading only fills the map styles.
			LoadMapStyles();
		}


		public override WizardForm.SaveResults Save( XmlNode nodeParent )
		{
			// The output path joins the session map location with the anchor id, and the image is
			// saved as bmp. Both session values are converted with ToString, so a null entry
			// throws before anything is written.
			SaveMapToImageWiz( FileAPI.Combine( m_oMapWizData.Session( MapWizData.kSessionMapLocation ).ToString(), m_oMapWizData.Session( MapWizData.kSessionIWAnchorId ).ToString() ),
				"bmp" );


			// Write any MapWizData Properties to the XML.
			WriteMapWizDataProperties( ( XmlElement )nodeParent );

			// Set the flag indicating this step is complete.
			eldefen.MapWiz.XML.Wizard.SetStepValue( nodeParent, "true" );

			// Every call that gets this far reports Save.
			return SaveResults.Save;
		}


		public override void ShowScreen()
		{
			// Any one of the three templates having data is enough to show the map.
			if ( m_oMapWizData.TemplateDataAvail( Template.TemplateType.Recommendation ) ||
				m_oMapWizData.TemplateDataAvail( Template.TemplateType.CustomRealEstate ) ||
				m_oMapWizData.TemplateDataAvail( Template.TemplateType.City ) )
			{
				this.pnlMap.Visible = true;
				this.lblInstructions.Visible = false;
				// Inside the map view, the address panel appears only when session data exists.
				addressInfoPanel.Visible = m_oMapWizData.SessionDataAvail();
			}
			else
			{
				this.pnlMap.Visible = false;
				this.lblInstructions.Visible = true;
				addressInfoPanel.Visible = false;
			}
		}


		///
		/// Ensure all fields and required fields are entered.
		/// 
		override public bool ValidateData()
		{
			// Accepts the step without checking any field.
			return true;			
		}	

	}
}
