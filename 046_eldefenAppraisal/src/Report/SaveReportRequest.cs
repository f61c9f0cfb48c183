using System;
using System.Collections.Generic;
using System.Linq;



namespace eldefen.Appraisal.Report
{
    using SaveOptions = alaReport.SaveOptions;

    /// <summary>
    /// One queued save of a report file. SaveReportTask uses Equals to merge a request with an
    /// identical one already queued.
    /// </summary>
    public class SaveReportRequest
    {   
        private List<SaveReportSubItem> subItemsToSkip;

        /// <summary>
        /// Gets the save option.
        /// </summary>
        /// <value>The save option.</value>
        public SaveOptions SaveOption { get; private set; }
        
        /// <summary>
        /// Gets the sub items to skip for this particular save request.
        /// </summary>
        /// <value>The sub items to skip.</value>
        public List<SaveReportSubItem> SubItemsToSkip
        {
            // Reading this property replaces a null field with an empty list. Equals treats a null
            // list and an empty list as different, so merely reading it can make two otherwise
            // equal requests unequal.
            get { return this.subItemsToSkip = this.subItemsToSkip ?? new List<SaveReportSubItem>(); }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether save the signature.
        /// </summary>
        /// <value><c>true</c> if save signature; otherwise, <c>false</c>.</value>
        public bool SaveSignature { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether to update report info.
        /// </summary>
        /// <value><c>true</c> if update report info; otherwise, <c>false</c>.</value>
        public bool UpdateReportInfo { get; set; }

        /// <summary>
        /// Gets the save exception if this request resulted in an exception.
        /// </summary>
        /// <value>The save exception.</value>
        public Exception SaveException { get; internal set; }

        /// <summary>
        /// Gets the file path that identifies which file to save to.
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether create a backup copy of the repin and repdata files
        /// before saving.
        /// </summary>
        public bool CreateBackupFiles { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveReportRequest"/> class.
        /// </summary>
        /// <param name="saveOption">The save option.</param>
        public SaveReportRequest(SaveOptions saveOption, string filePath)
        {
            this.SaveOption = saveOption;
            this.FilePath = filePath;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            SaveReportRequest item = obj as SaveReportRequest;

            // Compares path ignoring case under the current culture, plus option, both flags and
            // the skip list in order. CreateBackupFiles and SaveException are not compared.
            // FilePath must be non-null here or Equals throws.
            return (item != null) &&
                this.FilePath.Equals(item.FilePath, StringComparison.CurrentCultureIgnoreCase) &&
                this.SaveOption.Equals(item.SaveOption) &&
                this.SaveSignature.Equals(item.SaveSignature) &&
                this.UpdateReportInfo.Equals(item.UpdateReportInfo) &&
                (this.subItemsToSkip == null ?
                    item.subItemsToSkip == null :
                    item.subItemsToSkip != null && this.subItemsToSkip.SequenceEqual(item.subItemsToSkip));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
