/*
 * Holds one address value as a row in a grid: its name, the entered text and the scrubbed text,
 * plus a caption and an index. The constructor sets every field once. Only Insert, ScrubbedInfo
 * and MarkAsManuallyScrubbed can change afterwards. Of these, only Insert raises an event when it
 * is set, so a listener can track which items are inserted.
 */
using System;
using System.Drawing;

using eldefen.Mapping.Legacy;
using eldefen.Imaging.Legacy;

namespace eldefen.MapWiz
{
    public partial class PostalInfoItem
    {
        private bool mbInsert;
        private string mszName;
        private string mszEnteredInfo;
        private string mszScrubbedInfo;
        private string mszPropertyCaption;
        private string mszKey;
        private bool mbDisplayOnly;
        private bool mbShowInGrid;
        private int mnPropertyIndex;
        private bool mbMarkAsManuallyScrubbed = false;

        private PropAddrBase.GeocodingConfidence m_Confidence;

        private System.Drawing.Image m_imgConfidence;

        /// <summary>
        /// This event fires when Insert value is toggled. This causes the School District dialog to
        /// display to reflect the insertion status of each item in the grid.
        /// </summary>
        public event EventHandler InsertValueChanged;



        /// <summary>
        /// bImage becomes the starting Insert state. It is stored straight into the field, so
        /// building an item never raises InsertValueChanged.
        /// </summary>
        public PostalInfoItem
            (bool bImage, string strName, string strEntered, string strScrubbed, string strPropertyCaption, int nPropertyIndex)
        {
            this.mszName = strName;
            this.mbInsert = bImage;
            this.mszEnteredInfo = strEntered;
            this.mszScrubbedInfo = strScrubbed;



            this.mszPropertyCaption = strPropertyCaption;

            // For example, name "City" with caption "Lot" gives key "CityLot". An empty caption
            // gives a key equal to the name, and two items with the same name and caption share
            // one key.
            this.mszKey = strName + strPropertyCaption; //we key this off the name, as that is where the order is on an instance by instance basis
            // Any non-empty caption makes the item display-only, and an empty caption leaves it
            // false.
            this.mbDisplayOnly = (strPropertyCaption != "");

            this.mnPropertyIndex = nPropertyIndex;
        }



        /// <summary>
        /// Ignores m_Confidence and returns Low for every item.
        /// </summary>
        public PropAddrBase.GeocodingConfidence Confidence
        {
            get
            {
                return PropAddrBase.GeocodingConfidence.Low;
            }
        }

        /// <summary>
        /// Returns null for every item, so callers must cope with having no image.
        /// </summary>
        public Image ConfidenceImage
        {
            get
            {
                return null;
            }
        }





        public string EnteredInfo
        {
            get
            {
                return mszEnteredInfo;
            }
        }

        public bool Insert
        {
            get
            {
                return mbInsert;
            }
            set
            {
                // The field is updated before the event fires, so handlers read the new value. The
                // event fires on every assignment, even when the value is unchanged.
                mbInsert = value;
                if (InsertValueChanged != null)
                {
                    InsertValueChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The name of the value being inserted
        /// </summary>
        public string Name
        {
            get
            {
                return mszName;
            }
        }

        public string ScrubbedInfo
        {
            get
            {
                return mszScrubbedInfo;
            }
            set
            {
                mszScrubbedInfo = value;
            }
        }

        public string PropertyCaption
        {
            get
            {
                return mszPropertyCaption;
            }
        }

        public string Key
        {
            get
            {
                return mszKey;
            }
        }

        public bool DisplayOnly
        {
            get
            {
                return mbDisplayOnly;
            }
        }

        /// <summary>
        /// The constructor does not set mbShowInGrid, so a new item reads false.
        /// </summary>
        public bool ShowInGrid
        {
            get
            {
                return mbShowInGrid;
            }
        }

        public int PropertyIndex
        {
            get
            {
                return mnPropertyIndex;
            }
        }

        public bool MarkAsManuallyScrubbed
        {
            get
            {
                return mbMarkAsManuallyScrubbed;
            }
            // A plain flag that starts false. Unlike Insert, setting it raises no event.
            set
            {
                mbMarkAsManuallyScrubbed = value;
            }
        }

    }
}
