/*
 * The exception thrown during package installation and updates, for example when a package's
 * internal name or update number does not match. The serialization constructor lets it be rebuilt
 * from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents errors that occur during packaging and update execution.
    /// </summary>
    [Serializable]
    internal class PackageException : Exception
    {
        public PackageException() : base() { }
        public PackageException(string message) : base(message) { }
        public PackageException(string message, Exception innerException) : base(message, innerException) { }
        
        public PackageException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
