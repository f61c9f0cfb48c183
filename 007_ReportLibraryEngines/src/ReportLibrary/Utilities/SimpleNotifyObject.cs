namespace ReportLibrary.Utilities
{
	using System.ComponentModel;

	/// <summary>
	///    Base class for objects which needs to propagate notification of changes to
	///    who ever is using this object.
	/// </summary>
	public abstract class SimpleNotifyObject : INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		///    Occurs when a this object has changed one of its properties.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		///    Occurs when a this object is changing one of its properties.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		///    Fires the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">
		///    Name of the property that is sending the notification.
		/// </param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// If the event holds something.
			if (PropertyChanged != null)
				// Send the event
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		///    Fires the PropertyChanging event.
		/// </summary>
		/// <param name="propertyName">
		///    Name of the property that is sending the notification.
		/// </param>
		protected virtual void OnPropertyChanging(string propertyName)
		{
			// If the event holds something.
			if (PropertyChanging != null)
				// Send the event
				PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
		}
	}
}
