/*
 * A report field command whose value is an image file path, with extra handling for EMF files and
 * per-field undo. Values arrive through SetFieldDataValueFromString. Its two-argument form wraps
 * the three-argument form in one redraw cycle and deletes the file being replaced. The
 * three-argument form records undo, rejects missing files, swaps in a new ImageValue, loads EMF
 * files as metafiles and passes the path to the base. Most appearance setters call
 * ReloadImage(true), which converts an EMF value through EmfToPngFilename into a PNG in the temp
 * folder and builds RenderImage from it. Settings are written as XML attributes and read back by
 * ProcessXmlAttribute, which PerformInnerUndo also uses to replay snapshots from a stack shared by
 * all image commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class ImageCommand : BaseFieldCommand
    {
        #region Private variables...

        private bool m_bTopmost = false;
        private bool m_bShowHelpText = false;
        private bool m_bShowEmptyBorder = false;

        private bool m_bIsSketch = false;

        private bool m_bImageSelectMode = false;
        private bool m_bClearBackground = false;

        /// <summary>
        /// The selection area used in image select mode, read and written through RectSelection. It
        /// is reset to empty on unload.
        /// </summary>
        private System.Drawing.RectangleF m_rectSelection = new System.Drawing.RectangleF( 0, 0, 0, 0 );
        /// <summary>
        /// An integer rectangle set only through SetRectSelectedRect and exposed read-only as
        /// SelectedRect. It is reset to empty on unload.
        /// </summary>
        private System.Drawing.Rectangle m_rectSelectedRect = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Paths of earlier image files, newest last. Undo takes entries from the end. The
        /// three-argument SetFieldDataValueFromString drops the oldest entry once the list holds
        /// more than ten.
        /// </summary>
        private List<string> m_oUndo = new List<string>();

        // PROPERTY: Metafile
        private Metafile m_Metafile = null;

        /// <summary>
        /// The name of this command's temporary PNG comes from this key (see GetNewImageFilename).
        /// The key is a new GUID written in "N" format: 32 hex digits with no hyphens.
        /// </summary>
        private eldefen.Common.Library.Lazy<string> m_ImageKey;
        public string ImageKey { [MethodImpl( MethodImplOptions.NoInlining )] get { return this.m_ImageKey.Value; } }

        /// <summary>
        /// PROPERTY: SupportedImageFormats - CATEGORY: Appearance
        /// </summary>
        private static Dictionary<string, object> sm_dcSupportedImageFormats = null;

        /// <summary>
        /// The field's current value, normally an image file path; Image also returns it when it
        /// holds a Bitmap. A new ImageValue replaces it on every value set and on unload.
        /// </summary>
        private ImageValue m_FieldData = null;

        // PRIVATE MEMBERS...
        #region innerUndo variables...
        private static List<string> m_InnerStack = new List<string>();

        /// <summary>
        /// The position in the inner undo stack. Like the stack, it is static, so every
        /// ImageCommand instance moves the same index.
        /// </summary>
        private static int m_nInnerUndoIndex = 0;
        private static bool m_bInUndo = false;
        #endregion innerUndo variables...


        #endregion Private variables...

        #region Image Render C# variables...
        #region Render variables...

        // PRIVATE MEMBERS...
        protected static object m_RenderLock = new object();

        // PROPERTY: SelectedBorderLineThickness - CATEGORY: Appearance
        private double? m_dblSelectedBorderLineThickness = null;

        // PROPERTY: Selectable - CATEGORY: Appearance
        private bool? m_bSelectable = null;

        // PROPERTY: SelectedBorderLineColor - CATEGORY: Appearance
        private Color m_SelectedBorderLineColor = System.Drawing.Color.Red;

        // PROPERTY: Transparency - CATEGORY: Behavior
        private double? m_dblTransparency = null;

        // PROPERTY: TransparentLowColor - CATEGORY: Behavior
        private Color m_transparentLowColor;

        // PROPERTY: TransparentHighColor - CATEGORY: Behavior
        private Color m_TransparentHighColor;

        /// <summary>
        /// The alignment fields are nullable so an unset value can be told apart from a chosen one.
        /// HorzAlign and VertAlign fall back to Left and Top.
        /// </summary>
        private HorzAligns? m_horzAlign = null;
        private VertAligns? m_vertAlign = null;

        /// <summary>
        /// Null when unset. The save writes it as an empty string.
        /// </summary>
        private string m_strDefaultText = null;

        /// <summary>
        /// Null until set. ScaleMode then reports the fit-to-bounds constant.
        /// </summary>
        private string m_strScaleMode = null;

        // LOCAL: m_bImageFormatVerified - This bool value allows us to determine if the format for a given image
        // has been verified as a valid image format allowed by the private sm_dcSupportedImageFormats dictionary object...
        private bool m_bImageFormatVerified = false;

        /// <summary>
        /// The bitmap that ReloadImage builds from the PNG conversion of an EMF value. It is
        /// exposed as RenderImage and cleared by ClearImage and on unload.
        /// </summary>
        private Image m_CustomRenderImage = null;
        #endregion Render variables...

        #region External win32 type function calls...
        /// <summary>
        /// Win32 memory lock imports taking int handles, called by CreateBitmapFromDIB.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GlobalLock(int hMem);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GlobalUnlock(int hMem);
        #endregion External win32 type function calls...

        #endregion Image Render C# variables...

        #region Image Render property C# methods...
        public bool IsSketch { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.m_bIsSketch; } }

        /// <summary>
        /// Static, so one list serves every ImageCommand. PerformInnerUndo loads XML attribute
        /// snapshots from it by index.
        /// </summary>
        internal static List<string> InnerStack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return m_InnerStack;
            }
        }

        public Rectangle SelectedRect { [MethodImpl( MethodImplOptions.NoInlining )] get { return this.m_rectSelectedRect; } }

        public RectangleF RectSelection { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.m_rectSelection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{
                this.m_rectSelection = value;
            }
        }


        [
        Category("Appearance"),
        Description("Is this object in Image Selection Mode..."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false),
        ]
        public bool ImageSelectMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_bImageSelectMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bImageSelectMode = value;
                // ReloadImage(true) brackets the reload with BeginDrawRefreshCycle and
                // EndDrawRefreshCycle. Unlike the alignment setters, this setter reloads even when
                // the value is unchanged.
                this.ReloadImage(true);
            }
        }

        [
        Category("Appearance"),
        Description("Should this object show help text..."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
        public bool ShowHelpText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_bShowHelpText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bShowHelpText = value;
                this.ReloadImage(true);
            }
        }

        [
        Category("Appearance"),
        Description("Should this object have empty borders..."),
        ]
        public bool ShowEmptyBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_bShowEmptyBorder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bShowEmptyBorder = value;
                this.ReloadImage(true);
            }
        }

        /// <summary>
        /// PROPERTY: Topmost - CATEGORY: Appearance
        /// </summary>
        [
        Category("Appearance"),
        Description("Set whether or not this field should be on top of all other fields..."),
        ]
        public bool Topmost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_bTopmost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bTopmost = value;
                this.ReloadImage(true);
            }
        }

        [
        Category("Layout"),
        Description("Horizontal Alignment of image within bounds"),
        ]
        public HorzAligns HorzAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_horzAlign ?? HorzAligns.Left;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reloads only on a real change. The first set after construction always counts as
                // a change: the field starts null, and null compared with Left is unequal, so the
                // value is stored and the image reloads.
                if(m_horzAlign != value)
                {
                    m_horzAlign = value;
                    this.ReloadImage(true);
                }
            }
        }

        [
        Category("Layout"),
        Description("Vertical Alignment of image within bounds"),
        ]
        public VertAligns VertAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_vertAlign ?? VertAligns.Top;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(m_vertAlign != value)
                {
                    m_vertAlign = value;
                    this.ReloadImage(true);
                }
            }
        }

        [
        Category("Appearance"),
        Description("Default text to show for image"),
        ]
        public string DefaultText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strDefaultText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(m_strDefaultText != value)
                {
                    m_strDefaultText = value;
                    this.ReloadImage(true);
                }
            }
        }

        [
        Category("Appearance"),
        DefaultValue(true),
        Description("Allows the user to select/deselect the field by clicking on it"),
        MergablePropertyAttribute(true),
        ]
        public override bool Selectable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset value means the field is selectable.
                return this.m_bSelectable ?? true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bSelectable = value;

                // Turning selection off also drops any current selection, so a field that cannot
                // be selected never stays selected.
                if (value == false)
                    this.IsSelected = false;
            }
        }

        [
        Category("Appearance"),
        DefaultValue(3.0),
        Description("Line thickness of selected object..."),
        ]
        public double SelectedBorderLineThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset value reads as 3.0. The save writes the raw nullable field, so an unset
                // value stays unset in the XML.
                return this.m_dblSelectedBorderLineThickness ?? 3.0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_dblSelectedBorderLineThickness = value;
            }
        }

        [
        Category("Appearance"),
        DefaultValue(typeof(System.Drawing.Color), "Red"),
        Description("Color of border when selected in designer mode"),
        MergablePropertyAttribute(true),
        ]
        public Color SelectedBorderLineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_SelectedBorderLineColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (m_SelectedBorderLineColor != value)
                {
                    m_SelectedBorderLineColor = value;

                    this.ReloadImage(true);
                }
            }
        }

        [
        Category("Behavior"),
        DefaultValue(1.0),
        Description("Transparency of image field (as decimal; 1.0 is fully transparent, 0.0 is solid)"),
        ]
        public double Transparency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset value reads as 1.0. Unlike most setters here, this setter does not
                // reload the image.
                return this.m_dblTransparency ?? 1.0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_dblTransparency = value;
            }
        }

        [
        Category("Behavior"),
        Description("Filter Out low color intensities"),
        ]
        public Color TransparentLowColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_transparentLowColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reloads only when the colour actually changes.
                if (value != m_transparentLowColor)
                {
                    m_transparentLowColor = value;
                    this.ReloadImage(true);
                }
            }
        }

        [
        Category("Behavior"),
        Description("Filter Out high color intensities"),
        ]
        public Color TransparentHighColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_TransparentHighColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != m_TransparentHighColor)
                {
                    m_TransparentHighColor = value;
                    this.ReloadImage(true);
                }
            }
        }


        [Category("Appearance"),
            Description("... <Double Click Here> ..."),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable(false),
            Editor("System.Windows.Forms.Design.FileNameEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored value as a path, or null when there is no field data.
                return this.m_FieldData == null ? null : (string)(this.m_FieldData.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Empty text is stored as null, so both "" and null clear the path. The image is
                // then reloaded inside a refresh cycle.
                if (this.m_FieldData.Value != (string.IsNullOrEmpty(value) ? null : value))
                {
                    this.m_FieldData.Value = string.IsNullOrEmpty(value) ? null : value;
                    this.ReloadImage(true);
                }
            }
        }

        // PROPERTY: ScaleMode - CATEGORY: Layout
        [
        Category("Layout"),
        Description("...<Double Click Here> Set ScaleMode to determine how to scale image..."),
        Editor(typeof(Design.ImageScaleModeEditor), typeof(System.Drawing.Design.UITypeEditor)),
        ]
        public string ScaleMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset value falls back to the fit-to-bounds constant. The save writes this
                // getter's result, so the fallback is written out explicitly.
                return m_strScaleMode ?? ReportLibrary.Engines.Reporting.ScaleModeStrings.SCALESCALE_TOFIT;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (m_strScaleMode != value)
                {
                    m_strScaleMode = value;
                    this.ReloadImage(true);
                }
            }
        }

        public static Dictionary<string, object> SupportedImageFormats
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The dictionary is built on first access by
                // InitializeSupportedImageFormatsDictionary and reused afterwards.
                if (sm_dcSupportedImageFormats == null)
                    ImageCommand.InitializeSupportedImageFormatsDictionary();

                return ImageCommand.sm_dcSupportedImageFormats;
            }
        }

        [
        Category("Appearance"),
        Description("... <Double Click Here> ..."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public Bitmap Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only a Bitmap value is returned; a path value gives null.
                if (this.m_FieldData.Value is Bitmap)
                    return (Bitmap)this.m_FieldData.Value;

                return null;
            }
        }
        #endregion Image Render property C# methods...

        #region BaseCommand overrides and virtual method c# overrides...
        /// <summary>
        /// PROPERTY: RequiresFieldName - CATEGORY: Appearance
        /// </summary>
        protected override bool RequiresFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The base initializer creates the list on first use.
                if (this.m_AllowedSubCommands == null)
                    this.InitializeAllowedSubCommandTypes();

                // Image commands may contain image commands.
                this.m_AllowedSubCommands.Add(typeof(ImageCommand));

                return this.m_AllowedSubCommands;
            }
        }

        internal bool ClearBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Passed to EmfToPngFilename when ReloadImage converts an EMF file.
                return this.m_bClearBackground;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_bClearBackground = value;
            }
        }
        #endregion BaseCommand overrides and virtual method c# overrides...
        #region Constructor related methods...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageCommand()
        {
            // Field data starts as an empty ImageValue, so getters that read m_FieldData.Value
            // find an object.
            this.m_FieldData = new ImageValue();

            // Each instance builds its own key from a random GUID, so two image commands do not
            // share a temporary PNG name.
            this.m_ImageKey = new eldefen.Common.Library.Lazy<string>(() => Guid.NewGuid().ToString("N"));
        }
        #endregion Constructor related methods...

        #region Functional implementation C# methods...
        public List<string> UndoItems
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.m_oUndo; }
        }

        // METHOD : Clear Undo Items...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearUndoItems()
        {
            this.m_oUndo.Clear();
        }

        // METHOD : Add Undo Item...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUndoItem()
        {
            // Records the current value, which must be a path or null. A null value records
            // nothing.
            this.AddUndoItem((string)this.m_FieldData.Value);
        }

        // METHOD : Add Undo Item...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddUndoItem(string a_strFile)
        {
            // Null is ignored and paths are trimmed before they are stored.
            if (a_strFile != null)
                this.m_oUndo.Add(a_strFile.Trim());
        }

        // METHOD : Undo...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo()
        {
            // With nothing to restore, the current file and value stay as they are.
            if (this.m_oUndo.Count == 0)
                return;

            // The current image file is deleted from disk before the previous path is restored, so
            // this list offers no way back to it.
            if (this.m_FieldData.Value is string)
                File.Delete((string)this.m_FieldData.Value);

            // Example: with the list [a.png, b.png] and the value c.png, c.png is deleted, the
            // value becomes b.png and the list becomes [a.png].
            string strUndoFile = this.m_oUndo[this.m_oUndo.Count - 1];
            this.m_oUndo.RemoveAt(this.m_oUndo.Count - 1);

            this.m_FieldData.Value = strUndoFile;

            // Reloads inside a refresh cycle, so an EMF value gets a new render image.
            this.ReloadImage(true);
        }
        #endregion Functional implementation C# methods...

        #region Image Render functional implementation methods...
        internal Image RenderImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_CustomRenderImage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_CustomRenderImage = value;
            }

        }

        /// <summary>
        /// PROPERTY: Metafile- CATEGORY: Appearance
        /// </summary>
        [
        Category("Appearance"),
        Browsable(false),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),

        ]
        public Metafile Metafile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_Metafile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_Metafile = value;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RasterizeMetafileToImage(string strMetafilePath)
        {
            // Building the Metafile reads the file. A file that cannot be read throws here, and
            // LoadMetafile catches that.
            Metafile MetafileImage = new Metafile(strMetafilePath);

            this.RasterizeMetafileToImage(strMetafilePath, MetafileImage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RasterizeMetafileToImage(string strMetafilePath, Metafile metafile)
        {
            // The previous metafile is kept aside so it can be released once it has been replaced.
            Metafile oldMetafile = this.m_Metafile;

            this.m_Metafile = metafile;

            // Passing the current instance again does not dispose it, because it is still in use
            // as m_Metafile.
            if (oldMetafile != null && !object.ReferenceEquals(oldMetafile, metafile))
            {
                oldMetafile.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadImage()
        {
            // A reload without a refresh cycle.
            this.ReloadImage(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadImage(bool bUseBeginRefreshCycle)
        {
            // An empty path becomes null. File.Exists(null) returns false, so the reload then
            // clears RenderImage.
            this.ReloadImage(bUseBeginRefreshCycle, string.IsNullOrEmpty((string)this.m_FieldData.Value) ? null : (string)this.m_FieldData.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadImage(bool bUseBeginRefreshCycle, string filename)
        {
            // Begin and End are tied to the same flag, so a call with true brackets the whole
            // reload, conversion included.
            if (bUseBeginRefreshCycle)
                this.BeginDrawRefreshCycle();

            // Only existing files whose extension lower-cases to ".emf" are converted. A PNG path,
            // a missing file or null clears RenderImage instead.
            if (File.Exists(filename) && System.IO.Path.GetExtension(filename).ToLower() == ".emf")
            {
                string newImageName = this.GetNewImageFilename();
                // Writes the PNG to this command's temporary path, passing the ClearBackground
                // setting.
                EmfToPngFilename(filename, ClearBackground, newImageName);
                
                Image oldRenderImage = RenderImage;
                // The loaded bitmap is copied and then disposed right away. A Bitmap opened from a
                // file keeps that file locked, and the copy leaves the temp PNG free to be deleted
                // on the next value set.
                using (Bitmap loadedImage = new Bitmap(newImageName))
                    RenderImage = new Bitmap(loadedImage);
                // The previous render image is disposed only after the new one is in place.
                if (oldRenderImage != null)
                    oldRenderImage.Dispose();
            }
            else
            {
                RenderImage = null;
            }

            if (bUseBeginRefreshCycle)
                this.EndDrawRefreshCycle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadMetafile(string strMetafilePath)
        {
            // If the file is missing, the current metafile is kept.
            if (!File.Exists(strMetafilePath))
                return;
            try
            {
                RasterizeMetafileToImage(strMetafilePath);
            }
            catch (Exception e)
            {
                // A load failure is swallowed, and the current metafile stays.
                return;
            }
        }
        #endregion Image Render functional implementation methods...

        // METHOD : GetFieldDataValueAsString
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetFieldDataValueAsString(bool a_bEmptyOrFalseIsNull)
        {
            // Returns the stored path as it is. The flag is not used.
            return (string)this.m_FieldData.Value;
        }

        // METHOD : SetFieldDataValueFromString
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue)
        {
            // Recreates field data if something has set it to null.
            if (this.m_FieldData == null)
                this.m_FieldData = new ImageValue();

            // The old path must be captured here, because the overload below replaces m_FieldData
            // with a new object.
            string strFile = this.m_FieldData.Value as string;

            // The whole set, including the file deletion below, runs inside one refresh cycle.
            this.BeginDrawRefreshCycle();

            bool bResult = this.SetFieldDataValueFromString(a_Navigation, a_strValue, true);

            // The old file is removed only when both the old and the new value are paths and the
            // value has actually changed.
            if (strFile != null && this.m_FieldData.Value is string && strFile != (string)this.m_FieldData.Value)
                File.Delete(strFile);

            this.EndDrawRefreshCycle();

            return bResult;
        }



        // METHOD : OnEnterFieldHelper
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnterFieldHelper(EngineNavigation a_Navigation)
        {
            base.OnEnterFieldHelper(a_Navigation);
        }


        // METHOD : OnLeaveFieldHelper
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLeaveFieldHelper(EngineNavigation a_Navigation)
        {
            base.OnLeaveFieldHelper(a_Navigation);
        }

        // METHOD : SetFieldDataValueFromString
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue, bool a_bSendChangeNotices)
        {
            // Any temp PNG from an earlier conversion is deleted first, so no stale render file
            // survives the new value.
            string newImageName = this.GetNewImageFilename();
            if (File.Exists(newImageName))
                File.Delete(newImageName);

            // An empty undo list first receives the current path, so the first change can be
            // undone.
            if (this.m_oUndo.Count == 0)
                this.AddUndoItem();

            // Drops at most one oldest entry per call once the list holds more than ten. For
            // example, 11 entries become 10.
            if (this.m_oUndo.Count > 10)
                this.m_oUndo.RemoveAt(0);

            string strFilename = string.IsNullOrEmpty(a_strValue) ? null : a_strValue;

            // A path to a missing file returns false before the field data is replaced. By then
            // the temp PNG has already been deleted and the undo entry added.
            if (strFilename != null && !File.Exists(strFilename))
                return false;

            // A new ImageValue is used rather than changing the old one. The two-argument overload
            // has already kept the old path to compare with afterwards.
            this.m_FieldData = new ImageValue();

            this.m_FieldData.Value = string.IsNullOrEmpty(a_strValue) ? null : a_strValue;

            // load into an appropriate image object...
            if (this.m_FieldData.Value is string)
            {
                if (File.Exists((string)this.m_FieldData.Value))
                {
                    // An EMF file is loaded into m_Metafile here and again after the base call.
                    // Each load replaces and disposes the metafile before it.
                    if (System.IO.Path.GetExtension((string)this.m_FieldData.Value).ToLower() == ".emf")
                        this.RasterizeMetafileToImage(this.m_FieldData.Value as string);
                }
            }

            // The base receives the normalized path, which is null for empty input.
            bool bSetFieldData = base.SetFieldDataValueFromString(a_Navigation, strFilename, a_bSendChangeNotices);

            if (this.m_FieldData.Value is string && File.Exists((string)this.m_FieldData.Value))
            {
                if (System.IO.Path.GetExtension((string)this.m_FieldData.Value).ToLower() == ".emf")
                {
                    this.RasterizeMetafileToImage(this.m_FieldData.Value as string);
                }
            }


            // The result comes from the base set, not from the metafile loading.
            return bSetFieldData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Paste()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bitmap CreateBitmapFromDIB( Stream a_Dib)
        {
            Bitmap oBitmap = null;

            BitmapInfo bmpInfo = new BitmapInfo();
            IntPtr pData = (IntPtr)GlobalLock( 0 );

            try
            {
                // A zero pointer from the lock returns null before the stream is read.
                if( pData == IntPtr.Zero )
                    return null;

                Stream s = a_Dib;
                BinaryReader reader = new BinaryReader( s );

                // The header fields are read in Win32 BITMAPINFOHEADER order as little-endian
                // values, 40 bytes in all: 4+4+4+2+2+4+4+4+4+4+4.
                bmpInfo.Header.biSize = reader.ReadUInt32();
                bmpInfo.Header.biWidth = reader.ReadInt32();
                bmpInfo.Header.biHeight = reader.ReadInt32();
                bmpInfo.Header.biPlanes = reader.ReadUInt16();
                bmpInfo.Header.biBitCount = reader.ReadUInt16();
                bmpInfo.Header.biCompression = reader.ReadUInt32();
                bmpInfo.Header.biSizeImage = reader.ReadUInt32();
                bmpInfo.Header.biXPelsPerMeter = reader.ReadInt32();
                bmpInfo.Header.biYPelsPerMeter = reader.ReadInt32();
                bmpInfo.Header.biClrUsed = reader.ReadUInt32();
                bmpInfo.Header.biClrImportant = reader.ReadUInt32();

                if( bmpInfo.Header.biSizeImage == 0 )
                    bmpInfo.Header.biSizeImage = (uint)( 3 * ( ( ( ( bmpInfo.Header.biWidth * bmpInfo.Header.biBitCount ) + ( ( bmpInfo.Header.biBitCount == 8 ? 24 : bmpInfo.Header.biBitCount ) - 1 ) ) ) / bmpInfo.Header.biBitCount ) * bmpInfo.Header.biHeight );

                // One palette entry follows the header: four bytes in blue, green, red, reserved
                // order.
                bmpInfo.rgbInfo = new RGBQUAD[ 1 ];

                bmpInfo.rgbInfo[ 0 ].rgbBlue = reader.ReadByte();
                bmpInfo.rgbInfo[ 0 ].rgbGreen = reader.ReadByte();
                bmpInfo.rgbInfo[ 0 ].rgbRed = reader.ReadByte();
                bmpInfo.rgbInfo[ 0 ].rgbReserved = reader.ReadByte();

                // The result is 24 bits per pixel, whatever biBitCount says.
                oBitmap = new Bitmap( bmpInfo.Header.biWidth, bmpInfo.Header.biHeight, PixelFormat.Format24bppRgb );

                // Pixels are read column by column, each column from the bottom row up (y runs
                // from height-1 down to 0). Each pixel takes three bytes in blue, green, red
                // order, which FromArgb receives as red, green, blue.
                for( int x = 0; x < bmpInfo.Header.biWidth; x++ )
                {
                    for( int y = bmpInfo.Header.biHeight - 1; y > -1; y-- )
                    {
                        byte[] rgb = reader.ReadBytes( 3 );
                        oBitmap.SetPixel( x, y, Color.FromArgb( rgb[ 2 ], rgb[ 1 ], rgb[ 0 ] ) );
                    }

                    // round off to 4 byte
                    reader.ReadByte();
                }
            }
            finally
            {
                // The unlock runs in finally, so it also happens after the early return or a read
                // failure.
                GlobalUnlock( 0 );
            }

            return oBitmap;
        }

        // METHOD : CopyCut
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CopyCut()
        {
            if (this.Image == null)
                return;
        }

        #region Edit menu option implementation C# methods...
        /// <summary>
        /// Copy this object to the clipboard
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Copy()
        {
            this.CopyCut();
        }

        /// <summary>
        /// Cut this object and put it into the clipboard
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Cut()
        {
            this.CopyCut();

            // Clearing Filename stores null and already reloads inside a refresh cycle.
            this.Filename = null;

            try
            {
                // This second reload runs without a refresh cycle, and any exception it throws is
                // ignored.
                this.ReloadImage();
            }
            catch
            {
            }
        }
        #endregion Edit menu option implementation C# methods...

        #region Function implementation of functions required by IUndoRedo interface...
        #region executeUndooItemRevert implementation related functions...

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PerformInnerUndo()
        {
            // With no argument, the call moves backwards (undo).
            return this.PerformInnerUndo(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PerformInnerUndo(bool a_bUndo)
        {
            // Example: with 3 snapshots and the index at 1, undo applies entry 1 and moves to 0.
            // Redo applies entry 2 and moves to 2. A further redo finds 3 == 2+1 and returns false
            // without applying anything.
            if (m_InnerStack.Count == m_nInnerUndoIndex && a_bUndo == true)
                return false;

            if (m_InnerStack.Count == m_nInnerUndoIndex + 1 && a_bUndo == false)
                return false;

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            {
                // With no resolver, loading the snapshot fetches no external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(m_InnerStack[a_bUndo ? m_nInnerUndoIndex : m_nInnerUndoIndex + 1]);

                // Each attribute of the root element is replayed through ProcessXmlAttribute, with
                // no parent command. Only names handled there or in the base have any effect.
                foreach (XmlAttribute attribute in ((XmlElement)xmlDoc.FirstChild).Attributes)
                    this.ProcessXmlAttribute(this.ParentReportEngine, null, attribute);
            }

            // The index moves only after the snapshot has been applied.
            m_nInnerUndoIndex += a_bUndo ? -1 : 1;

            return true;
        }
        #endregion executeUndooItemRevert implementation related functions...

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Undo(UndoItem a_UndoItem)
        {
            // The image keeps its own history of files; the last one is restored.
            this.Undo();
        }
        #endregion Function implementation of functions required by IUndoRedo interface...

        #region field data-related method implementations...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FieldDataValue CreateFieldDataValue()
        {
            return base.CreateFieldDataValue();
        }
        #endregion field data-related method implementations...

        #region rendering function implementations...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidImageFile(string a_strFilename)
        {
            // A missing file fails before the extension is checked.
            if (!File.Exists(a_strFilename))
                return false;

            // GetExtension keeps the dot. For example, "Photo.PNG" gives ".PNG", which is looked
            // up as ".png".
            string strExtension = Path.GetExtension(a_strFilename);

            return (SupportedImageFormats.ContainsKey(strExtension.ToLower()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCustomImage(Image image)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool SetFromSharedValueHelper(EngineNavigation a_Navigation, SharedValue a_SharedValue)
        {
            // A shared value naming an image file becomes this image.
            if (IsValidImageFile(a_SharedValue.Value))
                this.Filename = a_SharedValue.Value;

            // The base runs after Filename has been set, whether or not the value was an image.
            return base.SetFromSharedValueHelper(a_Navigation, a_SharedValue);
        }
        #endregion rendering function implementations...

        #region Required IO Function Implementations...

        /// <summary>
        /// This method is called by the ToXmlNode method if the command, or this
        /// inherited object, wishes to save custom parameter values to the XmlDocument object...
        /// </summary>
        /// <param name="a_ParentDocument">The parent XmlDocument the custom parameter information should be added</param>
        /// <param name="a_FutureParentXmlNode">The parent XmlNode the custom parameter information should be added (most likely the command XmlNode)</param>
        /// <param name="a_NewXmlNode">The new XmlNode that should be appended as a child to the future parent node</param>
        /// <returns>boolean value that denotes whether or not the parameters saved successfully or not</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CommandToXmlNodeSaveParametersHelper(System.Xml.XmlDocument a_ParentDocument, System.Xml.XmlNode a_FutureParentXmlNode, System.Xml.XmlNode a_NewXmlNode)
        {
            // These four attributes are written from the getters, so unset values are saved as
            // their fallbacks: Left, Top, "" and the fit-to-bounds mode.
            System.Xml.XmlAttribute attrXAlign = a_ParentDocument.CreateAttribute("HorzAlign");
            attrXAlign.Value = this.HorzAlign.ToString();
            a_NewXmlNode.Attributes.Append(attrXAlign);

            System.Xml.XmlAttribute attrYAlign = a_ParentDocument.CreateAttribute("VertAlign");
            attrYAlign.Value = this.VertAlign.ToString();
            a_NewXmlNode.Attributes.Append(attrYAlign);

            System.Xml.XmlAttribute attrDefaultText = a_ParentDocument.CreateAttribute("DefaultText");
            attrDefaultText.Value = this.DefaultText ?? "";
            a_NewXmlNode.Attributes.Append(attrDefaultText);

            System.Xml.XmlAttribute attrScaleMode = a_ParentDocument.CreateAttribute("ScaleMode");
            attrScaleMode.Value = this.ScaleMode;
            a_NewXmlNode.Attributes.Append(attrScaleMode);

            // SAVE PROPERTY: Transparency - CATEGORY: Behavior
            a_NewXmlNode.Attributes.Append(this.CreateXmlAttribute("Transparency", this.m_dblTransparency, a_NewXmlNode, a_ParentDocument));

            // SAVE PROPERTY: TransparentLowColor - CATEGORY: Behavior
            a_NewXmlNode.Attributes.Append(this.CreateXmlAttribute("TransparentLowColor", this.m_transparentLowColor, a_NewXmlNode, a_ParentDocument));

            // SAVE PROPERTY: TransparentHighColor - CATEGORY: Behavior
            a_NewXmlNode.Attributes.Append(this.CreateXmlAttribute("TransparentHighColor", this.m_TransparentHighColor, a_NewXmlNode, a_ParentDocument));

            // SAVE PROPERTY: SelectedBorderLineThickness - CATEGORY: Appearance
            a_NewXmlNode.Attributes.Append(this.CreateXmlAttribute("SelectedBorderLineThickness", this.m_dblSelectedBorderLineThickness, a_NewXmlNode, a_ParentDocument));

            // SAVE PROPERTY: Selectable - CATEGORY: Appearance
            a_NewXmlNode.Attributes.Append(this.CreateXmlAttribute("Selectable", this.m_bSelectable.HasValue ? this.m_bSelectable.ToString().ToLower() : null, a_NewXmlNode, a_ParentDocument));


            // The base adds its own parameters after this command's attributes.
            return base.CommandToXmlNodeSaveParametersHelper(a_ParentDocument, a_FutureParentXmlNode, a_NewXmlNode);

        }

        #endregion Required IO Function Implementations...
        #region Unload method implementations...
        // METHOD : UnloadCommandHelper
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UnloadCommandHelper()
        {
            // Returns the command to its constructed state before the base unloads its own state:
            // no images, an empty undo list, a new ImageValue, select mode off and empty selection
            // rectangles.
            this.m_Metafile = null;
            this.m_CustomRenderImage = null;

            this.m_bImageFormatVerified = false;
            this.m_oUndo.Clear();

            this.m_FieldData = new ImageValue();

            this.m_bImageSelectMode = false;
            this.m_rectSelection = new RectangleF( 0, 0, 0, 0 );
            this.m_rectSelectedRect = new Rectangle( 0, 0, 0, 0 );

            base.UnloadCommandHelper();
        }
        #endregion Unload method implementations...

        #region C# function implementations...
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetRectSelectedRect(int x, int y, int width, int height)
        {
            this.m_rectSelectedRect = new Rectangle(x, y, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, System.Xml.XmlAttribute a_XmlAttribute)
        {
            // Names are matched in lower case, so "HorzAlign" and "horzalign" both reach the same
            // case.
            switch (a_XmlAttribute.Name.ToLower())
            {
                case "horzalign":
                    // Enum.Parse ignores case here. An unknown name throws instead of falling
                    // back.
                    this.m_horzAlign = (HorzAligns)Enum.Parse(typeof(HorzAligns), a_XmlAttribute.Value, true);
                    return true;

                case "vertalign":
                    this.m_vertAlign = (VertAligns)Enum.Parse(typeof(VertAligns), a_XmlAttribute.Value, true);
                    return true;

                case "defaulttext":
                    this.m_strDefaultText = a_XmlAttribute.Value;
                    return true;

                case "scalemode":
                    this.m_strScaleMode = a_XmlAttribute.Value;
                    return true;

                case "transparency":
                    // Parsed with the current culture, unlike the thickness below.
                    this.m_dblTransparency = double.Parse(a_XmlAttribute.Value);
                    return true;

                case "transparentlowcolor":
                    this.m_transparentLowColor = ColorFromString( a_XmlAttribute.Value );
                    return true;

                case "transparenthighcolor":
                    this.m_TransparentHighColor = ColorFromString( a_XmlAttribute.Value );
                    return true;

                case "selectedborderlinethickness":
                    // Parsed with the invariant culture, so "2.5" reads as 2.5 whatever the
                    // machine's number format.
                    this.m_dblSelectedBorderLineThickness = double.Parse(a_XmlAttribute.Value, System.Globalization.CultureInfo.InvariantCulture);
                    // This case and "selectable" use break instead of return, so the base also
                    // receives the attribute after the field is set.
                    break;

                case "selectable":
                    // bool.Parse accepts "true" or "false" in any case, which covers the
                    // lower-case text the save writes. Any other text throws.
                    this.m_bSelectable = bool.Parse(a_XmlAttribute.Value);
                    break;
            }

            return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }


        internal override byte RenderLayer { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearImage()
        {
            this.m_CustomRenderImage = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNewImageFilename()
        {
            // The path is the temp folder plus the key plus ".new.png". The same key always gives
            // the same path, which ReloadImage writes to and the value set deletes.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), this.ImageKey + ".new.png");
        }
        #endregion C# function implementations...

        #region Win32-Related structures...
        /// <summary>
        /// A sequential layout mirroring the Win32 header. CreateBitmapFromDIB fills it field by
        /// field from the stream rather than by marshalling.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        private class BitmapInfoHeader
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public ushort biPlanes;
            public ushort biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
        }

        [StructLayout( LayoutKind.Sequential )]
        private class BitmapInfo
        {
            public BitmapInfoHeader Header;
            /// <summary>
            /// Marshals as a fixed array with one entry. CreateBitmapFromDIB allocates it with one
            /// entry to match.
            /// </summary>
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 1 )]
            public RGBQUAD[] rgbInfo;
        }

        private struct RGBQUAD
        {
            /// <summary>
            /// The field order matches the byte order read from the stream.
            /// </summary>
            public byte rgbBlue;
            public byte rgbGreen;
            public byte rgbRed;
            public byte rgbReserved;
        }
        #endregion Win32 structures...
    }
}
