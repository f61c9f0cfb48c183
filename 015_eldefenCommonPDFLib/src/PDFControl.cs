/*
 * Wraps a native PDF engine, reached through wPDFWrap, as a component that turns GDI+ drawing,
 * images, metafiles and raw data into PDF pages. Settings live in fields until BeginDoc pushes
 * them all to the engine through SetAllProps. The expected call order is BeginDoc, then
 * StartPage/EndPage pairs or StartWatermark/EndWatermark pairs, then EndDoc; the pdf_is_open and
 * page_is_open flags guard these steps. Native callbacks land in the static CallBackHandler, which
 * finds the owning control by its pdf_env number and forwards stream bytes, errors, messages and
 * merge-field requests. Event subscriptions are copied into eventTable at each BeginDoc.
 */
using System;
using System.Runtime.InteropServices; 
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Security.Permissions;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
namespace eldefen.Common.PDFLib
{
	[Serializable()]
	[Description("Component\tto be used as interface\tto the DLL wPDFControl.DLL")]
	public partial class PDFControl : System.ComponentModel.Component
	{
	  private static Object SyncRoot = new Object();
	  /// <summary>
	  /// Created on first use by NeedEngine and released in Dispose; every engine call passes
	  /// pdf_env along with it.
	  /// </summary>
	  internal wPDFWrap   wPDFWrap; 
	  /// <summary>
	  /// Engine environment number for this control. CallBackHandler matches callbacks to controls
	  /// by this value, and NeedEngine asks for a new one only while it equals
	  /// WPDFW_INVALID_PDF_ENV.
	  /// </summary>
	  internal int    pdf_env;
	  /// <summary>
	  /// Holds WPDFW_TRUE from the end of BeginDoc until EndDoc's finally block; CheckIfOpen and
	  /// CheckIfClosed test it.
	  /// </summary>
	  protected int   pdf_is_open;
	  /// <summary>
	  /// Takes the engine's StartPage result and is cleared in EndPage's finally block, so a
	  /// failing EndPage still leaves no page open.
	  /// </summary>
	  internal bool   page_is_open;
	  private int pdf_page_count = 0;
	  /// <summary>
	  /// Page size in the units given to StartPage. DrawImage treats X and Y as margins and the
	  /// width and height as the base for its defaults and percentages.
	  /// </summary>
	  private Rectangle PageRect;
	  private bool PageIsLandscape;
	  /// <summary>
	  /// Snapshot of the subscribed events, keyed by event name, rebuilt by each BeginDoc;
	  /// CallEvent and the Do* methods read only this table.
	  /// </summary>
	  private Hashtable eventTable;
	  /// <summary>
	  /// When non-zero, StartGraphic hands this DC to the engine and EndGraphic skips the metafile
	  /// cleanup.
	  /// </summary>
	  private IntPtr    aReference;
	  /// <summary>
	  /// Drawing surface exposed as Canvas; aCanvasUsed tells which path created it.
	  /// </summary>
	  private Graphics  aCanvas; 
	  /// <summary>
	  /// Per-page metafile that StartGraphic records into and DrawMetafile draws onto; disposed and
	  /// set to null by EndGraphic.
	  /// </summary>
	  private Metafile  aMetafile = null; 
	  /// <summary>
	  /// Backing store for aMetafile; EndGraphic replaces it with a fresh stream after each page.
	  /// </summary>
	  private System.IO.MemoryStream aMSMetaFile = new MemoryStream();
	  /// <summary>
	  /// Reference DC for metafile creation and resolution queries; StartGraphic falls back to
	  /// GetDC(0) when it is zero.
	  /// </summary>
	  private IntPtr    RefCanvasHDC;
	  /// <summary>
	  /// True when aCanvas was made in StartPage over the engine's DC, so EndGraphic must dispose
	  /// it; false for a canvas set through SetReferenceHDC.
	  /// </summary>
	  private bool      aCanvasUsed; 
	  private string    FCurrentFile;
	  private string    aFileName;
	  /// <summary>
	  /// Output stream given to BeginDoc(Stream); DoStreamWrite writes into it and EndPage flushes
	  /// it. BeginDoc and EndDoc set it to null.
	  /// </summary>
	  private System.IO.Stream FCurrentStream;
	  private string    aInputFileName;
	  private ePage     aSize;
	  private bool      aLandscape;
	  private string    aInfoAuthor;
	  private string    aInfoDate;
	  private string    aInfoModDate;
	  private string    aInfoCreator;
	  private int       aPDFAMode;
	  private int       aCidFonts;
	  private string    aInfoProducer;
	  private string    aInfoTitle;
	  private string    aInfoSubject ;
	  private string    aInfoKeywords;
	  private string    aUserPassword;
	  private string    aOwnerPassword;

	  /// <summary>
	  /// Numbers the debug EMF files; it is never reset, so numbering runs on across documents and
	  /// stops at 9999.
	  /// </summary>
	  private int m_nDebugPage = 0;
	  private bool m_bDebugEMF = false;
	  
	  private bool      aAutoLaunch;
	  private eEncoding aEncoding;
	  private eTextCompression aTextCompression;
	  private eThumbnails aThumbnails;
	  private eFontMode aFontMode;
	  private ePageMode aPageMode;
	  private eInputFileMode aInputFileMode;
	  private eJPEGCompressMode aJPEGCompressMode;
	  private eDevMode aDevMode;
	  private string   aMergeFieldStart;
	  private string   aDebugPath;
	  private ePDFOptions aPDFOptions;
	  private ePDFEncryption aPDFEncryption;
	  private ePDFSecurity   aPDFSecurity;
	  /// <summary>
	  /// File stream used only by the instance DoStreamOpen, DoStreamWrite and DoStreamClose
	  /// methods.
	  /// </summary>
	  private Stream    aStream = null;
	  /// <summary>
	  /// curr_x and curr_y hold a pending text offset. While curr_y is above zero, StartPage and
	  /// EndPage send WPDFW_CMD_SHOWTEXT with the offsets minus reset_x and reset_y. DrawWatermark
	  /// lowers curr_y.
	  /// </summary>
	  private float     curr_x;
	  private float     reset_y;
	  private float     reset_x;
	  private float     curr_y;
	  /// <summary>
	  /// License values stored by SetLicense; SetAllProps sends them only when the name is
	  /// non-empty.
	  /// </summary>
	  private uint      sLicNum;
	  private string    sLicCode;
	  private string    sLicName;
	  public  delegate void PDFEventHandler(Object Sender);
	  /// <summary>
	  /// DoGetText passes a new empty StringBuilder on every call.
	  /// </summary>
	  public  delegate void PDFGetTextEventHandler(Object Sender, string Name, StringBuilder Value);
	  public  delegate void PDFMessageEventHandler(Object Sender, int Number, string Name);	
	  public  delegate void PDFNamedEventHandler(Object Sender, string Name);
	  private Rectangle aTextRect;
	  /// <summary>
	  /// Plain holder for two offsets. Init and BeginDoc each replace it with a new instance at
	  /// 0,0, so a reference taken from TextFrame before BeginDoc no longer affects the control
	  /// afterwards.
	  /// </summary>
	  [Description("Modify the left and top offset used by the TextOut function")]
	  public class TextFrameManager
	  {
	  private float x;
	  private float y;
	  public  float Left
	  {
		 get { return x; }
		 set { x = value; }
	  }
	  public  float Top
	  {
		 get { return y; }
		 set { y = value; }
	  }
	  public TextFrameManager()
	  {
	  }
	  }
	  /// <summary>
	  /// Exposed through the TextFrame property.
	  /// </summary>
	  TextFrameManager aTextFrame;

