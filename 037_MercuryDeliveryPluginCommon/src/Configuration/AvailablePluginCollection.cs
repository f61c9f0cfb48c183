using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Mercury.DeliveryPlugin.Common.Design;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
	/// <summary>
	/// Represents a collection of AvailablePlugins
	/// </summary>
	[Editor(typeof(SizableCollectionEditor), typeof(UITypeEditor))]
	public class AvailablePluginCollection : List<AvailablePlugin>
	{
	}
} // Mercury.DeliveryPlugin.Common.Configuration
