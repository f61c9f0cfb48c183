/*
 * A bindable fee record that raises PropertyChanged whenever the fee or either assignment flag
 * changes. It also supplies two static choice lists, plus display and value member names, for
 * binding combo boxes to the flags. It reports no validation errors through IDataErrorInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;


namespace Mercury.DeliveryPlugin.Common
{
	public class FeeSurvey : IDataErrorInfo, INotifyPropertyChanged
	{
		/// <summary>
		/// Names of the KeyValuePair members, used as the display and value members when binding
		/// AmcValues.
		/// </summary>
		public const string AmcDisplayMember = "Key";
		public const string AmcValueMember = "Value";
		public static List<KeyValuePair<string, bool>> AmcValues
		{
			get { return m_amcValues; }
		}

		public const string ComplexDisplayMember = "Key";
		public const string ComplexValueMember = "Value";
		public static List<KeyValuePair<string, bool>> ComplexValues
		{
			get { return m_complexValues; }
		}
        
		/// <summary>
		/// Four entries where "N/A" appears twice, once for false and once for true. Each flag
		/// value is therefore shown by two entries.
		/// </summary>
		private static readonly List<KeyValuePair<string, bool>> m_amcValues = new List<KeyValuePair<string, bool>>()
		{
			new KeyValuePair<string,bool>( "N/A", false ),
			new KeyValuePair<string,bool>( "N/A", true ),
			new KeyValuePair<string,bool>( "Yes", true ),
			new KeyValuePair<string,bool>( "No", false )
        };

		/// <summary>
		/// Same contents as the AMC list.
		/// </summary>
		private static readonly List<KeyValuePair<string, bool>> m_complexValues = new List<KeyValuePair<string, bool>>()
		{
			new KeyValuePair<string,bool>( "N/A", false ),
			new KeyValuePair<string,bool>( "N/A", true ),
			new KeyValuePair<string,bool>( "Yes", true ),
			new KeyValuePair<string,bool>( "No", false )
		};
			
		private double m_dblFee;
		private bool m_bIsAmcAssignment;
		private bool m_bIsComplexAssignment;

		/// <summary>
		/// Notifies only on a real change. NaN never equals itself, so assigning NaN raises the
		/// event every time.
		/// </summary>
		public double Fee
		{
			get { return m_dblFee; }
			set
			{
				if( m_dblFee != value )
				{
					m_dblFee = value;
					OnPropertyChanged( "Fee" );
				}
			}
		}

		public bool IsAmcAssignment
		{
			get { return m_bIsAmcAssignment; }
			set
			{
				if( m_bIsAmcAssignment != value )
				{
					m_bIsAmcAssignment = value;
					OnPropertyChanged( "IsAmcAssignment" );
				}
			}
		}

		public bool IsComplexAssignment
		{
			get { return m_bIsComplexAssignment; }
			set
			{
				if( m_bIsComplexAssignment != value )
				{
					m_bIsComplexAssignment = value;
					OnPropertyChanged( "IsComplexAssignment" );
				}
			}
		}

		#region IDataErrorInfo Members
		/// <summary>
		/// Null here and in the indexer means no errors for the object or any column.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		public string this[ string columnName ]
		{
			get { return null; }
		}
		#endregion

		#region INotifyPropertyChanged Members
		/// <summary>
		/// Raises the event only when a handler is attached.
		/// </summary>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			if( PropertyChanged != null )
				PropertyChanged( this, e );
		}

		/// <summary>
		/// Wraps the property name in event arguments.
		/// </summary>
		protected virtual void OnPropertyChanged( string strPropertyName )
		{
			OnPropertyChanged( new PropertyChangedEventArgs( strPropertyName ) );
		}

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
	}
}
