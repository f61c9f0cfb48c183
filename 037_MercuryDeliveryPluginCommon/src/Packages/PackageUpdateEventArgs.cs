/*
 * Carries the text and progress-bar state for each UpdateProgress notification. The shorter
 * constructors chain to the full one, so passing only text gives a visible, non-marquee bar with
 * maximum 100 and value 0.
 */
using System;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents event arguments and flags for The PackageUpdateProcess events.
    /// </summary>
    public class PackageUpdateEventArgs : EventArgs
    {
        #region Properties

        public string ProgressText { get; set; }
        public bool ProgressVisible { get; set; }
        public bool ProgressIsMarquee { get; set; }
        public int ProgressMaximum { get; set; }
        public int ProgressValue { get; set; }

        #endregion Properties

        #region Constructors

        public PackageUpdateEventArgs(string strProgressText) : this(strProgressText, true, false) { }

        public PackageUpdateEventArgs(string strProgressText, bool bProgressVisible, bool bProgressIsMarquee
            ) : this(strProgressText, bProgressVisible, bProgressIsMarquee, 100, 0) { }

        /// <summary>
        /// Text is set to an empty string, which suits byte-count progress where only the bar
        /// changes.
        /// </summary>
        public PackageUpdateEventArgs(bool bProgressVisible, bool bProgressIsMarquee,
            int nProgressMaximum, int nProgressValue) : this("", bProgressVisible, bProgressIsMarquee, nProgressMaximum, nProgressValue) { }

        public PackageUpdateEventArgs(string strProgressText, bool bProgressVisible, bool bProgressIsMarquee,
            int nProgressMaximum, int nProgressValue)
        {
            ProgressText = strProgressText;
            ProgressVisible = bProgressVisible;
            ProgressIsMarquee = bProgressIsMarquee;
            ProgressMaximum = nProgressMaximum;
            ProgressValue = nProgressValue;
        }

        #endregion Constructors
    }
}
