using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using eldefen.MapWiz.Controls;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace eldefen.MapWiz
{
    public partial class USPSAddressScrub : EldefenForm
    {
        /// <summary>
        /// Key name for the don't-show setting of the USPS warning. A value saved under one
        /// spelling is not read back under another.
        /// </summary>
        private const string kDontShowUSPSWarning = "DontShowUSPSWarning";

        /// <summary>
        /// GridRow is a value type. Setting a property on moGridRows[i] directly does not compile.
        /// A changed local copy has to be stored back into the list before the list sees it.
        /// </summary>
        private struct GridRow
        {
            /// <summary>
            /// Each field matches one grid column by name: insert to colPostalInsert,
            /// confidenceimage to colPostalConfidence, propertycaption to colPostalPropertyType,
            /// enteredinfo to colPostalEntered, scrubbedinfo to colPostalScrubbed.
            /// </summary>
            private bool insert;
            private Image confidenceimage;
            private string propertycaption;
            private string enteredinfo;
            private string scrubbedinfo;

            /// <summary>
            /// A struct constructor must assign all five fields before it returns, so a new field
            /// needs a matching assignment here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public GridRow(bool Insert, System.Drawing.Image ConfidenceImage, string PropertyCaption, string EnteredInfo, string ScrubbedInfo)
            {
                insert = Insert;
                confidenceimage = ConfidenceImage;
                propertycaption = PropertyCaption;
                enteredinfo = EnteredInfo;
                scrubbedinfo = ScrubbedInfo;
            }

            public bool Insert
            {
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	get {
                    return false;
                }
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	set {
                }
            }

            public Image ConfidenceImage
            {
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	get {
                    return null;
                }
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	set {
                }
            }

            public string PropertyCaption
            {
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	get {
                    return null;
                }
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	set {
                }
            }

            public string EnteredInfo
            {
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	get {
                    return null;
                }
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	set {
                }
            }

            public string ScrubbedInfo
            {
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	get {
                    return null;
                }
            	[MethodImpl(MethodImplOptions.NoInlining)]
            	set {
                }
            }
        }

        private Config moConfig;
        private List<GridRow> moGridRows;

        private string mszCustomerNumber;
        private Color mclrRowColor;

        //list of info items that we will return at the end
        private List<PostalInfoItem> moPostalInfoItems = new List<PostalInfoItem>();
        
        private bool mbDontShowUSPSWarning;
        private bool mbShowUSPSWarning;

        private string mszUserINIPath;

        /// <summary>
        /// Addresses is passed by ref, so the constructor may replace the caller's list reference,
        /// not only change its items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public USPSAddressScrub(ref List<CommonLibrary.PropertyAddress> Addresses, string szCustomerNumber, string szUserINIPath)
        {
        }

        /// <summary>
        /// The colleciton of property addresses that have been updated by
        /// the USPS (if done successfully).
        /// </summary>
        public List<PostalInfoItem> PostalInfoItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        /// <summary>
        /// If all the addrsses in the collection are scrubbed, or at least one of
        /// them has been MANUALLY scrubbed, then return true.
        /// </summary>
        public bool MarkAsManuallyScrubbed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { 
                return false;
            }
        }

        /// <summary>
        /// Call the LookupRequest method of the USPSAPI
        /// object to get the updated information
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CommonLibrary.PropertyAddress ScrubAddress(CommonLibrary.PropertyAddress PropAddress)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void USPSAddressScrub_Shown(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// btnOKAurora and btnCancelAurora are MapButtons, while btnOK and btnCancel are
        /// GlassButtons. Each of the four has its own click handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOKAurora_Click(object sender, EventArgs e)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancelAurora_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void grdPostalInfo1_Resize(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Called when the form is loaded by the system. This
        /// is where we load our config object. We then use this
        /// object to determine what background image to use, and 
        /// whether or not to show the USPS warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
