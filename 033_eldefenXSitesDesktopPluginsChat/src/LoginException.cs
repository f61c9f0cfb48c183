#region Using directives

using System;

#endregion


namespace eldefen.XSitesDesktop.Plugins.Chat
{
  /// <summary>
  /// Thrown when a login failure occurs
  /// </summary>
  public class LoginException
    : Exception
  {
    /// <summary>
    /// The message is passed through as built; Login appends the socket error code and text to it.
    /// </summary>
    public LoginException( string strMessage )
      : base( strMessage )
    { }
  }
}
