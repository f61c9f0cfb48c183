using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;
using Atalasoft.Imaging;
using eldefen.Common.Mapping;
using eldefen.Imaging.Legacy;

namespace eldefen.MapWiz
{
	/// <summary>
	/// The map wizard's main window: it holds the wizard's data (MapWizData) and steps through the
	/// properties (each geocoded through the IDC service, distances to the subject measured, the
	/// subject's flood data fetched), the map (the map server's image of the subject's area in the
	/// annotate viewer, a balloon on each placed property) and the preview of what is saved. The preview
	/// step saves the properties and the step (MapWizData.Save and WizardForm.Save) to the wizard's XML
	/// file, the slots back to its INI file and the map with its balloons beside them; Finish closes.
	/// </summary>
	public partial class WizardMain : Form
	{
		public enum WizardStep { Step_Addresses, Step_Map, Step_Preview }

		public const string kMapWizardApplicationName = "Map Wizard";
		public const int kMaxFileWaitTryTime = 10;
		public const int kMaxFileWaitSleepTime = 100;
		private const int kZoom = 14;

		public static double s_dblOrderID;
		public static double s_dblCustomerId;
		public static string s_strIniFile;
		public static string s_strUserIni;
		public static string s_strVEAnnotationsXmlPath;
		public static string s_strMapWizSplash;
		public static string s_strClientDataAPN;
		public static Hashtable s_htOmittedComps = new Hashtable();
		public static Hashtable s_htLockedAnnotationView = new Hashtable();
		public static PropAddrBase s_oSubjectProperty;
		public static WizardMain s_frmWizardMain;
		private static AnnotationBalloon[] s_aoGlobalBalloons = new AnnotationBalloon[0];

		private readonly MapWizData moMapWizData;
		private readonly WizardForm moStepForm;
		private WizardStep mnStep;
		private Bitmap moMap;
		private string mszSavedXml;

		private readonly Label lblStep = new Label();
		private readonly ListView lvwProperties = new ListView();
		private readonly MapWizVEAnnotateViewer annoViewer = new MapWizVEAnnotateViewer();
		private readonly TextBox txtPreview = new TextBox();
		private readonly Button btnBack = new Button();
		private readonly Button btnNext = new Button();

		public WizardMain(MapWizData oMapWizData)
		{
			moMapWizData = oMapWizData;
			s_frmWizardMain = this;
			// Started on a user INI (fast path), the result is written beside the wizard INI.
			if (s_strVEAnnotationsXmlPath == null)
				s_strVEAnnotationsXmlPath = Path.ChangeExtension(s_strIniFile, ".xml");
			s_oSubjectProperty = oMapWizData.Subject;
			moStepForm = new WizardForm(oMapWizData, new NavigationInfo((WizardStep[])Enum.GetValues(typeof(WizardStep))));

			Text = kMapWizardApplicationName;
			ClientSize = new Size(680, 520);
			lblStep.SetBounds(10, 8, 660, 22);
			lblStep.Font = new Font(Font.FontFamily, 11, FontStyle.Bold);
			lvwProperties.SetBounds(10, 36, 660, 430);
			lvwProperties.View = View.Details;
			lvwProperties.FullRowSelect = true;
			foreach (string szColumn in new[] { "Property", "Address", "Latitude", "Longitude", "Match", "Distance" })
				lvwProperties.Columns.Add(szColumn, szColumn == "Address" ? 230 : 80);
			annoViewer.SetBounds(10, 36, 660, 430);
			txtPreview.SetBounds(10, 36, 660, 430);
			txtPreview.Multiline = true;
			txtPreview.ReadOnly = true;
			txtPreview.ScrollBars = ScrollBars.Both;
			btnBack.SetBounds(490, 478, 85, 30);
			btnBack.Text = "< Back";
			btnBack.Click += (s, e) => Back();
			btnNext.SetBounds(585, 478, 85, 30);
			btnNext.Click += (s, e) => { if (mnStep == WizardStep.Step_Preview) { DialogResult = DialogResult.OK; Close(); } else Next(); };
			Controls.AddRange(new Control[] { lblStep, lvwProperties, annoViewer, txtPreview, btnBack, btnNext });

			moMapWizData.CurrentStep = WizardStep.Step_Addresses;
			GeocodeProperties();
			ShowStep();
		}

		public static WizardMain Instance { get { return s_frmWizardMain; } }

		public MapWizData MapWizData { get { return moMapWizData; } }

		internal Config Config { get { return moMapWizData.Config; } }

		public WizardStep CurrentStep { get { return mnStep; } }

