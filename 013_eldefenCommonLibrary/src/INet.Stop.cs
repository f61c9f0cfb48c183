namespace eldefen.Common.Library
{
    public sealed partial class INet
    {
        /// <summary>Stops the transfer in progress.</summary>
        public void Stop()
        {
            CancelDownload = true;
        }

        /// <summary>Stops the transfer in progress and closes the connection.</summary>
        public void ShutDown()
        {
            Stop();
            Disconnect();
        }
    }
}
