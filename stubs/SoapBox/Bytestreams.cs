// Stand-in for Coversant.SoapBox.Core.Bytestreams and .Events (XMPP client library): file transfer
// progress.
using System;

namespace Coversant.SoapBox.Core.Bytestreams
{
    public enum BytestreamDataDirection { Incoming, Outgoing }

    public class PercentCompleteDataEventArgs : EventArgs
    {
        public int PercentComplete { get; private set; }
        public BytestreamDataDirection Direction { get; private set; }
        public int Percentage { get { return PercentComplete; } }

        public PercentCompleteDataEventArgs(int percentComplete, BytestreamDataDirection direction)
        {
            PercentComplete = percentComplete;
            Direction = direction;
        }
    }
}

namespace Coversant.SoapBox.Events
{
    public delegate void PercentCompleteDataEventHandler(Coversant.SoapBox.Core.Bytestreams.PercentCompleteDataEventArgs e);
}
