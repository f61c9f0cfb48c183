using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace eldefen.Common.Library
{
  /// <summary>
  /// Represents a ZipException
  /// </summary>
  [Serializable]
  public class ZipException : Exception
  {
    /// <summary>
    /// Gets or sets the error code of the ZipException.
    /// </summary>
    public int ErrorCode { get; protected set; }
    /// <summary>
    /// Gets or sets the error description
    /// </summary>
    public string ErrorDescription { get; protected set; }

    /// <summary>
    /// Initializes an instance of the ZipException
    /// </summary>
    public ZipException()
    {
    }

    /// <summary>
    /// Represents the exception on just this object
    /// </summary>
    /// <param name="message">Message that defines this current exception</param>
    public ZipException(string message)
      : base(message)
    {

    }

    /// <summary>
    /// Represents the exception on just this object
    /// </summary>
    /// <param name="message">Message that defines this current exception</param>
    /// <param name="errorCode">Integer representation of the error code</param>
    public ZipException(string message, int errorCode)
      : base(message)
    {
      // ErrorCode stays 0 in the constructors that take no code.
      this.ErrorCode = errorCode;
    }

    /// <summary>
    /// Represents the exception on just this object
    /// </summary>
    /// <param name="message">Message that defines this current exception</param>
    /// <param name="errorCode">Integer representation of the error code</param>
    /// <param name="errorDescription">Description of the error code</param>
    public ZipException(string message, int errorCode, string errorDescription)
      : base(message)
    {
      // Keeps the raw code together with readable text so callers can show the text without their
      // own lookup.
      ErrorCode = errorCode;
      ErrorDescription = errorDescription;
    }

    /// <summary>
    /// Represents the exception on just this object but encompasses another exception
    /// </summary>
    /// <param name="message">Message that defines this current exception</param>
    /// <param name="innerException">Exception that is wrapped inside the current exception</param>
    public ZipException(string message, Exception innerException)
      : base(message, innerException)
    {

    }

    /// <summary>
    /// Represents the exception on just this object but encompasses another exception
    /// </summary>
    /// <param name="message">Message that defines this current exception</param>
    /// <param name="innerException">Exception that is wrapped inside the current exception</param>
    /// <param name="errorDescription">Description of the error code</param>
    public ZipException(string message, Exception innerException, string errorDescription)
      : base(message, innerException)
    {
      // Here ErrorCode keeps its default of 0 and the inner exception carries the cause.
      ErrorDescription = errorDescription;
    }

    /// <summary>
    /// Initializes an instance of the ZipException.
    /// </summary>
    /// <param name="info">Data for serialization</param>
    /// <param name="context">Streaming context for serialization details</param>
    [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
    protected ZipException(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
      : base(info, context)
    {

    }

    /// <summary>
    /// Gets the serialization data for the ZipException
    /// </summary>
    /// <param name="info">Serialization data</param>
    /// <param name="context">Streaming context for serialization</param>
    [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
    {
      // No extra values are added, so ErrorCode and ErrorDescription do not travel with
      // serialization.
      base.GetObjectData(info, context);
    }
  }
}
