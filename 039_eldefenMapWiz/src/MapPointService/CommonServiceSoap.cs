using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace eldefen.MapWiz.MapPointService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[WebServiceBinding(Name = "CommonServiceSoap", Namespace = "http://s.mappoint.net/mappoint-30/")]
	[XmlInclude(typeof(MapPointConstants))]
	[XmlInclude(typeof(FindResult[]))]
	[DesignerCategory("code")]
	public class CommonServiceSoap : SoapHttpClientProtocol
	{
		private CustomerInfoHeader customerInfoHeaderValueField;

		private UserInfoHeader userInfoHeaderValueField;

		private SendOrPostCallback GetVersionInfoOperationCompleted;

		private SendOrPostCallback GetCountryRegionInfoOperationCompleted;

		private SendOrPostCallback GetEntityTypesOperationCompleted;

		private SendOrPostCallback GetDataSourceInfoOperationCompleted;

		private SendOrPostCallback GetGreatCircleDistancesOperationCompleted;

		private SendOrPostCallback GetClientTokenOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		public CommonServiceSoap()
		{
			this.Url = global::eldefen.MapWiz.Properties.Settings.Default.eldefen_MapWiz_MapPointService_CommonService;
			if (this.IsLocalFileSystemWebService(this.Url))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public CustomerInfoHeader CustomerInfoHeaderValue
		{
			get
			{
				return this.customerInfoHeaderValueField;
			}
			set
			{
				this.customerInfoHeaderValueField = value;
			}
		}

		public UserInfoHeader UserInfoHeaderValue
		{
			get
			{
				return this.userInfoHeaderValueField;
			}
			set
			{
				this.userInfoHeaderValueField = value;
			}
		}

		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public event GetVersionInfoCompletedEventHandler GetVersionInfoCompleted;

		public event GetCountryRegionInfoCompletedEventHandler GetCountryRegionInfoCompleted;

		public event GetEntityTypesCompletedEventHandler GetEntityTypesCompleted;

		public event GetDataSourceInfoCompletedEventHandler GetDataSourceInfoCompleted;

		public event GetGreatCircleDistancesCompletedEventHandler GetGreatCircleDistancesCompleted;

		public event GetClientTokenCompletedEventHandler GetClientTokenCompleted;

		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetVersionInfo", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("CustomerInfoHeaderValue")]
		[SoapHeader("UserInfoHeaderValue")]
		public VersionInfo[] GetVersionInfo()
		{
			return (VersionInfo[])base.Invoke("GetVersionInfo", new object[0])[0];
		}

		public void GetVersionInfoAsync()
		{
			this.GetVersionInfoAsync(null);
		}

		public void GetVersionInfoAsync(object userState)
		{
			if (this.GetVersionInfoOperationCompleted == null)
			{
				this.GetVersionInfoOperationCompleted = new SendOrPostCallback(this.OnGetVersionInfoOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetVersionInfo", new object[0], this.GetVersionInfoOperationCompleted, userState);
		}

		private void OnGetVersionInfoOperationCompleted(object arg)
		{
			if (this.GetVersionInfoCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetVersionInfoCompleted(this, new GetVersionInfoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetCountryRegionInfo", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserInfoHeaderValue")]
		[SoapHeader("CustomerInfoHeaderValue")]
		public CountryRegionInfo[] GetCountryRegionInfo(int[] entityIDs)
		{
			return (CountryRegionInfo[])base.Invoke("GetCountryRegionInfo", new object[]
			{
				entityIDs
			})[0];
		}

		public void GetCountryRegionInfoAsync(int[] entityIDs)
		{
			this.GetCountryRegionInfoAsync(entityIDs, null);
		}

		public void GetCountryRegionInfoAsync(int[] entityIDs, object userState)
		{
			if (this.GetCountryRegionInfoOperationCompleted == null)
			{
				this.GetCountryRegionInfoOperationCompleted = new SendOrPostCallback(this.OnGetCountryRegionInfoOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetCountryRegionInfo", new object[]
			{
				entityIDs
			}, this.GetCountryRegionInfoOperationCompleted, userState);
		}

		private void OnGetCountryRegionInfoOperationCompleted(object arg)
		{
			if (this.GetCountryRegionInfoCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetCountryRegionInfoCompleted(this, new GetCountryRegionInfoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapHeader("CustomerInfoHeaderValue")]
		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetEntityTypes", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserInfoHeaderValue")]
		public EntityType[] GetEntityTypes(string dataSourceName)
		{
			return (EntityType[])base.Invoke("GetEntityTypes", new object[]
			{
				dataSourceName
			})[0];
		}

		public void GetEntityTypesAsync(string dataSourceName)
		{
			this.GetEntityTypesAsync(dataSourceName, null);
		}

		public void GetEntityTypesAsync(string dataSourceName, object userState)
		{
			if (this.GetEntityTypesOperationCompleted == null)
			{
				this.GetEntityTypesOperationCompleted = new SendOrPostCallback(this.OnGetEntityTypesOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetEntityTypes", new object[]
			{
				dataSourceName
			}, this.GetEntityTypesOperationCompleted, userState);
		}

		private void OnGetEntityTypesOperationCompleted(object arg)
		{
			if (this.GetEntityTypesCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetEntityTypesCompleted(this, new GetEntityTypesCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetDataSourceInfo", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("CustomerInfoHeaderValue")]
		[SoapHeader("UserInfoHeaderValue")]
		public DataSource[] GetDataSourceInfo(string[] dataSourceNames)
		{
			return (DataSource[])base.Invoke("GetDataSourceInfo", new object[]
			{
				dataSourceNames
			})[0];
		}

		public void GetDataSourceInfoAsync(string[] dataSourceNames)
		{
			this.GetDataSourceInfoAsync(dataSourceNames, null);
		}

		public void GetDataSourceInfoAsync(string[] dataSourceNames, object userState)
		{
			if (this.GetDataSourceInfoOperationCompleted == null)
			{
				this.GetDataSourceInfoOperationCompleted = new SendOrPostCallback(this.OnGetDataSourceInfoOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetDataSourceInfo", new object[]
			{
				dataSourceNames
			}, this.GetDataSourceInfoOperationCompleted, userState);
		}

		private void OnGetDataSourceInfoOperationCompleted(object arg)
		{
			if (this.GetDataSourceInfoCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetDataSourceInfoCompleted(this, new GetDataSourceInfoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapHeader("CustomerInfoHeaderValue")]
		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetGreatCircleDistances", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserInfoHeaderValue")]
		public double[] GetGreatCircleDistances(LatLong[] latLongs)
		{
			return (double[])base.Invoke("GetGreatCircleDistances", new object[]
			{
				latLongs
			})[0];
		}

		public void GetGreatCircleDistancesAsync(LatLong[] latLongs)
		{
			this.GetGreatCircleDistancesAsync(latLongs, null);
		}

		public void GetGreatCircleDistancesAsync(LatLong[] latLongs, object userState)
		{
			if (this.GetGreatCircleDistancesOperationCompleted == null)
			{
				this.GetGreatCircleDistancesOperationCompleted = new SendOrPostCallback(this.OnGetGreatCircleDistancesOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetGreatCircleDistances", new object[]
			{
				latLongs
			}, this.GetGreatCircleDistancesOperationCompleted, userState);
		}

		private void OnGetGreatCircleDistancesOperationCompleted(object arg)
		{
			if (this.GetGreatCircleDistancesCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetGreatCircleDistancesCompleted(this, new GetGreatCircleDistancesCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		[SoapDocumentMethod("http://s.mappoint.net/mappoint-30/GetClientToken", RequestNamespace = "http://s.mappoint.net/mappoint-30/", ResponseNamespace = "http://s.mappoint.net/mappoint-30/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("CustomerInfoHeaderValue")]
		[SoapHeader("UserInfoHeaderValue")]
		public string GetClientToken(TokenSpecification specification)
		{
			return (string)base.Invoke("GetClientToken", new object[]
			{
				specification
			})[0];
		}

		public void GetClientTokenAsync(TokenSpecification specification)
		{
			this.GetClientTokenAsync(specification, null);
		}

		public void GetClientTokenAsync(TokenSpecification specification, object userState)
		{
			if (this.GetClientTokenOperationCompleted == null)
			{
				this.GetClientTokenOperationCompleted = new SendOrPostCallback(this.OnGetClientTokenOperationCompleted);
			}
			if (this.IsLocalFileSystemWebService(base.Url))
			{
				if (!this.useDefaultCredentialsSetExplicitly)
				{
					this.UseDefaultCredentials = true;
				}
			}
			base.InvokeAsync("GetClientToken", new object[]
			{
				specification
			}, this.GetClientTokenOperationCompleted, userState);
		}

		private void OnGetClientTokenOperationCompleted(object arg)
		{
			if (this.GetClientTokenCompleted != null)
			{
				InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
				this.GetClientTokenCompleted(this, new GetClientTokenCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
			}
		}

		public new void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}

		private bool IsLocalFileSystemWebService(string url)
		{
			checked
			{
				bool result;
				if (url == null || url == string.Empty)
				{
					result = false;
				}
				else
				{
					Uri uri = new Uri(url);
					result = uri.Port >= 1024 && string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0;
				}
				return result;
			}
		}
	}
}