	  /// <summary>
	  /// Static bridge between the engine's callbacks and control instances. Static fields keep the
	  /// delegates reachable for the life of the process, which the native function pointers from
	  /// GetFunctionPointerForDelegate need because the engine can call them at any time.
	  /// </summary>
	  private class CallBackHandler
	  {
		 /// <summary>
		 /// Every constructed PDFControl is added here and removed in Dispose; callbacks search it
		 /// by pdf_env.
		 /// </summary>
		 private static ArrayList allctr;
		 public  static CallBack OnStreamOpen;
		 public  static CallBack OnStreamWrite;
		 public  static CallBack OnStreamClose;
		 public  static CallBack OnError;
		 public  static CallBack OnMessage;
		 public  static CallBack OnGetText;

		  /// <summary>
		  /// Builds the six callback delegates once, then wraps each delegate's native function
		  /// pointer in a HandleRef together with the delegate.
		  /// </summary>
		  static CallBackHandler () 
		 {
		   allctr = new ArrayList();
		   OnStreamOpen = new CallBack(CallBackHandler.DoStreamOpen);
		   OnStreamWrite = new CallBack(CallBackHandler.DoStreamWrite);
		   OnStreamClose = new CallBack(CallBackHandler.DoStreamClose);
		   OnError = new CallBack(CallBackHandler.DoError);
		   OnMessage = new CallBack(CallBackHandler.DoMessage);
		   OnGetText = new CallBack(CallBackHandler.DoGetText);
		   handleDoStreamOpen = new HandleRef(CallBackHandler.OnStreamOpen, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnStreamOpen));
		   handleDoStreamWrite = new HandleRef(CallBackHandler.OnStreamWrite, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnStreamWrite));
		   handleDoStreamClose = new HandleRef(CallBackHandler.OnStreamClose, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnStreamClose));
		   handleDoError = new HandleRef(CallBackHandler.OnError, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnError));
		   handleDoMessage = new HandleRef(CallBackHandler.OnMessage, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnMessage));
		   handleDoGetText = new HandleRef(CallBackHandler.OnGetText, Marshal.GetFunctionPointerForDelegate(CallBackHandler.OnGetText));
		 }
		 private static HandleRef handleDoStreamOpen;
		 private static HandleRef handleDoStreamWrite;
		 private static HandleRef handleDoStreamClose;
		 private static HandleRef handleDoError;
		 private static HandleRef handleDoMessage;
		 private static HandleRef handleDoGetText;
		 internal static void AddPDFControl(PDFControl Sender)
		 {
		   allctr.Add(Sender);		  
		 }
		 internal static void RemovePDFControl(PDFControl Sender)
		 {
		  allctr.Remove(Sender);
		 }
		 /// <summary>
		 /// Linear search that returns the first control whose pdf_env equals env, or null.
		 /// Controls still holding the same unassigned env value are found in creation order.
		 /// </summary>
		 internal static PDFControl PDFControlByEnv(int env)
		 { IEnumerator aEnum = allctr.GetEnumerator();
		   while (aEnum.MoveNext())
		   { PDFControl ctr = (PDFControl)aEnum.Current;
			 if (ctr.pdf_env == env)
			   return ctr;
		   }
		   return null;
		 }
		 /// <summary>
		 /// The stream open and close callbacks do nothing; the write callback forwards the data to
		 /// the output stream given to BeginDoc.
		 /// </summary>
		 private static void DoStreamOpen(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		 }
		 private static void DoStreamClose(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		 }
		 /// <summary>
		 /// Copies bufsize bytes out of the native buffer into a managed array and writes them to
		 /// the control's Stream. It does nothing when no control matches, the control has no
		 /// stream, or bufsize is zero or less.
		 /// </summary>
		 private static void DoStreamWrite(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		   PDFControl ctr = PDFControlByEnv(pdfenv);
		   if ((ctr != null) && (ctr.Stream != null) && (bufsize > 0))
		   { byte[] data = new byte[bufsize];
			 Marshal.Copy(buffer, data, 0, bufsize);
			 ctr.Stream.Write(data, 0, bufsize);
		   }
		 }
		 /// <summary>
		 /// Reads bufsize ANSI characters from the native buffer, or uses an empty string when the
		 /// pointer is zero or the size is not positive. It then raises the owning control's
		 /// OnError; a callback for an unknown env is dropped.
		 /// </summary>
		 private static void DoError(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		   string msg;
		   PDFControl ctr;
		   if ((buffer.ToInt32()!=0) && (bufsize>0))
			 msg = Marshal.PtrToStringAnsi(buffer,bufsize);
		   else
			 msg = string.Empty;
		   ctr = PDFControlByEnv(pdfenv);
		   if (ctr != null)
			 ctr.DoError(number,msg);
		 }
		 /// <summary>
		 /// Same decoding as DoError, forwarded to the owning control's OnMessage handler.
		 /// </summary>
		 private static void DoMessage(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		   string msg;
		   PDFControl ctr;
		   if ((buffer.ToInt32()!=0) && (bufsize>0))
			 msg = Marshal.PtrToStringAnsi(buffer,bufsize);
		   else
			 msg = string.Empty;
		   ctr = PDFControlByEnv(pdfenv);
		   if (ctr != null)
			 ctr.DoMessage(number,msg);
		 }
		 /// <summary>
		 /// Decodes the merge-field name the same way and passes it to the owning control's
		 /// OnGetText handler.
		 /// </summary>
		 private static void DoGetText(int pdfenv, int number,
									   IntPtr buffer, int bufsize)
		 {
		   string msg;
		   PDFControl ctr;
		   if ((buffer.ToInt32()!=0) && (bufsize>0))
			 msg = Marshal.PtrToStringAnsi(buffer,bufsize);
		   else
			 msg = string.Empty;
		   ctr = PDFControlByEnv(pdfenv);
		   if (ctr != null)
			 ctr.DoGetText(msg);
		 }

	  }
	  #region Events
	  /// <summary>
	  /// Handlers added after BeginDoc are not seen until the next BeginDoc, because only the
	  /// eventTable snapshot is invoked.
	  /// </summary>
	  [Category("No active page")]
		[Description("Triggered before a\tpdf document is\topened")]
		public event PDFEventHandler BeforeBeginDoc;
	  [Description("Triggered after a pdf document was\topened")]
		[Category("No active page")]
		public event PDFEventHandler AfterBeginDoc;
	  [Category("No active page")]
	  [Description("Triggered before the pdf document is closed")]
		public event PDFEventHandler BeforeEndDoc;
	  [Category("No active page")]
	  [Description("Triggered after the pdf document was closed")]
		public event PDFEventHandler AfterEndDoc;
	  [Category("No active page")]
	  [Description("Triggered before a\tpdf page is started")]
		public event PDFEventHandler BeforeStartPage;
	  [Category("PDF page is open")]
	  [Description("Triggered after a pdf page\thas been opened")]
		public event PDFEventHandler AfterStartPage;
	  [Category("PDF page is open")]
	  [Description("Triggered before the pdf is finalized")]
		public event PDFEventHandler BeforeEndPage;

	  [Category("No active page")]
	  [Description("Triggered after the pdf page has been closed")]
		public event PDFEventHandler AfterEndPage;
	  [Category("Information")]
	  [Description("OnMessage informs about added fonts.")]
		public event PDFMessageEventHandler OnMessage;
	  [Category("Information")]
	  [Description("OnError informs about not fatal errors")]
		public event PDFMessageEventHandler OnError;
	  [Category("MailMerge")]
	  [Description("Triggered after the text MergeFieldStart was found")]
		public event PDFGetTextEventHandler OnGetText;
	  /// <summary>
	  /// CallEvent fires this after the specific page or document event, passing the event name.
	  /// </summary>
	  [Category("Generic")]
	  [Description("Triggered for all 'No active page'\tand 'PDF page is open' events")]
		public event PDFNamedEventHandler OnNamedEvent;
	  #endregion

	#region properties

	/// <summary>
	/// Read by StartGraphic. While on and the counter is below 9999, each page's metafile is
	/// recorded to a numbered file and the memory stream is handed to the engine.
	/// </summary>
	[Category("Standard")]
		[DefaultValue(false)]
		[Description("Creates debug metafiles named C:\\metadebugX.emf where X is the page number.")]
		public Boolean CreateDebugEMF
		{ get {return m_bDebugEMF; } set {m_bDebugEMF = value; } }
	/// <summary>
	/// Used by the parameterless BeginDoc and sent as WPDFW_CTRL_STR_FILENAME. EndDoc checks this
	/// value, not the name passed to BeginDoc(string), when it decides whether to launch the file.
	/// </summary>
	[Category("Standard")]
	[DefaultValue(null)]
	[Description("Filename of new PDF file if not specified\tin BeginDoc()")]
	public string FileName
	{ get {return FCurrentFile; } set {FCurrentFile = value; } }
	[Category("Standard")]
	[DefaultValue(false)]
	[Description("Opens new\tPDF file after creation")]
	public bool AutoLaunch
	{ get {return aAutoLaunch; } set {aAutoLaunch = value; } }
	/// <summary>
	/// These option properties only store values; SetAllProps casts each enum to int and sends it
	/// at the next BeginDoc.
	/// </summary>
	[Category("PDF Options")]
	[DefaultValue(eEncoding.Binary)]
	public eEncoding Encoding
	{ get {return aEncoding; } set {aEncoding = value; } }
	[Category("PDF Options")]
	[DefaultValue(eThumbnails.Monochrome)]
	public eThumbnails Thumbnails
	{ get {return aThumbnails; } set {aThumbnails = value; } }
	[Category("PDF Options")]
	[DefaultValue(eFontMode.UseTTF)]
	public eFontMode FontMode
	{ get {return aFontMode; } set {aFontMode = value; } }
	[Category("PDF Options")]
		[DefaultValue(ePageMode.Default)]
		public ePageMode PageMode
	{ get {return aPageMode; } set {aPageMode = value; } }
	[Category("PDF Options")]
		[DefaultValue(eJPEGCompressMode.NoJPEG)]
		public eJPEGCompressMode JPEGCompressMode
	{ get {return aJPEGCompressMode; } set {aJPEGCompressMode = value; } }
	[Category("PDF Options")]
	[DefaultValue(eTextCompression.FastDeflate)]
	public eTextCompression TextCompression
	{ get {return aTextCompression; } set {aTextCompression = value; } }
	/// <summary>
	/// Passed to the engine unchanged as an int.
	/// </summary>
	[Category("PDF Options")]
	[DefaultValue(0)]
	public int CidFonts
	{ get {return aCidFonts; } set {aCidFonts = value; } }
	[Category("PDF Options")]
	[DefaultValue(0)]
	public int PDFAMode
	{ get {return aPDFAMode; } set {aPDFAMode = value; } }
	/// <summary>
	/// Every public BeginDoc overload resets this to IgnoreInput and InputFileName to "" before
	/// SetAllProps runs, so values set here do not reach the engine through those overloads.
	/// </summary>
	[Category("PDF Read Options")]
		[DefaultValue(eInputFileMode.IgnoreInput)]
		public eInputFileMode InputFileMode
	{ get {return aInputFileMode; } set {aInputFileMode = value; } }
	[Category("PDF Read Options")]
		[DefaultValue(null)]
		public string InputFileName
	{ get {return aInputFileName; } set {aInputFileName = value; } }
	[Category("Extra Options")]
	[DefaultValue(eDevMode.Empty)]
	public eDevMode PDFMode
	{ get {return aDevMode; } set {aDevMode = value; } }
	[Category("Extra Options")]
	[DefaultValue(ePDFOptions.Empty)]
	public ePDFOptions PDFOptions
	{ get {return aPDFOptions; } set {aPDFOptions = value; } }
	[Category("Extra Options")]
	[DefaultValue(null)]
	[Description("Trigger event OnGetText when this\tstring is found.")]
	public string MergeFieldStart
	{ get {return aMergeFieldStart; } set {aMergeFieldStart = value; } }
	/// <summary>
	/// Sent at BeginDoc as WPDFW_CTRL_STR_DEBUG_DIR; SetDebugPath sends a directory at once
	/// instead.
	/// </summary>
	[Category("Extra Options")]
	[DefaultValue(null)]
	[Description("If a path has been provided any EMF data sent to the engine will be written into a file.")]

	public string DebugPath
	{ get {return aDebugPath; } set {aDebugPath = value; } }
	/// <summary>
	/// Used by StartPage(), StartWatermark(Name) and SetAllProps.
	/// </summary>
	[Category("Default")]
	[DefaultValue(ePage.DinA4)]
	public ePage DefaultSize
	{ get {return aSize; } set {aSize = value; } }
	/// <summary>
	/// Used by StartPage(). StartPage(w, h, landscape) also reads it, not its landscape argument,
	/// to pick the swapped default size when both w and h are zero.
	/// </summary>
	[Category("Default")]
	[DefaultValue(false)]
	[Description("Orientation of PDF page if not specified in StartPage()")]
	public bool DefaultLandscape
	{ get {return aLandscape; } set {aLandscape = value; } }
	[Category("Security")]
	[DefaultValue(ePDFEncryption.Empty)]
	public ePDFEncryption PDFEncryption
	{ get {return aPDFEncryption; } set {aPDFEncryption = value; } }
	[Category("Security")]
	[DefaultValue(ePDFSecurity.Std40bit)]
	public ePDFSecurity PDFSecurity
	{ get {return aPDFSecurity; } set {aPDFSecurity = value; } }
	[Category("Security")]
	[DefaultValue(null)]
	public string UserPassword
	{ get {return aUserPassword; } set {aUserPassword = value; } }
	[Category("Security")]
	[DefaultValue(null)]
	public string OwnerPassword
	{ get {return aOwnerPassword; } set {aOwnerPassword = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify author entry in PDF document information ")]
	public string InfoAuthor
	{ get {return aInfoAuthor; } set {aInfoAuthor = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify date entry in PDF\tdocument information ")]
	public string InfoDate
	{ get {return aInfoDate; } set {aInfoDate = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify modification date\tentry in PDF document information ")]
	public string InfoModDate
	{ get {return aInfoModDate; } set {aInfoModDate = value; } }
	/// <summary>
	/// Read-only and not sent by SetAllProps.
	/// </summary>
	[Category("Info")]
	[Description("This entry in PDF document information cannot be\tchanged.")]
	public string InfoCreator
	{ get {return aInfoCreator; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify producer entry in\tPDF document information ")]
	public string InfoProducer
	{ get {return aInfoProducer; } set {aInfoProducer = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify title entry in PDF document information ")]
	public string InfoTitle
	{ get {return aInfoTitle; } set {aInfoTitle = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify subject entry in PDF document information\t")]
	public string InfoSubject
	{ get {return aInfoSubject; } set {aInfoSubject = value; } }
	[Category("Info")]
	[DefaultValue(null)]
	[Description("Modify keyword entry in PDF document information\t")]
	public string InfoKeywords
	{ get {return aInfoKeywords; } set {aInfoKeywords = value; } }
	/// <summary>
	/// Set by StartPage over the engine's DC or by SetReferenceHDC, and null again after
	/// EndGraphic.
	/// </summary>
	[Browsable(false)]
	public Graphics Canvas
	{get {return aCanvas; }}
	[Browsable(false)]
	[DefaultValue(null)]
	public System.IO.Stream Stream
	  { get { return FCurrentStream;} set { FCurrentStream = value; } }
	/// <summary>
	/// The setter goes through SetReferenceHDC, which replaces RefCanvasHDC and aCanvas.
	/// </summary>
	[Browsable(false)]
	internal IntPtr Reference
	{ get  {return aReference; } set {SetReferenceHDC(value); } }
	#endregion

	#region Methods
	  /// <summary>
	  /// Looks the name up in eventTable and invokes it with this control, then invokes
	  /// OnNamedEvent with the control and the name. DynamicInvoke wraps handler exceptions in
	  /// TargetInvocationException.
	  /// </summary>
	  internal void CallEvent(string Name)
	  {
	  Delegate aDelegate;
	  if ((aDelegate = ((Delegate)(eventTable[Name]))) != null) 
		aDelegate.DynamicInvoke(new object[]{this});
	  if ((aDelegate = ((Delegate)(eventTable["OnNamedEvent"]))) != null) 
		aDelegate.DynamicInvoke(new object[]{this, Name});      
	  }

	  /// <summary>
	  /// A zero handle is ignored. The same handle is kept when the current canvas did not come
	  /// from the engine. Otherwise an open page and document are closed first, because the new
	  /// canvas replaces the one they draw on, and then aCanvas is rebuilt over HDC.
	  /// </summary>
	  public void SetReferenceHDC(IntPtr HDC)
	{
		if (HDC!=IntPtr.Zero)
		{
			 if ((!aCanvasUsed) && (RefCanvasHDC==HDC))
				return;
			 if (page_is_open)
				this.EndPage();
			 if (pdf_is_open == wPDFDefines.WPDFW_TRUE)
				this.EndDoc();
			 if (aCanvasUsed)
			 {
				aCanvas = null;
				aCanvasUsed = false;
			 }
			 aCanvas = Graphics.FromHdc(HDC);
			 RefCanvasHDC = HDC;
		}
	}


	/// <summary>
	/// Sets defaults for the constructor; subclasses can override to change them.
	/// </summary>
	protected virtual  void Init()
	{
		aCanvas = null;
		aCanvasUsed = false;
		aAutoLaunch = false;
		aEncoding = eEncoding.Binary;
		aTextCompression = eTextCompression.FastDeflate;
		aThumbnails = eThumbnails.None;
		aFontMode = eFontMode.UseTTF;
		aPageMode = ePageMode.Default;         
		aInputFileMode = eInputFileMode.IgnoreInput;
		aJPEGCompressMode = eJPEGCompressMode.NoJPEG;
		aDevMode = eDevMode.Empty;
		aMergeFieldStart = null;
		aDebugPath = null;
		aPDFOptions = ePDFOptions.Empty;
		aPDFEncryption = ePDFEncryption.Empty;
		aPDFSecurity   = ePDFSecurity.Std40bit;
		aTextFrame = new TextFrameManager();
	}
	protected virtual void InitEngine()
	{
	}

	/// <summary>
	/// The control is registered for callbacks before Init, so it can be found as soon as it has an
	/// environment.
	/// </summary>
	public PDFControl()
	{
	 CallBackHandler.AddPDFControl(this);
	 Init();
	}
	  /// <summary>
	  /// Order matters: the control leaves the callback list, an open document is finished while
	  /// the engine still exists, then the engine, canvas, metafile and memory stream are released.
	  /// </summary>
	  protected override void Dispose(bool disposing) 
	  { 
		CallBackHandler.RemovePDFControl(this);
		// The document is finished before the engine is released.
		if (pdf_is_open == wPDFDefines.WPDFW_TRUE)
		   EndDoc();
		if (wPDFWrap != null)
		  wPDFWrap.Dispose();
		if (aCanvas!=null)
		  aCanvas.Dispose();
		if (aMetafile!=null)
		   aMetafile.Dispose();
		aMSMetaFile.Dispose();
		// Clean up any resources being used.
		base.Dispose( disposing );
	  }	  
	  #region Private wPDF
	  /// <summary>
	  /// Pushes every stored setting and all six callbacks to the current environment. BeginDoc
	  /// calls it after NeedEngine, so wPDFWrap and pdf_env exist. Null strings are passed on
	  /// unchanged.
	  /// </summary>
	  internal void SetAllProps()
	  {
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_FILENAME, FCurrentFile);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_AUTOLAUNCH, aAutoLaunch==true ? 1 : 0); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_PAGEMODE, (int)aPageMode); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_THUMBNAILS, (int)aThumbnails); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_FONTMODE, (int)aFontMode); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_TEXTCOMPRESSION, (int)aTextCompression); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_ENCODING, (int)aEncoding); 
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_CIDFONTS, aCidFonts);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_PDFA_MODE, aPDFAMode);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_AUTHOR, aInfoAuthor);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_DATE, aInfoDate);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_MODDATE, aInfoModDate);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_PRODUCER, aInfoProducer);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_TITLE, aInfoTitle);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_SUBJECT, aInfoSubject);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INFO_KEYWORDS, aInfoKeywords);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_SIZE, (int)aSize);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_LANDSCAPE, aLandscape ? 1 : 0);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_INPUTFILE_MODE, (int)aInputFileMode); 
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_INPUT_FILENAME, aInputFileName);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_JPEG_COMP_MODE, (int)aJPEGCompressMode);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_PDF_PASSWORD, aUserPassword);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_PDF_PASSWORD_O, aOwnerPassword);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_PDF_ENCRYPTION, (int)aPDFEncryption);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_PDF_PERMISSION, (int)aPDFSecurity);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_DEVMODE, (int)aDevMode);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_DEBUG_DIR, aDebugPath);
		 SetSProp( wPDFDefines.eStringProps.WPDFW_CTRL_STR_MERGE_FIELD_START, aMergeFieldStart);
		 SetIProp( wPDFDefines.eIntProps.WPDFW_CTRL_INT_PDF_OPTIONS, (int)aPDFOptions);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_STREAM_OPEN, CallBackHandler.OnStreamOpen);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_STREAM_WRITE, CallBackHandler.OnStreamWrite);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_STREAM_CLOSE, CallBackHandler.OnStreamClose);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_MESSAGE, CallBackHandler.OnMessage);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_ERROR, CallBackHandler.OnError);
		 SetCallback( wPDFDefines.eCallbackProps.WPDFW_CTRL_PTR_GETTEXT, CallBackHandler.OnGetText);
		 if (!string.IsNullOrEmpty(sLicName))
			wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_SETLICENSE, pdf_env, 
								  IntPtr.Zero, sLicName, sLicCode, sLicNum);  
	  }

	  /// <summary>
	  /// Guards BeginDoc: throws WPDFWX_PDF_ALREADY_OPEN while a document is open.
	  /// </summary>
	  private void CheckIfClosed()
	  { if (pdf_is_open!=wPDFDefines.WPDFW_FALSE)
		 throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_PDF_ALREADY_OPEN);
	  }
	  /// <summary>
	  /// Guards the Command overloads: throws WPDFWX_PDF_IS_CLOSED when no document is open.
	  /// </summary>
	  private void CheckIfOpen()
	  { if (pdf_is_open==wPDFDefines.WPDFW_FALSE)
	   throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_PDF_IS_CLOSED);
	  }
	  /// <summary>
	  /// Requires an open document and no open page.
	  /// </summary>
	  private void CheckForPage()
	  { CheckIfOpen();
		if (page_is_open)
		 throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_PAGE_OPEN);
	  }
	  private void SetSProp(wPDFDefines.eStringProps Name, string Value)
	  {  wPDFWrap.SetStringProp(pdf_env, Name, Value);
	  }
	  private void SetIProp(wPDFDefines.eIntProps Name, int Value)
	  {  wPDFWrap.SetIntProp(pdf_env, Name, Value);
	  }
	  /// <summary>
	  /// Public variants that take raw int ids and cast them to the engine's enums, for properties
	  /// that have no wrapper here.
	  /// </summary>
	  public void SetSProp(int Name, string Value)
	   { wPDFWrap.SetStringProp(pdf_env,
					  ((wPDFDefines.eStringProps)Name), Value);
	   }
	  public void SetIProp(int Name, int Value)
	   { wPDFWrap.SetIntProp(pdf_env,
						  ((wPDFDefines.eIntProps)Name), Value);
	   }

	  private void SetCallback(wPDFDefines.eCallbackProps Name, CallBack Value)
	  {
		wPDFWrap.SetCallback(pdf_env, Name, Value); 
	  }
	  /// <summary>
	  /// Ends the page's drawing. The metafile Graphics gives back its HDC before disposal, and an
	  /// engine canvas is disposed. Then the engine is told which path was used. On the metafile
	  /// path the metafile and its memory stream are replaced, so the next StartGraphic records
	  /// into an empty stream.
	  /// </summary>
	  private void EndGraphic()
	  {
		 // The metafile's device context is given back before the metafile goes.
		 if (aMetaGraphics != null)
		 {
		  aMetaGraphics.ReleaseHdc();
		  aMetaGraphics.Dispose();
		  aMetaGraphics = null;
		 }
		 if (aCanvasUsed)
		 {
		  aCanvas.Dispose();
		  aCanvas = null;
		  aCanvasUsed = false;
		 }
		 if (aReference!=IntPtr.Zero)
		   wPDFWrap.EndGraphic(pdf_env,true);
		 else
		 { 
		   if (aMetafile!= null)
			 aMetafile.Dispose();
		   aMetafile = null;
		   wPDFWrap.EndGraphic(pdf_env,false);
		   aMSMetaFile.Dispose();
		   aMSMetaFile = new MemoryStream();
		 }
	  }
	  /// <summary>
	  /// Prepares the reference DC the engine draws against. Without aReference, a new metafile is
	  /// recorded into the memory stream or a debug file. Its Graphics is rotated by -90 for
	  /// landscape and its y axis is scaled by w/h; for 595x842 that is about 0.707. The metafile's
	  /// HDC is then given to the engine. On any failure EndGraphic undoes the partial setup and
	  /// the error is rethrown wrapped.
	  /// </summary>
	  private void StartGraphic()
	  {
		 if (RefCanvasHDC == IntPtr.Zero)
		  RefCanvasHDC = new IntPtr(getDC(0));
		 if (aReference == IntPtr.Zero)
		 {
		  float w = PageRect.Width;
		  float h = PageRect.Height;
		  float ratio = h/w;
		  try
		  { 
		   if (m_nDebugPage < 9999 && m_bDebugEMF) {
			 string sDebugFile = "C:\\metadebug";
			 sDebugFile += m_nDebugPage.ToString();
			 sDebugFile+= ".emf";
			 m_nDebugPage++;
			 aMetafile = new Metafile(sDebugFile, RefCanvasHDC);
			 wPDFWrap.SetEMFStream(pdf_env, aMSMetaFile);
		   } else {
			 aMetafile = new Metafile(aMSMetaFile, RefCanvasHDC);
		   }

		   Graphics metaGr = Graphics.FromImage(aMetafile);
		   metaGr.ScaleTransform(1,ratio);
		   metaGr.ResetTransform();
		   if (PageIsLandscape)
			  metaGr.RotateTransform(-90);
		   metaGr.ScaleTransform(1,1/ratio);
		   IntPtr hdc = metaGr.GetHdc();
		   aMetaGraphics = metaGr;
		   if (RefCanvasHDC!=IntPtr.Zero)
		   {
			 if (!wPDFWrap.SetReferenceHDC(pdf_env, hdc))
				 SecurityPermission.RevertDeny();
		   }
		   else
		   {
			 wPDFError.CheckErrors(0, wPDFDefines.WPDFWX_PDF_ALREADY_OPEN);
		   }
		  }
		  catch(Exception Ex)
		  { 
		   EndGraphic();
		   throw new Exception("Unable to create Metafile",Ex);
		  }
		 }
		 else
		  wPDFWrap.SetReferenceHDC(pdf_env, aReference);
	  }
	  /// <summary>
	  /// Throws WPDFWX_INTERNAL when the surface for the current mode is missing: aCanvas with a
	  /// reference DC, aMetafile without one.
	  /// </summary>
	  private void NeedGraphic()
	  {
		 if (aReference!=IntPtr.Zero)
		 {
		   if (aCanvas == null)
			throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_INTERNAL);
		 }
		 else
		 {
		   if (aMetafile == null)
			  throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_INTERNAL);
		 }
	  }

	  /// <summary>
	  /// Creates the wrapper and one environment on demand; later calls reuse them. Throws
	  /// WPDFWX_INVALID_ENV if the engine cannot supply an environment.
	  /// </summary>
	  internal virtual void NeedEngine()
	  {
		  if (wPDFWrap==null)
			  wPDFWrap = new wPDFWrap();
		 if (pdf_env == wPDFDefines.WPDFW_INVALID_PDF_ENV)
		 {
			// create new env
			 pdf_env = wPDFWrap.NewEnv();
			 if (pdf_env == wPDFDefines.WPDFW_INVALID_PDF_ENV)
				 throw new eldefen.Common.PDFLib.wPDFBaseException(wPDFDefines.WPDFWX_INVALID_ENV);
		 }
	  }

	  /// <summary>
	  /// Opens aStream only if none is open, deleting any existing file first so old bytes cannot
	  /// remain past the new end. Errors are reported through OnError instead of being thrown.
	  /// </summary>
	  internal void DoStreamOpen(string filename)
	  {
		try {

		if (aStream == null)
		{ 
			FileMode mode = FileMode.OpenOrCreate;
			if (File.Exists(filename))
				File.Delete(filename);
			aStream = 
				new FileStream(filename, 
							mode, FileAccess.ReadWrite);
		}
		} catch(Exception Ex) {
			DoError(wPDFDefines.WPDFWX_IOERROR_CREATEPDF, Ex.Message);
		}
	  }

	  /// <summary>
	  /// Closes and clears aStream; it does nothing when no stream is open.
	  /// </summary>
	  internal void DoStreamClose(string filename)
	  {
		if (aStream != null)
		{
			 aStream.Close();
			 aStream = null;
		}
	  }
	  internal void DoStreamWrite(byte[] buffer)
	  {
		 if (aStream!=null)
			 aStream.Write(buffer, 0, buffer.Length);
	  }
	  /// <summary>
	  /// Raises the OnError handler captured at BeginDoc; with no handler the error is dropped.
	  /// </summary>
	  internal void DoError(int number, string Msg)
	  { PDFMessageEventHandler evt;
		evt = (PDFMessageEventHandler)(eventTable["OnError"]);
		if (evt != null)
		  evt(this, number, Msg);      
	  }
	  internal void DoMessage(int number, string Msg)
	  { PDFMessageEventHandler evt;
		evt = (PDFMessageEventHandler)(eventTable["OnMessage"]);
		if (evt != null)
		  evt(this, number, Msg);     
	  }
	  internal void DoGetText(string Fieldname)
	  { PDFGetTextEventHandler evt;
		evt = (PDFGetTextEventHandler)(eventTable["OnGetText"]);
		if (evt != null)
		  evt(this, Fieldname, new StringBuilder());
	  }
	  #endregion

	  #region public function

	  /// <summary>
	  /// Always stores the three values, even when they are rejected. Returns true only when name
	  /// and code are non-empty and Number is above zero; the values reach the engine at the next
	  /// BeginDoc.
	  /// </summary>
	  [Description("Use this function\tto set your license information")]
	public bool SetLicense(string Name, string Code, uint Number)
	{
	   sLicNum = Number;
	   sLicCode = Code;
	   sLicName = Name;
	   if ((!String.IsNullOrEmpty(sLicCode)) && (Number>0) && (!String.IsNullOrEmpty(sLicName)))
		 return true;
	   else
		 return false;
	}
	/// <summary>
	/// Sends the directory to the current environment immediately, so wPDFWrap must already exist.
	/// </summary>
	[Description("Use this function\tto provide a debug directory to store an EMF file for each page")]
	public void SetDebugPath(string Directory)
	{
	 wPDFWrap.SetStringProp(pdf_env,wPDFDefines.eStringProps.WPDFW_CTRL_STR_DEBUG_DIR,Directory);
	}
	/// <summary>
	/// Each public BeginDoc overload clears the input-file settings and ensures the engine before
	/// the shared internal overload runs.
	/// </summary>
	[Description("Use this function\tto start a new PDF file\tusing the filename set in property FileName")]
	public bool BeginDoc()
	{
	  aInputFileMode  = eInputFileMode.IgnoreInput;
	  aInputFileName = "";
	  NeedEngine();
	  return BeginDoc(FileName, null);
	}
	/// <summary>
	/// An empty name with no stream selects WPDFW_MEM_FILE; read the finished PDF from Result or
	/// ResultBuffer.
	/// </summary>
	[Description("Use this function\tto start a new PDF which should be retrieved using Result or ResultBuffer")]
	public bool BeginDocMem()
	{
	  aInputFileMode = eInputFileMode.IgnoreInput;
	  aInputFileName = "";
	  NeedEngine();
	  return BeginDoc("", null);
	}
	[Description("Use this function\tto start a new PDF file\tusing give filename")]
	public bool BeginDoc(string FileName)
	{  aInputFileMode = eInputFileMode.IgnoreInput;
	  aInputFileName = "";
	   NeedEngine();
	   return BeginDoc(FileName, null);
	}
	[Description("Use this function\tto start a new PDF stream (not a file)")]
	public bool BeginDoc(Stream OutStream)
	{
	  aInputFileMode = eInputFileMode.IgnoreInput;
	  aInputFileName = "";
	  NeedEngine();
	  return BeginDoc(null, OutStream);
	}
	/// <summary>
	/// Checks that no document is open, snapshots the subscribed events, pushes settings, then
	/// picks the output: a named file, a caller stream, or memory. An exception from the engine's
	/// BeginDoc for a file is reported through OnError and not rethrown; the document is still
	/// marked open and true is returned.
	/// </summary>
	[Description("internally used")]
	internal bool BeginDoc(string FileName, Stream OutStream)
	{
		CheckIfClosed();
		NeedEngine();
		eventTable = new Hashtable();

		if (BeforeBeginDoc != null)
		  eventTable.Add("BeforeBeginDoc",BeforeBeginDoc);
		if (AfterBeginDoc != null)
		  eventTable.Add("AfterBeginDoc",AfterBeginDoc);
		if (BeforeEndDoc != null)
		  eventTable.Add("BeforeEndDoc",BeforeEndDoc);
		if (AfterEndDoc != null)
		  eventTable.Add("AfterEndDoc",AfterEndDoc);
		if (BeforeStartPage != null)
		  eventTable.Add("BeforeStartPage",BeforeStartPage);
		if (AfterStartPage != null)
		  eventTable.Add("AfterStartPage",AfterStartPage);
		if (BeforeEndPage != null)
		  eventTable.Add("BeforeEndPage",BeforeEndPage);
		if (AfterEndPage != null)
		  eventTable.Add("AfterEndPage",AfterEndPage);
		if (OnGetText != null)
		  eventTable.Add("OnGetText",OnGetText);
		if (OnMessage != null)
		  eventTable.Add("OnMessage",OnMessage);
		if (OnError != null)
		  eventTable.Add("OnError",OnError);
		if (OnNamedEvent != null)
		  eventTable.Add("OnNamedEvent",OnNamedEvent);

		SetAllProps();
	  FCurrentStream = null;
		if (!String.IsNullOrEmpty(FileName))
		{
		  try
		  { 
			wPDFWrap.BeginDoc(pdf_env, FileName);
		  }
		  catch(Exception E)
		  {
		 DoError(wPDFDefines.WPDFWX_IOERROR_CREATEPDF,
			   "[" + FileName + "] " +E.Message);
		  }
		}
		else
		{
		  if (null!=OutStream)
		  {
			FCurrentStream = OutStream;
			// The marker name sends output through the stream callbacks, and DoStreamWrite writes
			// it into FCurrentStream.
			wPDFWrap.BeginDoc(pdf_env, "<-OutputStream");
		  }
		  else wPDFWrap.BeginDoc(pdf_env, wPDFDefines.WPDFW_MEM_FILE);
		}
		// Resets the text frame and offsets so no pending text from an earlier document is flushed
		// into the new one.
		aTextFrame = new TextFrameManager();
		aTextFrame.Left = 0;
		aTextFrame.Top = 0;
		curr_x = 0;
		curr_y = 0;
		reset_x = 0;
		pdf_page_count = 0;
		pdf_is_open = wPDFDefines.WPDFW_TRUE;
		return true;
	}
	/// <summary>
	/// Closes any open page first. The finally block clears the open flag and releases the graphics
	/// even if the engine or an event handler throws.
	/// </summary>
	[Description("EndDoc closes a PDF file which has been opened with BeginDoc")]
	public void EndDoc()
	{
		if (page_is_open)
		  this.EndPage();
		try
		{
		  CallEvent("BeforeEndDoc");
		  wPDFWrap.EndDoc(pdf_env);
		  FCurrentStream = null;
		  CallEvent("AfterEndDoc");
		  if (aAutoLaunch)
		  {
			 if (File.Exists(FileName))
			 { string sName = "FILE:///" + FileName;
			   System.Diagnostics.Process.Start(sName);
			 }
		  }
		}
		finally
		{
		  pdf_is_open = wPDFDefines.WPDFW_FALSE;
		  EndGraphic();
		}
	}
	/// <summary>
	/// When both w and h are zero, the A4 numbers are scaled by 1.2: portrait gives 714x1010
	/// (842*1.2 = 1010.4), and DefaultLandscape gives 1010x714. Pending text is flushed, the
	/// metafile or reference DC is set up, and then the engine opens the page. On success Canvas
	/// draws on the engine's DC.
	/// </summary>
	[Description("StartPage\tstarts a new page in a PDF file\topened with BeginDoc. Y\tand Y are measured pt, this is 1 inch /\t72")]
	public bool StartPage(int w, int h, bool landscape)
	{
	double defwidth, defheight;
	if ((w == 0) && (h == 0))
		{
		defwidth  = 595;
		defheight = 842;  //A4 default
		if (aLandscape==true )
		 { w = Convert.ToInt32(defheight*1.2);
		   h = Convert.ToInt32(defwidth*1.2);
		 }
		else
		{ w = Convert.ToInt32(defwidth*1.2);
		  h = Convert.ToInt32(defheight*1.2);
		}
		}
	  if (curr_y > 0)
		wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_SHOWTEXT, pdf_env, 
							  IntPtr.Zero, curr_y-reset_y, curr_x-reset_x, null);
	  PageRect = new Rectangle(0, 0, w, h);
	  PageIsLandscape = landscape;
	  StartGraphic();
	  bool isSet = wPDFWrap.StartPage(pdf_env, w, h, landscape);
	  // The page is drawn through the engine's device context.
	  if (isSet)
	  { aCanvas = Graphics.FromHdc(wPDFWrap.GetDC(pdf_env));
		aCanvasUsed = true;
	  }
	  page_is_open = isSet;
	  return isSet;
	}
	[Description("Starts a page to make that image exactly fit. You\tcan sepcify a zooming value")]
	public bool StartPage(Image image, int ZoomValue)
	{
	Image img = (Image)image.Clone();
	if (ZoomValue<=100)
	{ Bitmap bm;
		if ((image.HorizontalResolution<1) ||
		  (image.VerticalResolution<1))
		 bm = new Bitmap(image);
	  else
		 bm = wPDFWrap.AdjustImageResolution(image,image.HorizontalResolution, image.VerticalResolution);
	  if (bm.HorizontalResolution<1)
		  bm.SetResolution(96,96);
		if (ZoomValue<1) ZoomValue = 1;
		bm.SetResolution(bm.HorizontalResolution*100/ZoomValue, bm.VerticalResolution*100/ZoomValue);
		img = (Image)bm.Clone();
	}
	// The page size comes from the original image's pixel size times 0.75, and it is landscape
	// when the image is wider than tall; for example, 800x600 gives a 600x450 landscape page.
	int w = image.Width;
	int h = image.Height;
	if (w<1) w=1;
	if (h<1) h=1;
	 return StartPage(Convert.ToInt32(w*0.75),
				   Convert.ToInt32(h*0.75), (w>h));
	}
	/// <summary>
	/// The engine starts the watermark first. On WPDFW_ERROR its page is closed and false is
	/// returned; otherwise a portrait page of w by h is started for drawing.
	/// </summary>
	[Description("Starts a watermark with a\tcertain\tpage size and name")]
	public bool StartWatermark(string Name, int w, int h)
	{ int ret = wPDFWrap.StartWatermark(pdf_env,w,h, Name);
	  if (ret == wPDFDefines.WPDFW_ERROR)
	  {
		  page_is_open = false;
		  wPDFWrap.EndPage(pdf_env);
		  return false;
	  }
	  return StartPage(w,h,false);
	}
	/// <summary>
	/// s_PageSizes is indexed by the enum value and yields {width, height}; landscape is passed on
	/// unchanged.
	/// </summary>
	[Description("Starts a page with a certain page\tformat")]
	public bool StartPage(ePage format, bool landscape)
	{ int[] size = BasePDFEngine.s_PageSizes[(int)format];
	return StartPage(size[0],
				   size[1] ,landscape);
	}
	[Description("Starts a page using the DefaultPageSize")]
	public bool StartPage()
	{
		return StartPage(DefaultSize, DefaultLandscape);
	}
	[Description("Starts a watermark with a\tcertain\tpage format and\tname")]
	public bool StartWatermark(string Name, ePage format)
	{
		int[] size = BasePDFEngine.s_PageSizes[(int)format];
		// The same portrait size as in StartPage(ePage, bool) is sent to the engine and to StartPage.
		int ret = wPDFWrap.StartWatermark(pdf_env,size[0],size[1], Name);
	  if (ret == wPDFDefines.WPDFW_ERROR)
	  {
		  page_is_open = false;
		  wPDFWrap.EndPage(pdf_env);
		  return false;
	  }
		return StartPage(size[0],size[1],
					   false);
	}
	[Description("Starts a watermark with the DafaultPageSize and a\tcertain\tname")]
	public bool StartWatermark(string Name)
	{
		return StartWatermark(Name, DefaultSize);
	}

	/// <summary>
	/// Subtracts the engine's return value from curr_y, so later pending text moves accordingly; a
	/// null name does nothing.
	/// </summary>
	[Description("Draws a watermark\twith a certain name.")]
	public void DrawWatermark(string Name)
	{ if (Name!=null)
		curr_y = curr_y-
				wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_SHOW_WATERMARK,
								pdf_env, IntPtr.Zero, 
								 Name);
	}
	[Description("Draws a watermark\twith a certain name and\trotation as 0-90-180")]
	public void DrawWatermark(string Name, int Rotation)
	{ if (Name!=null)
		curr_y = curr_y-
				(float)wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_SHOW_WATERMARK,
								pdf_env, IntPtr.Zero, 
								 Rotation, Name);
	}

	/// <summary>
	/// Closes the watermark's page and clears the pending text offsets so they do not carry into
	/// the next page.
	/// </summary>
	[Description("Closes a PDF watermark and writes\tit")]
	public void EndWatermark()
	{
	  EndPage();
	  curr_y = 0;
	  curr_x = 0;
	}
	public void CloseCanvas()
	{
	  EndPage();
	  curr_y = 0;
	  curr_x = 0;
	}
	/// <summary>
	/// Does nothing without an open page. EndGraphic runs before the engine's EndPage so the
	/// metafile DC is released before the page is finished. The stream is flushed so each page's
	/// bytes reach the caller's stream.
	/// </summary>
	[Description("Closes a PDF page\tand writes it")]
	public void EndPage()
	{
		if (page_is_open)
		{
		  CallEvent("BeforeEndPage");
		  EndGraphic();
		  try
		  {
		   if (curr_y > 0)
			 wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_SHOWTEXT, pdf_env, 
								   IntPtr.Zero, curr_y-reset_y, curr_x-reset_x, null);
		   wPDFWrap.EndPage(pdf_env); 
		   if (FCurrentStream!=null)
			  FCurrentStream.Flush();
		   CallEvent("AfterEndPage");
		  }
		  finally
		  {
			 page_is_open = false;
		  }
		}
	}
	public int InputPageCount()
	{ return wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_INPUTPAGECOUNT,pdf_env,
							 IntPtr.Zero);
	}
	/// <summary>
	/// Rounds the engine's width and height to int and returns true only when the engine returns
	/// WPDFW_TRUE.
	/// </summary>
	public bool InputPageSize(int number, ref int w, ref int h)
	{ IntPtr p;
	  double wd,ht;
	  int ret;
	  p = new IntPtr(wPDFDefines.WPDFW_INVALID_PDF_ENV);
	  ret = wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_INPUTPAGESIZE,pdf_env,
							   p, number, out wd,out ht,null);
	  w = Convert.ToInt32(wd);
	  h = Convert.ToInt32(ht);
	  return (ret == wPDFDefines.WPDFW_TRUE);
	}
	/// <summary>
	/// Clears the margins so the image fills the page; the loaded file is disposed after drawing,
	/// and DrawImage works on a clone.
	/// </summary>
	public int DrawImage(string FileName)
	{
		PageRect.X = 0;
		PageRect.Y = 0;
		using (Image image = Image.FromFile(FileName))
			return DrawImage(image, 0,0,0,0, -1);
	}
	public int DrawImage(string FileName, int ZoomValue)
	{
		PageRect.X = 0;
		PageRect.Y = 0;
		using (Image image = Image.FromFile(FileName))
			return DrawImage(image, 0,0,0,0, ZoomValue);
	}

	/// <summary>
	/// Keeps the current PageRect margins; see the private DrawImage for how zero and negative
	/// values are resolved.
	/// </summary>
	public int DrawImage(string FileName, int x, int y, int w, int h)
	{
		using (Image image = Image.FromFile(FileName))
			return DrawImage(image, x,y,w,h, -1);
	}

	public int DrawImage(Image image)
	{
		PageRect.X = 0;
		PageRect.Y = 0;
		return DrawImage(image, 0,0,0,0, -1);
	}
	public int DrawImage(Image image, int ZoomValue)
	{
		PageRect.X = 0;
		PageRect.Y = 0;
		return DrawImage(image, 0,0,0,0, ZoomValue);
	}
	public int DrawImage(Image image, int x, int y, int w, int h)
	{
		return DrawImage(image, x,y,w,h, -1);
	}
	/// <summary>
	/// Draws onto the page's recording metafile, so it needs the metafile path. When the page and
	/// metafile orientations differ, it rotates by 90 and shifts back into view. For example, on an
	/// 842x595 landscape page with a portrait metafile it rotates by 90 and translates by -842.
	/// </summary>
	[Description("Draws a metafile to fill the page")]
	public void DrawMetafile(Metafile metafile, int xres, int yres)
	{ int w = PageRect.Width;
	  int h = PageRect.Height;
	  Graphics gr = Graphics.FromImage(aMetafile);
	  float ratio = (float)xres/(float)yres;
	  if (PageIsLandscape != (metafile.Width>metafile.Height))
	  { gr.ResetTransform();
		if (PageIsLandscape)
		{
		  gr.RotateTransform(90);
		  gr.TranslateTransform(-w, 0);
		}
		else
		{
		  gr.RotateTransform(-90);
		  gr.TranslateTransform(-h, 0);
		}
	  }
	  gr.DrawImage(metafile, 0,0, w, h);
	}
	/// <summary>
	/// Takes the horizontal and vertical DPI of the reference DC via GetDeviceCaps.
	/// </summary>
	[Description("Draws a metafile to fill the page\tand assumes it to be created using screen resolution")]
	public void DrawMetafile(Metafile metafile)
	{ int xres = getDeviceCaps(RefCanvasHDC.ToInt32(), LOGPIXELSX);
	  int yres = getDeviceCaps(RefCanvasHDC.ToInt32(), LOGPIXELSY);
	  DrawMetafile(metafile, xres, yres);
	}

	private const int LOGPIXELSX = 88;
	private const int LOGPIXELSY = 90;
	[DllImport("gdi32", EntryPoint = "GetDeviceCaps", ExactSpelling = true)]
	private static extern int getDeviceCaps(int hdc, int nIndex);

	[DllImport("user32", EntryPoint = "GetDC", ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
	private static extern int getDC(int hDC);
	/// <summary>
	/// Resolves the target rectangle. A page width of zero falls back to 595x842, or 842x595 for
	/// landscape. A w or h of 0 means the page size minus both margins. Negative values are
	/// percentages of the page size: w = -50 on 595 gives 298. x or y of 0 means the margin, and
	/// negative means a percentage: x = -10 on 595 gives 60. ZoomValue above zero divides the
	/// resolution by ZoomValue/100.
	/// </summary>
	private int DrawImage(Image AnyImage,int x, int y, int w, int h, int ZoomValue)
	{  int ret;
	   Image img = (Image)AnyImage.Clone();
	   if (PageRect.Width==0)
		{ PageRect.X = 0;
	   PageRect.Y = 0;
		  // We assume this is a DinA4;
		  if (PageIsLandscape)
			{ PageRect.Width = 842;
			  PageRect.Height = 595;
		  }
		  else
			{ PageRect.Width = 595;
			  PageRect.Height = 842;
		  }
		}
	   if (ZoomValue>0)
		{ img = wPDFWrap.AdjustImageResolution(img,img.HorizontalResolution*100/ZoomValue,
			   img.VerticalResolution*100/ZoomValue);
		}
	   if (w == 0)
		 w = PageRect.Width-2*PageRect.X;
	   else
	   if (w<0)
		 w = Convert.ToInt32(-1.0*PageRect.Width*w/100.0);
	   if (h == 0)
		 h = PageRect.Height-2*PageRect.Y;
	   if (h<0)
		 h = Convert.ToInt32(-1.0*PageRect.Height*h/100.0);
	   if (x == 0)
		 x = PageRect.X;
	   else
	   if (x<0)
		 x = Convert.ToInt32(-1.0*PageRect.Width*x/100.0);
	   if (y == 0)
		 y = PageRect.Y;
	   if (y<0)
		 y = Convert.ToInt32(-1.0*PageRect.Height*y/100.0);
	   // The adjusted image is disposed right after the engine call, and the engine's result is
	   // returned.
	   Image newimg = wPDFWrap.AdjustImageResolution(img,x,y,w,h);
	   ret = wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_DRAWIMAGE,
				 pdf_env, IntPtr.Zero, default(wPDFDefines.eExtProps),
				 newimg, null);
	   newimg.Dispose();
	  return ret; 
	}

	/// <summary>
	/// Places an image already in the document again, identified by GraphicId.
	/// </summary>
	public void DrawBitmapClone(int x, int y, int w, int h, int GraphicId)
	{
	 wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_DRAWIMAGECLONE,
				 pdf_env, IntPtr.Zero, x,y,w,h,GraphicId,null);
	}

	/// <summary>
	/// Reads the stream into a buffer sized to its Length, appends any further chunks until Read
	/// returns 0, and passes the native buffer to the engine with WPDFW_MEM_FILE as the source. The
	/// buffer is freed after the call; a null stream does nothing.
	/// </summary>
	public void EmbedData(Stream DataStream, int X, int Y, int W, int H,
						string Params, int Options)
	{
	 if (DataStream == null)
	   return;
	 byte[] tmpbuf = new byte[DataStream.Length];
	 DataStream.Read(tmpbuf, 0, (int)DataStream.Length);
	 IntPtr p = CustomMarshaler.IntStringToPtr(tmpbuf);
	 while (DataStream.Read(tmpbuf,0, tmpbuf.Length)!=0)
	 { p = CustomMarshaler.AddIntStringToPtr(p, tmpbuf);
	 }
	 wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_EMBEDDATA,
											   pdf_env, 
											   IntPtr.Zero,
											   wPDFDefines.WPDFW_MEM_FILE,
											   p,
											   X, Y, W, H,
											   Params,
											   Options);
	 Marshal.FreeHGlobal(p);
	}

	/// <summary>
	/// When DataLen is below 1, the length is read from the Int32 stored
	/// CustomMarshaler.LenForIntString bytes before DataPtr. The bytes are copied into a new native
	/// buffer that is freed after the engine call.
	/// </summary>
	public void EmbedDataMem(IntPtr DataPtr,int DataLen, int X, int Y, int W, int H,
							string Params, int Options)
	{
	 if (DataLen < 1)
	   DataLen = Marshal.ReadInt32(DataPtr,-CustomMarshaler.LenForIntString);
	 byte[] buf = new byte[DataLen];
	  Marshal.Copy(DataPtr, buf, 0, DataLen);
	 IntPtr p = CustomMarshaler.IntStringToPtr(buf);
	 wPDFWrap.Control(wPDFDefines.eCommand.WPDFW_CMD_EMBEDDATA,
											   pdf_env, 
											   IntPtr.Zero,
											   ((int)wPDFDefines.WPDFW_MEM_FILE),
											   p,
											   X, Y, W, H,
											   Params,
											   Options);
	 Marshal.FreeHGlobal(p);
	}
	/// <summary>
	/// Packs red into the low byte, green into the next and blue into the third, and drops alpha;
	/// for example R=255, G=128, B=0 gives 33023. ColorToRGB computes the same value.
	/// </summary>
	public int ToRGB(Color aColor)
	{ return (aColor.R) + aColor.G*0x0100 + aColor.B*0x010000;
	}
	public int ColorToRGB(Color aColor)
	{ return (aColor.R) + aColor.G*0x0100 + aColor.B*0x010000;
	}

	[Browsable(false)]
	public TextFrameManager TextFrame
	  {get {return aTextFrame;}}
	#endregion

	#region Command

	/// <summary>
	/// Raw command access to the engine; every overload except GetInterface throws when no document
	/// is open.
	/// </summary>
	public int Command(int id)	
		{  CheckIfOpen();
		  return wPDFWrap.Control(id,pdf_env);
		}
	public int Command(int id, int Value)
		{ CheckIfOpen();
		  return wPDFWrap.Control(id,pdf_env,
										  IntPtr.Zero,Value,null);
		}
	public int Command(int id, string Text)
		{
		CheckIfOpen();
		return wPDFWrap.Control(id,pdf_env, IntPtr.Zero,Text);
		}
	public Object GetInterface(int Id)
	{
	return wPDFWrap.GetInterface(pdf_env, Id);
	}
	public int Command(int id, int Value, string Text)
		{ CheckIfOpen();
		  return wPDFWrap.Control(id,
										  pdf_env, 
										  IntPtr.Zero,
										  Value, Text);
		}
	public int Command(int id, int Value, IntPtr Buffer, int BufferLen)
		{
		 CheckIfOpen();
		 return wPDFWrap.Control(id,pdf_env,Buffer,Value,BufferLen);
		}
	/// <summary>
	/// The finished PDF from a BeginDocMem document, as bytes or as a string, read from the
	/// wrapper.
	/// </summary>
	public byte[] ResultBuffer 
	{
		get { return wPDFWrap.FileReadResultBuffer; }
	}

	public string Result
	{
		get { return wPDFWrap.FileReadResult; }
	}
	#endregion
	#endregion


  }
}
