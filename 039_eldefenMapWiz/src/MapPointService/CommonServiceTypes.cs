// The generated half of the CommonServiceSoap proxy: its SOAP headers, the types its calls take and
// return (with the members the suite uses), and the completed-event handlers with their argument types.
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eldefen.MapWiz.MapPointService
{
	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class CustomerInfoHeader : SoapHeader
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class UserInfoHeader : SoapHeader
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class VersionInfo
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class CountryRegionInfo
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class EntityType
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class DataSource
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class TokenSpecification
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class FindResult
	{
	}

	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class MapPointConstants
	{
	}

	/// <summary>
	/// A point given to the distance calculation, in degrees.
	/// </summary>
	[GeneratedCode("System.Xml", "4.0.30319.1")]
	[Serializable]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://s.mappoint.net/mappoint-30/")]
	public partial class LatLong
	{
		private double latitudeField;
		private double longitudeField;

		public double Latitude
		{
			get
			{
				return this.latitudeField;
			}
			set
			{
				this.latitudeField = value;
			}
		}

		public double Longitude
		{
			get
			{
				return this.longitudeField;
			}
			set
			{
				this.longitudeField = value;
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetVersionInfoCompletedEventHandler(object sender, GetVersionInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetVersionInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetVersionInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public VersionInfo[] Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (VersionInfo[])this.results[0];
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetCountryRegionInfoCompletedEventHandler(object sender, GetCountryRegionInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetCountryRegionInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetCountryRegionInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public CountryRegionInfo[] Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (CountryRegionInfo[])this.results[0];
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetEntityTypesCompletedEventHandler(object sender, GetEntityTypesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetEntityTypesCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetEntityTypesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public EntityType[] Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (EntityType[])this.results[0];
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetDataSourceInfoCompletedEventHandler(object sender, GetDataSourceInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetDataSourceInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetDataSourceInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public DataSource[] Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (DataSource[])this.results[0];
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetGreatCircleDistancesCompletedEventHandler(object sender, GetGreatCircleDistancesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetGreatCircleDistancesCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetGreatCircleDistancesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public double[] Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (double[])this.results[0];
			}
		}
	}

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public delegate void GetClientTokenCompletedEventHandler(object sender, GetClientTokenCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public partial class GetClientTokenCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetClientTokenCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				base.RaiseExceptionIfNecessary();
				return (string)this.results[0];
			}
		}
	}
}
