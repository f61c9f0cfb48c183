/*
 * Holds the options for one PDF: the version that steers the engine, JPEG quality, passwords,
 * permission flags and key length. PDFWriter fills an instance and hands that same object to the
 * engine at BeginDoc, and ByteScoutPDFEngine reads PDFVersion from it in InitEngine, LoadPDFStream
 * and DrawTransparentImage. Every property is a plain field with no validation, so each keeps its
 * type default (false, null, zero or the enum's default value) until assigned.
 */
namespace eldefen.Common.PDFLib
{
    /// <summary>
    /// Shared by reference: the engine keeps the instance PDFWriter fills, so a property changed
    /// after BeginDoc is seen by the engine's later calls.
    /// </summary>
    public class PDFSettings
    {
        #region Member variables

        //
        // General Settings
        //
        private PDFVersion  m_PDFVersion;

        //
        // Image settings
        //
        private int m_nJPEGQuality;

        //
        // Security settings
        //
        private string m_strUserPassword;
        /// <summary>
        /// Passwords are kept exactly as given; nothing here distinguishes null from an empty
        /// string.
        /// </summary>
        private string m_strOwnerPassword;

        /// <summary>
        /// Every permission flag starts false and stays so until a caller sets it.
        /// </summary>
        private bool    m_bAllowPrint;
        private bool    m_bAllowAssembleDocument;
        private bool    m_bAllowModifyDocument;
        private bool    m_bAllowExtractContent;
        private bool    m_bAllowInteractiveEdit;
        private bool    m_bAllowFormsFill;
        private bool    m_bAllowFullQualityPrint;
        private bool    m_bAllowAccessibilityExtractContent;
        /// <summary>
        /// Stored as set, defaulting to the enum's default value.
        /// </summary>
        private PDFSecurityKeyLength    m_PDFSecurityKeyLength;

        #endregion

        #region Constructor code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PDFSettings()
        {
        }

        #endregion

        #region Instance variable member code

        /// <summary>
        /// Steers ByteScoutPDFEngine: Original skips creating the Bytescout engine, Version11 takes
        /// its own engine setup path in InitEngine, and Annotations makes DrawTransparentImage draw
        /// directly instead of queuing a bitmap.
        /// </summary>
        public PDFVersion PDFVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFVersion;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFVersion = value;
            }
        }

        /// <summary>
        /// The JPEG quality under the name the wPDF engine reads.
        /// </summary>
        public int ImageQuality
        {
            // Read-only; quality is set through JPEGQuality, and because that property is virtual,
            // an override changes what this returns too.
            get { return JPEGQuality; }
        }

        /// <summary>
        /// Virtual, so a subclass can change how quality is stored or computed; no range is
        /// enforced, so any int is accepted.
        /// </summary>
        public virtual int JPEGQuality
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_nJPEGQuality;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_nJPEGQuality = value;
            }
        }

        /// <summary>
        /// Stored as given; PDFWriter copies it in at BeginDoc with the other security values.
        /// </summary>
        public string UserPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_strUserPassword;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_strUserPassword = value;
            }
        }

        public string OwnerPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_strOwnerPassword;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_strOwnerPassword = value;
            }
        }

        /// <summary>
        /// Each Allow property only stores its flag; PDFWriter.BeginDoc assigns all of them from
        /// its own properties onto this object.
        /// </summary>
        public bool AllowPrint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowPrint;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowPrint = value;
            }
        }

        public bool AllowFullQualityPrint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowFullQualityPrint;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowFullQualityPrint = value;
            }
        }

        public bool AllowModifyDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowModifyDocument;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowModifyDocument = value;
            }
        }

        public bool AllowExtractContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowExtractContent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowExtractContent = value;
            }
        }

        public bool AllowInteractiveEdit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowInteractiveEdit;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowInteractiveEdit = value;
            }
        }

        public bool AllowFormsFill
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowFormsFill;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowFormsFill = value;
            }
        }

        public bool AllowAssembleDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowAssembleDocument;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowAssembleDocument = value;
            }
        }

        public bool AllowAccessibilityExtractContent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bAllowAccessibilityExtractContent;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bAllowAccessibilityExtractContent = value;
            }
        }

        /// <summary>
        /// Stored as set and assigned by PDFWriter.BeginDoc along with the passwords and permission
        /// flags.
        /// </summary>
        public PDFSecurityKeyLength SecurityKeyLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_PDFSecurityKeyLength;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_PDFSecurityKeyLength = value;
            }
        }
        #endregion
    }
}
