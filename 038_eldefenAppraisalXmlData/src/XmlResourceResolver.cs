using System;
using System.Linq;
using System.Xml;
using System.Net;
using eldefen.Common.Library;

namespace eldefen.Appraisal.XmlData
{
	/// <summary>
	/// Custom implementation of XmlResolver to resolve local or remote URIs
	/// from the stylesheet to the XtfDefault.zip file.
	/// </summary>
	public class XmlResourceResolver : XmlResolver
	{
		private WebZipFileUpdate fileUpdate;
		public XmlResourceResolver(WebZipFileUpdate fileUpdate) { this.fileUpdate = fileUpdate; }
		public override System.Net.ICredentials Credentials
		{
			// Credentials are ignored because entities come from the archive, not the network.
			set { }
		}

		public override Object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
		{
			// Only the last path segment is used, so any directory or host in the URI is ignored
			// and names are looked up flat in the archive.
			string fileName = absoluteUri.ToString().Split('/').Last();
			return fileUpdate.GetFileFromXtfByStream(fileName);
		}
	}
}