		/// <summary>The map image of the map step, without its balloons (null before it is shown).</summary>
		public Image Map { get { return moMap; } }

		/// <summary>The map step's annotate viewer (the map and the properties' balloons).</summary>
		internal MapWizVEAnnotateViewer AnnotateViewer { get { return annoViewer; } }

		/// <summary>The XML file Finish wrote (null before).</summary>
		public string SavedXmlPath { get { return mszSavedXml; } }

		public static void UpdateGlobalBalloons(AnnotationBalloon[] aoBalloons)
		{
			s_aoGlobalBalloons = aoBalloons;
		}

		public static AnnotationBalloon[] GlobalBalloons { get { return s_aoGlobalBalloons; } }

		/// <summary>True when the comparable (or rental) slot holds an address in the wizard INI.</summary>
		public static bool DoesComparableExistInClientDir(string szIniPath, PropAddrBase.ObjectSequenceType nType, bool bCheckFiles, int nHashCode, int nSlot)
		{
			string szSection = (nType == PropAddrBase.ObjectSequenceType.RENT ? "Rental " : "Comp ") + nSlot;
			return !string.IsNullOrEmpty(IniFile.Read(szIniPath, szSection, "Address"));
		}

		/// <summary>Geocodes the subject and every property without coordinates, measures the distances and fetches the subject's flood data.</summary>
		private void GeocodeProperties()
		{
			PropAddrSubject oSubject = moMapWizData.Subject;
			oSubject.GeocodeIfNeeded();
			foreach (PropAddrBase oProperty in moMapWizData.AllProperties)
			{
				oProperty.GeocodeIfNeeded();
				moMapWizData.CalcDistanceAndDirectionToSubject(oProperty);
				if (oProperty.HasValidGeoCodes && oProperty.DrawOnMap)
					moMapWizData.PropertyAddedToMap(oProperty);
			}
			if (oSubject.HasValidGeoCodes && oSubject.FloodItems.Count == 0)
				oSubject.GetFloodInfo(Config);
		}

		public bool Next()
		{
			if (mnStep == WizardStep.Step_Preview || !moStepForm.AllowNavigation(true) || !moStepForm.ValidateData())
				return false;
			mnStep++;
			if (mnStep == WizardStep.Step_Preview)
				Save();
			ShowStep();
			return true;
		}

		public bool Back()
		{
			if (mnStep == WizardStep.Step_Addresses || !moStepForm.AllowNavigation(false))
				return false;
			mnStep--;
			ShowStep();
			return true;
		}

		private void ShowStep()
		{
			moMapWizData.CurrentStep = mnStep;
			moStepForm.WizardFormStep = mnStep;
			lvwProperties.Visible = mnStep == WizardStep.Step_Addresses;
			annoViewer.Visible = mnStep == WizardStep.Step_Map;
			txtPreview.Visible = mnStep == WizardStep.Step_Preview;
			btnBack.Enabled = mnStep != WizardStep.Step_Addresses;
			btnNext.Text = mnStep == WizardStep.Step_Preview ? "Finish" : "Next >";
			switch (mnStep)
			{
				case WizardStep.Step_Addresses:
					lblStep.Text = "1. Properties";
					FillProperties();
					break;
				case WizardStep.Step_Map:
					lblStep.Text = "2. Map";
					if (moMap == null)
						LoadMap(annoViewer.Width, annoViewer.Height);
					break;
				case WizardStep.Step_Preview:
					lblStep.Text = "3. Saved to " + Path.GetFileName(mszSavedXml);
					txtPreview.Text = File.ReadAllText(mszSavedXml);
					break;
			}
		}

		private void FillProperties()
		{
			lvwProperties.Items.Clear();
			AddRow(moMapWizData.Subject);
			foreach (PropAddrBase oProperty in moMapWizData.AllProperties)
				AddRow(oProperty);
			foreach (FloodInfoItem oItem in moMapWizData.Subject.FloodItems)
				lvwProperties.Items.Add(new ListViewItem(new[] { oItem.Description, oItem.Data }));
		}

		private void AddRow(PropAddrBase oProperty)
		{
			lvwProperties.Items.Add(new ListViewItem(new[] {
				oProperty.Caption, oProperty.Adprop,
				oProperty.Latitude.ToString("F6", CultureInfo.InvariantCulture), oProperty.Longitude.ToString("F6", CultureInfo.InvariantCulture),
				oProperty.FormattedText ?? "", oProperty == moMapWizData.Subject ? "" : oProperty.DistanceString }));
		}

