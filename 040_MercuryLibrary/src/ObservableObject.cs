/*
 * Base class for data objects that keep a validation message per property and raise
 * PropertyChanged. SetError, ClearError and ClearErrors edit the lazily created Errors dictionary.
 * For each change they raise notifications for the indexed entry, Error and HasErrors, which is
 * how IDataErrorInfo consumers learn of it. OnPropertyChanged posts to the SynchronizationContext
 * when one is set and otherwise calls handlers on the current thread. ClearErrors and the event
 * accessors both lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;


namespace Mercury.Library
{
    public abstract partial class ObservableObject : IDataErrorInfo, INotifyPropertyChanged
    {
		#region Fields

		#region Errors
		
		/// <summary>
		/// Kept out of field serialization, while XmlIgnore on the public properties keeps errors
		/// out of XML output.
		/// </summary>
		[NonSerialized]
		private Dictionary<string, string> errors;

		#endregion
		
		#region PropertyChanged Backing Store
		
		private PropertyChangedEventHandler propertyChanged;

		#endregion

		#endregion //Fields

		#region Properties

		#region SynchronizationContext
		
		/// <summary>
		/// Gets or sets the synchronization context used for UI-related operations.
		/// </summary>
		/// <value>The <see cref="SynchronizationContext"/> to be used for UI-related operations.</value>
		[XmlIgnore]
		public SynchronizationContext SynchronizationContext { get; set; }

		#endregion

		#region Errors

		/// <summary>
		/// Created on first read, so this getter never returns null.
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, string> Errors
		{
			get
			{
                if (this.errors == null)
                {
                    this.errors = new Dictionary<string, string>();
                }

                return this.errors;
			}
		}

		#endregion

		#region HasErrors

		/// <summary>
		/// Gets whether or not the current data object has validation errors.
		/// </summary>
		[XmlIgnore]
		public bool HasErrors
		{
			get
			{
				return (this.Errors != null) && (this.Errors.Count > 0);
			}
		}


		#endregion

        #region Protected Members

        /// <summary>
        /// The keys are copied first because ClearError removes entries, and removing while
        /// enumerating the live key collection would throw. Holding the instance lock also blocks
        /// event subscription changes, whose accessors are synchronized on the same object.
        /// </summary>
        protected void ClearErrors()
        {
            lock (this)
            {
                if (this.Errors != null)
                {
                    var clone = new string[this.Errors.Count];
                    this.Errors.Keys.CopyTo(clone, 0);

                    foreach (var key in clone)
                    {
                        this.ClearError(key);
                    }
                }
            }
        }

        protected void ClearError(string propertyName)
        {
            if (this.Errors.ContainsKey(propertyName))
            {
                this.Errors.Remove(propertyName);
                // Each removal raises three notifications: the indexed "Error[name]" entry, Error
                // and HasErrors.
                this.OnPropertyChanged(string.Format("Error[{0}]", propertyName));
                this.OnPropertyChanged("Error");
                this.OnPropertyChanged("HasErrors");
            }
        }

        /// <summary>
        /// A null error removes the entry instead of storing it. Notifications are raised only when
        /// the stored value would change, so calling SetError("Name", "Required") twice raises them
        /// once.
        /// </summary>
        protected void SetError(string propertyName, string error)
        {
            // The ContainsKey call through Errors creates the dictionary first, and the direct
            // field read runs only when the key exists, so it never reads null.
            if (!this.Errors.ContainsKey(propertyName) || this.errors[propertyName] != error)
            {
                if (error != null)
                {
                    this.Errors[propertyName] = error;
                }
                else
                {
                    this.Errors.Remove(propertyName);
                }

                this.OnPropertyChanged(string.Format("Error[{0}]", propertyName));
                this.OnPropertyChanged("Error");
                this.OnPropertyChanged("HasErrors");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a concurrent unsubscribe between the null
            // check and the call cannot leave it null.
            PropertyChangedEventHandler handler = this.propertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
                if (this.SynchronizationContext != null)
                {
                    // Post queues the call, so handlers run later on that context rather than
                    // before this method returns.
                    this.SynchronizationContext.Post(delegate { handler(this, args); }, null);
                }
                else
                {
                    handler(this, args);
                }
            }
        }

        #endregion Protected Members

        #endregion Properties

        #region Methods

        /// <summary>
        /// Empty by default; subclasses override it to set or clear errors.
        /// </summary>
        public virtual void Validate()
        {

        }
		#endregion //Methods

		#region IDataErrorInfo Members

		[XmlIgnore]
		public string Error
		{
			get
			{
				// Passes null, which the indexer answers with null, so Error returns null.
				return this[null];
			}
		}

		[XmlIgnore]
		public string this[string columnName]
		{
			get
			{
				string error = null;
				// Null, empty or whitespace names return null without a lookup, and so do names
				// with no entry.
				if (!string.IsNullOrWhiteSpace(columnName) && this.Errors.TryGetValue(columnName, out error))
				{
                    return error;
                }

                return null;
			}
		}

		#endregion //IDataErrorInfo Members

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized takes the instance lock, the same one ClearErrors holds.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.propertyChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.propertyChanged -= value;
			}
		}
		#endregion //INotifyPropertyChanged Members
	}
}
