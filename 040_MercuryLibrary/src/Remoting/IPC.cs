/*
 * Lets processes exchange named messages over a .NET Remoting IPC channel identified by a port
 * name. A process that calls Start registers a server channel and publishes its messenger under
 * "IpcMessenger.rem"; Send on that instance raises MessageReceived in-process and returns the
 * Result the handlers set. Any instance not started gets a proxy to the object published under its
 * port name, through a client channel cached per port name in static state, and calls Send on it,
 * so the event fires in the serving process. Dispose stops the server channel; client channels
 * stay registered until UnregisterClientChannels.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;

namespace Mercury.Library.Remoting
{
    
    /// <summary>
    /// A basic class that implements IPC messaging functionality.
    /// </summary>
    public class IpcMessenger : MarshalByRefObject, IDisposable
    {
        #region Initialization
        /// <summary>
        /// Only stores the port name; no channel is created or registered until Start or Send.
        /// </summary>
        public IpcMessenger(string strPortName)
        {
            m_strPortName = strPortName;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
                if (disposing)
                {
                    // Stop runs before m_bDisposed is set, because Stop calls ThrowIfDisposed and
                    // would throw once the flag is true.
                    this.Stop(); // Unregister channel.
                }

                m_bDisposed = true;
            }
        }

        #endregion

        #region Object lifetime
        /// <summary>
        /// A null lease keeps the published instance alive for as long as the process runs, so
        /// remote clients can keep calling it however long it sits idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion
        #region Event: MessageReceived

        public event EventHandler<IpcMessageReceivedEventArgs> MessageReceived;

        #endregion

        #region Internal/Server/Listening end

        protected IChannel ServerChannel
        {
            get { return m_serverChannel; }
        }

        protected void ThrowIfDisposed()
        {
            if (m_bDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        protected virtual void OnMessageReceived(IpcMessageReceivedEventArgs e)
        {
            // Copying the delegate first keeps a handler removed on another thread, between the
            // null check and the call, from causing a null invocation.
            EventHandler<IpcMessageReceivedEventArgs> handler = MessageReceived;
            if (handler != null)
                handler(this, e);
        }

        public void Start()
        {
            ThrowIfDisposed();
            lock (m_serverChannelLock)
            {
                // The flag, checked under the lock, makes repeated Start calls do nothing instead
                // of registering the same port name a second time.
                if (!m_bServerChannelRegistered)
                {
                    m_serverChannel = new IpcChannel(m_strPortName);
                    // Secured where the runtime's IPC channel can be (Windows); Mono's local-socket
                    // IPC channel is not securable and refuses ensureSecurity.
                    ChannelServices.RegisterChannel(m_serverChannel, m_serverChannel is ISecurableChannel);
                    RemotingServices.Marshal(this, "IpcMessenger.rem");
                    m_bServerChannelRegistered = true;
                }
            }
        }

        public void Stop()
        {
            ThrowIfDisposed();
            lock (m_serverChannelLock)
            {
                if (m_bServerChannelRegistered)
                {
                    ChannelServices.UnregisterChannel(m_serverChannel);
                    // After this, Send on this instance takes the client path again, and a later
                    // Start builds a new IpcChannel.
                    m_bServerChannelRegistered = false;
                }
            }
        }

        #endregion

        #region Data
        private bool m_bDisposed;
        private string m_strPortName;
        #endregion
        #region Internal/Client/Sending end
        /// <summary>
        /// Sends a message
        /// </summary>
        /// <returns>The result set by the MessageReceived handlers on the remote end.</returns>
        public Dictionary<string, object> Send(IpcMessage message)
        {
            ThrowIfDisposed();
            // A started instance handles the message itself, with no channel or serialization;
            // Result stays null unless a handler assigns it.
            if (m_bServerChannelRegistered)
            {
                IpcMessageReceivedEventArgs e = new IpcMessageReceivedEventArgs();
                e.Message = message;
                OnMessageReceived(e);
                return e.Result;
            }
            // Registers a client channel for this port name the first time it is used in the
            // process and reuses it afterwards.
            IChannel channel = GetClientChannel(m_strPortName);
            // GetObject only builds a proxy; a server that is not listening shows up as an
            // exception from the call below.
            IpcMessenger remote = (IpcMessenger)Activator.GetObject(
                typeof(IpcMessenger),
                "ipc://" + m_strPortName + "/IpcMessenger.rem"
                );
            // The remote instance is the started one, so its Send takes the local branch; the
            // message and result cross the channel serialized, so parameter and result values must
            // be serializable.
            return remote.Send(message);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <returns>The result set by the MessageReceived handlers on the remote end.</returns>
        public static Dictionary<string, object> Send(string strPortName, string strMessageName, params KeyValuePair<string, object>[] parameters)
        {
            // A new instance is never started, so this always goes through the client path, even
            // inside the process that serves the port.
            IpcMessenger channel = new IpcMessenger(strPortName);
            IpcMessage message = new IpcMessage();
            message.Name = strMessageName;
            message.Parameters = new Dictionary<string, object>();
            // Add throws on a repeated key: two parameters named "a" raise ArgumentException
            // before anything is sent.
            foreach (var item in parameters)
                message.Parameters.Add(item.Key, item.Value);
            return channel.Send(message);
        }

        public static void UnregisterClientChannels()
        {
            lock (m_clientChannelsLock)
            {
                foreach (IChannel channel in m_clientChannels.Values)
                    ChannelServices.UnregisterChannel(channel);
                // Clearing the cache makes the next GetClientChannel register a fresh channel for
                // that port name.
                m_clientChannels = new Dictionary<string, IChannel>();
            }
        }

        private static IChannel GetClientChannel(string strPortName)
        {
            lock (m_clientChannelsLock)
            {
                if (!m_clientChannels.ContainsKey(strPortName))
                {
                    // Putting the port name in the channel name gives each cached channel a
                    // distinct name, since Remoting refuses to register two channels with the same
                    // name.
                    IChannel channel = new IpcClientChannel("IpcMessenger client " + strPortName, new BinaryClientFormatterSinkProvider());
                    ChannelServices.RegisterChannel(channel, channel is ISecurableChannel);
                    m_clientChannels.Add(strPortName, channel);
                }
                return (IChannel)m_clientChannels[strPortName];
            }
        }

        #endregion
        #region Internal/Client/Sending data
        private static object m_clientChannelsLock;
        private static Dictionary<string, IChannel> m_clientChannels;
        #endregion
        #region Internal/Server/Listening data
        private object m_serverChannelLock = new object();
        private IChannel m_serverChannel;
        private bool m_bServerChannelRegistered;
        #endregion

        /// <summary>
        /// Creates the shared lock and cache before any static member can use them.
        /// </summary>
        static IpcMessenger()
        {
            m_clientChannelsLock = new object();
            m_clientChannels = new Dictionary<string, IChannel>();
        }
    }

    #region Types

    /// <summary>
    /// A class that holds the name and optional parameters of an IPC message.
    /// </summary>
    [Serializable]
    public class IpcMessage
    {
        #region Properties

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public Dictionary<string, object> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        #endregion

        #region Data

        private string m_strName;
        private Dictionary<string, object> m_parameters;

        #endregion
    }

    /// <summary>
    /// Passed to the <see cref="IpcMessenger.MessageReceived"/> event.
    /// </summary>
    public class IpcMessageReceivedEventArgs : EventArgs
    {
        #region Properties

        public bool Handled
        {
            get { return m_bHandled; }
            set { m_bHandled = value; }
        }

        public IpcMessage Message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        /// <summary>
        /// Set by MessageReceived handlers and returned unchanged to the caller of Send, across the
        /// channel when the caller is remote.
        /// </summary>
        public Dictionary<string, object> Result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        #endregion

        #region Data

        private bool m_bHandled;
        private IpcMessage m_message;
        private Dictionary<string, object> m_result;

        #endregion
    }

    #endregion
}