		/// <summary>
		/// The map server's image (Config.GetWebURL_VirtualEarth) centred on the subject, put in the
		/// annotate viewer with a balloon for the subject and for each placed property, its arrow on the
		/// spot (Web Mercator at the map's zoom); each property keeps its balloon (PropAddrBase.Annotation).
		/// </summary>
		private void LoadMap(int nWidth, int nHeight)
		{
			PropAddrSubject oSubject = moMapWizData.Subject;
			string szUrl = string.Format(CultureInfo.InvariantCulture, "{0}?lat={1}&lon={2}&zoom={3}&width={4}&height={5}",
				Config.GetWebURL_VirtualEarth(), oSubject.Latitude, oSubject.Longitude, kZoom, nWidth, nHeight);
			using (WebClient oClient = new WebClient())
			using (MemoryStream ms = new MemoryStream(oClient.DownloadData(szUrl)))
			using (Image img = Image.FromStream(ms))
				moMap = new Bitmap(img);
			annoViewer.Initialize(new MapBrowser(new GeoCoordinate(oSubject.Latitude, oSubject.Longitude), kZoom, moMap.Size));
			annoViewer.Image = (AtalaImage)new Bitmap(moMap);
			PointF ptCentre = Project(oSubject.Latitude, oSubject.Longitude);
			int nBalloon = 0;
			AddBalloon(oSubject, ptCentre, nWidth, nHeight, nBalloon++);
			foreach (PropAddrBase oProperty in moMapWizData.MapProperties)
				AddBalloon(oProperty, ptCentre, nWidth, nHeight, nBalloon++);
		}

		private static PointF Project(double dblLat, double dblLon)
		{
			return eldefen.Mapping.Legacy.MapProjection.ToPixel(dblLat, dblLon, kZoom);
		}

		/// <summary>A balloon captioned with the property (its colours by kind), stacked down the map's left edge.</summary>
		private void AddBalloon(PropAddrBase oProperty, PointF ptCentre, int nWidth, int nHeight, int nIndex)
		{
			PointF pt = Project(oProperty.Latitude, oProperty.Longitude);
			CalloutAnnotation oCallout = new CalloutAnnotation(null)
			{
				Caption = oProperty.Caption + Environment.NewLine + oProperty.Address,
				BackColor = PropAddrBase.DefaultFillColor(oProperty.AddrType),
				ForeColor = PropAddrBase.DefaultFontColor(oProperty.AddrType),
			};
			oCallout.LocationF = new PointF(10, 10 + 50 * nIndex);
			oCallout.Target = new PointF(nWidth / 2f + pt.X - ptCentre.X, nHeight / 2f + pt.Y - ptCentre.Y);
			annoViewer.AddAnnotation(MapWizAnnotateViewer.LayerType.Balloons, oCallout);
			oProperty.Annotation = oCallout;
		}

		/// <summary>
		/// Writes the wizard's result: the XML file (s_strVEAnnotationsXmlPath) with the properties
		/// (MapWizData.Save) and the step (WizardForm.Save), the subject's and the slots' values back to
		/// the INI file, and the map image as a .bmp beside the XML file.
		/// </summary>
		public string Save()
		{
			XmlDocument oDoc = new XmlDocument();
			XmlElement oRoot = (XmlElement)oDoc.AppendChild(oDoc.CreateElement("MapWiz"));
			XmlElement oProperties = (XmlElement)oRoot.AppendChild(oDoc.CreateElement("Properties"));
			moMapWizData.Save(oProperties);
			XmlElement oStep = (XmlElement)oRoot.AppendChild(oDoc.CreateElement("Step"));
			oStep.SetAttribute("name", mnStep.ToString());
			if (!moStepForm.Save(oStep).Success)
				throw new InvalidOperationException("The wizard step could not be saved.");
			XmlElement oFlood = (XmlElement)oRoot.AppendChild(oDoc.CreateElement("Flood"));
			moMapWizData.Subject.SaveXml_FloodItems(oFlood);
			Directory.CreateDirectory(Path.GetDirectoryName(s_strVEAnnotationsXmlPath));
			oDoc.Save(s_strVEAnnotationsXmlPath);

			moMapWizData.Subject.SaveIni(s_strIniFile);
			foreach (PropAddrBase oProperty in moMapWizData.AllProperties)
				oProperty.SaveIni(s_strIniFile);
			if (moMap != null)
				new AtalaImage(new Bitmap(annoViewer.Image), new AnnotationData(annoViewer.Annotations)).Save(Path.ChangeExtension(s_strVEAnnotationsXmlPath, ".bmp"));
			mszSavedXml = s_strVEAnnotationsXmlPath;
			return mszSavedXml;
		}
	}
}
