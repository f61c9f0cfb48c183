#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Channels.TCP;
using Coversant.SoapBox.Client;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Message;

#endregion


namespace eldefen.XSitesDesktop.Plugins.Chat
{
  /// <summary>
  /// Manages a connection to the Coversant server
  /// </summary>
  internal class clsConnection
    : IDisposable
  {
    #region Delegates and Events (3) 

    // Delegates (3) 

    public delegate void AsynchronousExceptionHandler( Exception ex );
    public delegate void ConnectionTerminatedHandler( ConnectionCloseReason reason );
    public delegate void LoggedInOnOtherMachineHandler();

    // Events (3) 

    public event AsynchronousExceptionHandler AsynchronousException;
    public event LoggedInOnOtherMachineHandler LoggedInOnOtherMachine;
    public event ConnectionTerminatedHandler ConnectionTerminated;

    #endregion Delegates and Events 

    #region Fields (1) 

    private Session m_oUserSession;

    /// <summary>
    /// The packet handlers, by packet kind, that AddHandlers registers with the session at login.
    /// </summary>
    public readonly Dictionary<Type, PacketFactory.PacketReceivedDelegate> Handlers = new Dictionary<Type, PacketFactory.PacketReceivedDelegate>();

    #endregion Fields 

    #region Properties (4) 

    public bool Connected
    {
      // Valid only between Login and Dispose; outside that window UserSession is null.
      get { return UserSession.Client.IsConnected(); }
    }

    /// <summary>
    /// Returns the JabberID for the local user
    /// </summary>
    public JabberID LocalUser
    {
      get
      {
        // Parsed from the session JID on first use, then cached for later calls.
        if (m_oLocalUser == null)
        {
          m_oLocalUser = new JabberID();
          m_oLocalUser.FromString(Username);
        }

        return m_oLocalUser;
      }
    }

    private JabberID m_oLocalUser = null;

    public string Username
    {
      get { return UserSession.JID; }
    }

    public Session UserSession
    {
      get { return m_oUserSession; }
    }

    #endregion Properties 

    #region Methods (9) 

    // Public Methods (6) 

    /// <summary>
    /// Creates a handler for packets being transmitted over the connection
    /// </summary>
    /// <param name="type"></param>
    /// <param name="handler"></param>
    public void AddHandler( Type type, PacketFactory.PacketReceivedDelegate handler )
    {
      UserSession.AddPacketHandler( type, handler );
    }

    /// <summary>
    /// Removes the handler for packets of the given type
    /// </summary>
    /// <param name="type"></param>
    public void RemoveHandler( Type type )
    {
      UserSession.RemovePacketHandler( type );
    }

    public void Dispose()
    {
      // Unsubscribing before disposing keeps close and exception events raised during teardown
      // from reaching this object; nulling the field makes a second Dispose a no-op.
      if ( m_oUserSession != null )
      {
        // A new delegate instance removes the earlier one because delegates compare equal by
        // target and method.
        UserSession.ConnectionCloseEvent -= new Session.ConnectionCloseDelegate( OnStreamCloseEvent );
        UserSession.AsynchronousExceptionWithSocketIDEvent -= new Session.AsynchronousExceptionDelegate( OnAsynchronousExceptionWithSocketID );
        UserSession.Dispose();
        m_oUserSession = null;
      }
    }

    /// <summary>
    /// Connects to the portal
    /// </summary>
    /// <param name="info"></param>
    public void Login( LoginInfo info )
    {
      //	Shut down SoapBox if it's already running (to ensure that server redirects are picked up)
      SoapBoxServices.GetSoapBox.Shutdown();
      TCPInterface.Initialise();

      //	initialise the session
      User oUser = new User();
      oUser.SetCredentials( info.User, info.Password );
      oUser.Location = info.Location; //	was "iid".

      // The field is set before Connect, so after a failed connect the session exists but has no
      // event handlers attached.
      m_oUserSession = (Session)Session.GetSession( oUser );

      try
      {
        UserSession.Connect();
      }
      catch ( System.Net.Sockets.SocketException e )
      {
        string msg = "Message Center can not open a communication link to the Chat server.\n\nPlease check your VPN connection and try again.";

        // Only socket errors are wrapped, with the error code and message appended to the user
        // text; any other exception from Connect propagates unchanged.
        LoginException sbe = new LoginException( msg + " " + e.ErrorCode + ". " + e.Message );
        throw sbe;
      }

      // Events are hooked only after Connect succeeds.
      UserSession.ConnectionCloseEvent += new Session.ConnectionCloseDelegate( OnStreamCloseEvent );
      UserSession.AsynchronousExceptionWithSocketIDEvent += new Session.AsynchronousExceptionDelegate( OnAsynchronousExceptionWithSocketID );

      AddHandlers();
    }

    /// <summary>
    /// Disconnects from the portal
    /// </summary>
    public void Logout()
    {
      if ( m_oUserSession != null )
      {
        // Disconnect is tried only while connected, and its failures are swallowed so Logout
        // itself never throws from here.
        if ( m_oUserSession.Client.IsConnected() )
        {
          try
          {
            m_oUserSession.Disconnect();
          }
          catch
          {
            //  This is probably because we're not connected... perhaps trying to
            //  disconnect twice...
          }
        }

        // The session is unhooked but neither disposed nor cleared; Dispose still has to release
        // it.
        m_oUserSession.ConnectionCloseEvent -= new Session.ConnectionCloseDelegate( OnStreamCloseEvent );
        m_oUserSession.AsynchronousExceptionWithSocketIDEvent -= new Session.AsynchronousExceptionDelegate( OnAsynchronousExceptionWithSocketID );
      }
    }

    /// <summary>
    /// Sends a packet over the connection
    /// </summary>
    /// <param name="p"></param>
    public void SendAndForget( Packet p )
    {
      UserSession.SendAndForget( p );
    }

    // Private Methods (3) 

    /// <summary>
    /// Registers the owner's packet handlers (presence, subscriptions, roster, messages) with the
    /// new session, so incoming packets reach them from the first one on.
    /// </summary>
    private void AddHandlers()
    {
      foreach ( KeyValuePair<Type, PacketFactory.PacketReceivedDelegate> h in Handlers )
        AddHandler( h.Key, h.Value );
    }

    /// <summary>
    /// Raises the termination events when the stream closes
    /// </summary>
    /// <param name="Reason"></param>
    private void OnStreamCloseEvent( ConnectionCloseReason Reason )
    {
      // ConnectionTerminated fires for every close reason, and always before
      // LoggedInOnOtherMachine.
      if ( ConnectionTerminated != null )
      {
        ConnectionTerminated( Reason );
      }

      // ConnectionIdInUse additionally raises LoggedInOnOtherMachine.
      if ( Reason == ConnectionCloseReason.ConnectionIdInUse )
      {
        if ( LoggedInOnOtherMachine != null )
        {
          LoggedInOnOtherMachine();
        }
      }
    }

    /// <summary>
    /// Handles exceptions sent by Soapbox
    /// </summary>
    /// <param name="ex"></param>
    private void OnAsynchronousException( Exception ex )
    {
      if ( AsynchronousException != null )
      {
        AsynchronousException( ex );
      }
    }

    /// <summary>
    /// Called when an AyncException occurs.
    /// Ignoring log message
    /// </summary>
    /// <param name="ex">The exception that caused this async error.</param>
    /// <param name="socketID">The connection ID that caused it.</param>
    private void OnAsynchronousExceptionWithSocketID( Exception ex, long socketID )
    {
      // socketID is dropped; subscribers receive only the exception.
      if ( AsynchronousException != null )
      {
        AsynchronousException( ex );
      }
    }

    #endregion Methods 
  }
}
