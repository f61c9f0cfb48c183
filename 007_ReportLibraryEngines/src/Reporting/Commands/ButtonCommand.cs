/*
 * Models a button field that shows one picture for each of three states: normal, hover and
 * pressed. Image picks the picture for ButtonState, preferring a copied custom bitmap, then the
 * per-state lazy image, then the virtual defaults that subclasses supply. File names are kept per
 * state; the Clear methods either forget a name or, through ClearImage, delete the resolved file
 * from disk. ClearAllImages also empties an attached map element and ends by resetting the state
 * to normal. On unload, the render event handlers are detached only when they were bound by
 * auto-loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Drawing.Drawing2D;
using ReportLibrary.Engines.Reporting;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// This command defines a button and all attributes that can be applied
    /// </summary>
    public partial class ButtonCommand : BaseFieldCommand
    {

        #region Constructors a* Destructors
        /// <summary>
        /// The three state styles are built only when m_srButtonStylesSheet is still null, so an
        /// existing sheet is reused rather than rebuilt. Each style uses the same text for Name and
        /// ElementName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ButtonCommand(PageCommand page)
        {
            if (null == m_srButtonStylesSheet)
            {
                //create a style sheet for the button image based on registry info in this control project
                m_srButtonStylesSheet = new StyleSheet();
                m_srButtonStylesSheet.LocalStyles = new List<Style>();

                //create 3 styles, one for states the button can have
                Style normalStyle = new Style();
                normalStyle.Name = "normal";
                normalStyle.ElementName = "normal";
                m_srButtonStylesSheet.LocalStyles.Add(normalStyle);
                Style mouseoverStyle = new Style();
                mouseoverStyle.Name = "onhover";
                mouseoverStyle.ElementName = "onhover";
                m_srButtonStylesSheet.LocalStyles.Add(mouseoverStyle);
                Style mousedownStyle = new Style();
                mousedownStyle.Name = "onpressed";
                mousedownStyle.ElementName = "onpressed";
                m_srButtonStylesSheet.LocalStyles.Add(mousedownStyle);
            }
        }
        #endregion

        #region Public methods & Properties
        private bool m_bDrawToScreen;
        /// <summary>
        /// when true, then the button is not drawn to any pdf output fileName or printer dc graphics.  it is drawn only as
        /// as a compoent in the on screen control
        /// </summary>
        public bool DrawToScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bDrawToScreen; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bDrawToScreen = value; }
        }

        private string m_strImageMouseUpFileName;
        private string m_strImageMouseDownFileName;
        /// <summary>
        /// This and the next two clear methods drop one stored file name and refresh. Unlike
        /// ClearImage, they leave the file itself on disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearButtomImageDown()
        {
            //remove the image from the button, it defaults to nothing
            m_strImageMouseDownFileName = null;
            ForceRefresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearButtomImage()
        {
            //remove the image from the button, it defaults to nothing
            m_strImageFileName = null;
            ForceRefresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearButtomImageOver()
        {
            //remove the image from the button, it defaults to nothing
            m_strImageMouseOverFileName = null;
            ForceRefresh();
        }

        /// <summary>
        /// Resolves the name through StylesRoot.AbsolutePicturePath and deletes that file if it
        /// exists; the field holding the name is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearImage(string filePath)
        {
            if (String.IsNullOrEmpty(filePath)) //the path name may be null, meaning the reset of everything. this is OK in this context
            { return; }

            string imageFileName = StylesRoot.AbsolutePicturePath(filePath);
            if (File.Exists(imageFileName))
            {
                File.Delete(imageFileName);
            }
        }

        string m_strImageFileName;
        private string m_strImageMouseOverFileName;
        /// <summary>
        /// The states ButtonState can hold. Image treats any value outside these three like normal.
        /// </summary>
        internal enum enmButtonState { normal, mouseover, mousedown };
        /// <summary>
        /// Deletes the files for all four stored names. Then, when HasMap is true and ElementMap
        /// has a value, it deletes the map element's four files and sets its names to null. Any
        /// exception silently skips the remaining steps, but the finally block still sets
        /// ButtonState to normal and refreshes, so the state is normal on return even after a
        /// failed delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearAllImages()
        {
            try
            {
                ClearImage(m_strImageFileName);
                ClearImage(m_strImageMouseOverFileName);
                ClearImage(m_strImageMouseDownFileName);
                ClearImage(m_strImageMouseUpFileName);
                MapElement foundMapElement;

                // A missing map, or a lazy value that is empty, leaves foundMapElement null, which
                // skips the map clean-up below.
                if (HasMap)
                {
                    eldefen.Common.Library.Lazy<MapElement> lazyMapElement = ElementMap;
                    if (lazyMapElement.HasValue)
                    {
                        foundMapElement = lazyMapElement.Value;
                    }
                    else
                    {
                        foundMapElement = null;
                    }
                }
                else
                {
                    foundMapElement = null;
                }
                MapElement mapElement = foundMapElement;

                if (mapElement != null)
                {
                    ClearImage(mapElement.ImageFile);
                    ClearImage(mapElement.ImageMouseOverFile);
                    ClearImage(mapElement.ImageMouseDownFile);
                    ClearImage(mapElement.ImageMouseUpFile);
                    mapElement.SetImageFile(null);
                    mapElement.SetImageMouseOverFile(null);
                    mapElement.SetImageMouseDownFile(null);
                    mapElement.SetImageMouseUpFile(null);
                }
            }
            catch
            { }
            finally
            {
                ButtonState = enmButtonState.normal;
                ForceRefresh();
            }
        }

        /// <summary>
        /// Stores its own copy made with new Bitmap, so the caller may dispose the argument
        /// afterwards. A null argument is ignored and leaves any earlier custom image in place;
        /// once set, the custom image wins in every state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCustomButtonImage(Bitmap image)
        {
            if (null != image)
            {
                m_CustomImage = new Bitmap(image);
            }
        }

        public string ImageFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strImageFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strImageFileName = value; }
        }

        public string ImageMouseOverFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strImageMouseOverFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strImageMouseOverFileName = value; }
        }

        public string ImageMouseDownFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strImageMouseDownFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strImageMouseDownFileName = value; }
        }

        public string ImageMouseUpFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strImageMouseUpFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strImageMouseUpFileName = value; }
        }

        private Bitmap m_CustomImage;

        /// <summary>
        /// False, so a button can be defined without a field name.
        /// </summary>
        protected override bool RequiresFieldName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        /// <summary>
        /// These three are fallbacks used when the lazy per-state image has no value. They return
        /// null here, so a plain button with neither a loaded image nor a custom bitmap has no
        /// picture; subclasses override them.
        /// </summary>
        protected internal virtual Bitmap DefaultImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        protected internal virtual Bitmap DefaultImageOver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        protected internal virtual Bitmap DefaultImageDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Trace: with ButtonState set to mouseover, no custom image and m_oImageMouseOver without
        /// a value, the result is DefaultImageOver. The final branch treats any other state value
        /// like normal.
        /// </summary>
        public Bitmap Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ButtonState == enmButtonState.normal)
                {
                    if (CustomImage != null)
                        return CustomImage;

                    if (m_oImage.HasValue)
                    {
                        return m_oImage.Value;
                    }
                    else
                    {
                        return DefaultImage;
                    }
                }
                else if (ButtonState == enmButtonState.mouseover)
                {
                    if (CustomImage != null)
                        return CustomImage;

                    if (m_oImageMouseOver.HasValue)
                    {
                        return m_oImageMouseOver.Value;
                    }
                    else
                    {
                        return DefaultImageOver;
                    }
                }
                else if (ButtonState == enmButtonState.mousedown)
                {
                    if (CustomImage != null)
                        return CustomImage;

                    if (m_oImageMouseDown.HasValue)
                    {
                        return m_oImageMouseDown.Value;
                    }
                    else
                    {
                        return DefaultImageDown;
                    }
                }
                else
                {
                    if (CustomImage != null)
                        return CustomImage;

                    if (m_oImage.HasValue)
                    {
                        return m_oImage.Value;
                    }
                    else
                    {
                        return DefaultImage;
                    }
                }
            }
        }

        internal Bitmap CustomImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_CustomImage;
            }
        }

        /// <summary>
        /// Unlike Image, ImageOver and ImageDown ignore both ButtonState and CustomImage and return
        /// the hover or pressed picture directly.
        /// </summary>
        public Bitmap ImageOver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_oImageMouseOver.HasValue)
                {
                    return m_oImageMouseOver.Value;
                }
                else
                {
                    return DefaultImageOver;
                }
            }
        }

        public Bitmap ImageDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_oImageMouseDown.HasValue)
                {
                    return m_oImageMouseDown.Value;
                }
                else
                {
                    return DefaultImageDown;
                }
            }
        }

        /// <summary>
        /// Starts as normal, the enum's zero value. Image reads it on every access to choose the
        /// picture.
        /// </summary>
        private enmButtonState m_enmButtonState;
        internal enmButtonState ButtonState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_enmButtonState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_enmButtonState = value; }
        }

        #endregion

        #region Private events
        /// <summary>
        /// Detaches OnRenderEnded and OnRenderStart from ReportEngine.EngineHost only when
        /// m_bAutoLoaded is set. It then clears the flag, so a repeated unload does not detach
        /// again, and runs the base clean-up last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void UnloadCommandHelper()
        {
            if (m_bAutoLoaded)
            {
                //unbind to keep it clean
                ReportEngine.EngineHost.RenderCompleted -= this.OnRenderEnded;
                ReportEngine.EngineHost.RenderStarted -= this.OnRenderStart;
            }

            // do not clear the name as this will mess up referencing for buttons toggling

            m_bAutoLoaded = false;

            base.UnloadCommandHelper();
        }
        #endregion

        #region Internal QAed Methods & Properties
        /// <summary>
        /// this is called from the engine xml interperter as it runs over the xml
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            // Every attribute is passed to the base class, and the result is true exactly when the
            // base accepted it. This override adds no button-specific attributes.
            if (base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute))
                return true;

            return false;
        }

        /// <summary>
        /// Reports the layer stored in m_byScreenRenderLayer.
        /// </summary>
        internal override byte RenderLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_byScreenRenderLayer;
            }
        }

        #endregion
    }
}
