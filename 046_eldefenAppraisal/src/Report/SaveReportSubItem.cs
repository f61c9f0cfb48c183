using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// One part of a report save, such as a row, adjustments or the appraisal form. The named
    /// parameters are read by the saver and by NonCriticalSaveReportException.ToString.
    /// </summary>
    public class SaveReportSubItem
    {
        private Dictionary<string, object> parameters;

        /// <summary>
        /// Gets or sets the type of the sub item.
        /// </summary>
        /// <value>The type of the sub item.</value>
        public SaveReportSubItemType SubItemType { get; private set; }
        
        /// <summary>
        /// Gets the parameters associated with the sub item.
        /// </summary>
        /// <value>The parameters.</value>
        public Dictionary<string, object> Parameters
        {
            // The dictionary is created on first read, so this getter never returns null.
            get { return this.parameters = this.parameters ?? new Dictionary<string, object>(); }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveReportSubItem"/> class.
        /// </summary>
        /// <param name="subItemType">Type of the sub item.</param>
        public SaveReportSubItem(SaveReportSubItemType subItemType, params KeyValuePair<string, object>[] parameters)
        {
            this.SubItemType = subItemType;

            // This is null only when a caller passes null explicitly. Calling with no pairs gives
            // an empty array.
            if (parameters != null)
            {
                // Generate the dictionary
                foreach (KeyValuePair<string, object> param in parameters)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key, so each
                    // parameter name may be passed only once.
                    this.Parameters.Add(param.Key, param.Value);
                }
            }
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
            SaveReportSubItem item = obj as SaveReportSubItem;

            // Equality looks at SubItemType only. Two items of the same type with different
            // parameters are equal, so Contains and Remove on skip lists match by type alone.
            return (item != null) && item.SubItemType.Equals(this.SubItemType);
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
