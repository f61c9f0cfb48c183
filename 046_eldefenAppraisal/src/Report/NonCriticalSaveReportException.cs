using System;
using System.Collections.Generic;
using System.Linq;
using eldefen.Common.Library;
using eldefen.Appraisal.Report.Properties;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// Wraps one failed save sub item whose failure need not stop the save. Failures of the same
    /// kind are gathered in AdditionalExceptions so they are reported and skipped as one.
    /// </summary>
    public class NonCriticalSaveReportException : Exception
    {
        private List<NonCriticalSaveReportException> additionalExceptions;

        /// <summary>
        /// Gets or sets the save request containing the non critical item(s).
        /// </summary>
        /// <value>The save request.</value>
        public SaveReportRequest SaveRequest { get; private set; }

        /// <summary>
        /// Gets or sets the sub item in error.
        /// </summary>
        /// <value>The sub item.</value>
        public SaveReportSubItem SubItem { get; private set; }

        /// <summary>
        /// Gets the additional exceptions that have occurred that are like this one.
        /// </summary>
        /// <value>The additional exceptions.</value>
        public List<NonCriticalSaveReportException> AdditionalExceptions
        {
            // The list is created on first read, so this getter never returns null.
            get { return this.additionalExceptions = this.additionalExceptions ?? new List<NonCriticalSaveReportException>(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonCriticalSaveReportException"/> class.
        /// </summary>
        /// <param name="saveRequest">The save request.</param>
        /// <param name="subItem">The sub item.</param>
        /// <param name="innerException">The inner exception.</param>
        public NonCriticalSaveReportException(SaveReportRequest saveRequest, SaveReportSubItem subItem, Exception innerException)
            : base(null, innerException)
        {
            // The base message is left null. The details come from ToString and the inner
            // exception.
            this.SaveRequest = saveRequest;
            this.SubItem = subItem;
        }

        /// <summary>
        /// Gets the unique sub item types that are contained in the entire exception stack.
        /// </summary>
        public List<SaveReportSubItemType> GetUniqueSubItemTypes()
        {
            // This item's own type always goes in first. Example: own SaveAppraisal plus
            // additional SaveReportRow, SaveReportRow gives [SaveReportRow, SaveAppraisal] once
            // sorted.
            var types = new List<SaveReportSubItemType>();
            types.Add(SubItem.SubItemType);

            if (AdditionalExceptions != null)
            {
                AdditionalExceptions.ForEach(delegate(NonCriticalSaveReportException ex)
                {
                    // Keeps each type once even when several failures share it.
                    if (!types.Contains(ex.SubItem.SubItemType))
                    {
                        types.Add(ex.SubItem.SubItemType);
                    }
                });

                // Sorting follows the enum values, which are the save priority order.
                types.Sort();
            }

            return types;
        }

        /// <summary>
        /// Skips the items in error.
        /// </summary>
        /// <param name="request">The request.</param>
        public void SkipItemsInError(SaveReportRequest request)
        {
            // Skip the original ones
            request.SubItemsToSkip.Add(SubItem);

            // Skip the additional ones
            if (AdditionalExceptions != null)
            {
                AdditionalExceptions.ForEach(delegate(NonCriticalSaveReportException ex)
                {
                    // Adding to SubItemsToSkip changes what SaveReportRequest.Equals compares for
                    // that request, since it compares the skip lists item by item.
                    request.SubItemsToSkip.Add(ex.SubItem);
                });
            }
        }

        /// <summary>
        /// Creates and returns a string representation of the current exception.
        /// </summary>
        /// <returns>
        /// <see cref="T:System.String"/> Object that contains a text representation of the current exception.
        /// </returns>
        public override string ToString()
        {
            // NOTE: We need to have linebreaks in the exception output beause this is what the 
            // e-mail tokenizer looks for when determining where to end the string. Do 
            // not remove those characters.
            System.Text.StringBuilder txt = new System.Text.StringBuilder();

            // This exception and the additional ones are listed together so the output can be
            // grouped by sub item type.
            List<NonCriticalSaveReportException> list = new List<NonCriticalSaveReportException>();
            list.Add(this);
            if (AdditionalExceptions != null)
            {
                list.AddRange(AdditionalExceptions);
            }

            // Sort by subitem type
            list.Sort(delegate(NonCriticalSaveReportException a, NonCriticalSaveReportException b)
            {
                // List.Sort is not stable, so entries of the same type may come out in any order.
                return a.SubItem.SubItemType.CompareTo(b.SubItem.SubItemType);
            });

            // Loop through
            list.ForEach(delegate(NonCriticalSaveReportException ex)
            {
                txt.AppendFormat("SubItemType: {0}\n", ex.SubItem.SubItemType);

                // Output parameters
                SaveReportSubItem subItem = ex.SubItem;
                SaveReportSubItemType subItemType = subItem.SubItemType;

                switch (subItemType)
                {
                    case SaveReportSubItemType.SaveAppraisal:
                    // The dictionary indexer throws KeyNotFoundException for a missing key. A
                    // SaveAppraisal sub item must be built with AppraisalGuid, RootPath and
                    // FileName.
                    txt.AppendFormat("\tAppraisalGuid: {0}\n", Conversion.ToString(ex.SubItem.Parameters["AppraisalGuid"], null));
                    txt.AppendFormat("\tRootPath: {0}\n", Conversion.ToString(ex.SubItem.Parameters["RootPath"], null));
                    txt.AppendFormat("\tFileName: {0}\n", Conversion.ToString(ex.SubItem.Parameters["FileName"], null));

                    // See spreadsheet209.Stats.GetTotalSheetsDrawn
                    if (ex.InnerException is AccessViolationException)
                    {
                        // The blank lines before and after keep the settings text apart from the
                        // parameter lines.
                        txt.AppendFormat("\n{0}\n\n", Settings.Default.Error_AccessViolationException_SaveAppraisal);
                    }

                    // Forms may be missing?
                    if (ex.InnerException is FormNotFoundException)
                    {
                        txt.AppendFormat("Missing Forms: {0}", ((FormNotFoundException)ex.InnerException).FormNumber);
                    }

                    break;

                    case SaveReportSubItemType.SaveReportRow:
                    case SaveReportSubItemType.SaveReportRowCheckBox:
                    {
                        // The ReportRow parameter must hold a duReportRow. The `as` cast yields
                        // null for any other type, and the next line then throws.
                        duReportRow rr = subItem.Parameters["ReportRow"] as duReportRow;

                        txt.AppendFormat("\tRow GUID: {0}\n", rr.RowGuid);
                        txt.AppendFormat("\tSeriesXRefGuid: {0}\n", rr.SeriesXRefGuid);
                        txt.AppendFormat("\tFormGuid: {0}\n", rr.FormGuid);
                        txt.AppendFormat("\tRowKey: {0}\n", rr.RowKey);
                        txt.AppendFormat("\tColumnKey: {0}\n", rr.ColumnKey);
                        txt.AppendFormat("\tRowValues: {0}", rr.RowValues);

                    } break;

                    case SaveReportSubItemType.SaveAdjustments:
                    {
                        // The ReportFormEntry parameter must hold a duReportFormEntry, for the
                        // same reason as ReportRow above.
                        duReportFormEntry rfe = subItem.Parameters["ReportFormEntry"] as duReportFormEntry;

                        txt.AppendFormat("\tEntryGUID: {0}\n", rfe.EntryGuid);
                        txt.AppendFormat("\tSeriesXRefGuid: {0}\n", rfe.SeriesXRefGuid);
                        txt.AppendFormat("\tFormGuid: {0}\n", rfe.FormGuid);
                        txt.AppendFormat("\tEntryKey: {0}\n", rfe.EntryKey);
                        txt.AppendFormat("\tEntryValue: {0}", rfe.EntryValue);

                    } break;
                }

                // InnerException is read for every entry, so each instance must be created with a
                // non-null inner exception.
                txt.AppendFormat("\n\n\nSource: {0}, Base: {1}", ex.InnerException.Source, ex.InnerException.GetBaseException());
                txt.AppendFormat("\nMessage: {0}\n", ex.InnerException.Message);
                txt.AppendFormat("{0}", ex.InnerException.StackTrace);
                // The separator line marks where one failure ends and the next begins.
                txt.Append("\n\n---------------------------------------------------------------------------\n");
            });

            return txt.ToString();
        }
    }
}
