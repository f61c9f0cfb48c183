/*
 * Exception for delivery plug-in configuration errors, with the usual message, inner-exception and
 * serialization constructors.
 */
namespace Mercury.DeliveryPlugin.Common.Configuration
{
	using System;

	public class DeliveryPluginConfigurationException : Exception
	{
		public DeliveryPluginConfigurationException() { }

		public DeliveryPluginConfigurationException(string message)
			: base(message) { }

		public DeliveryPluginConfigurationException(string message, Exception innerException)
			: base(message, innerException) { }

		/// <summary>
		/// Rebuilds the exception from serialized data.
		/// </summary>
		public DeliveryPluginConfigurationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context) { }
	}
}
