/*
 * Reports bytes written and total bytes, and carries a Cancel flag inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace Mercury.DeliveryPlugin.Common
{
    public class HttpPostProgressEventArgs : CancelEventArgs
    {
        public int BytesWritten { get; set; }
        public int BytesTotal { get; set; }

        public HttpPostProgressEventArgs( int nBytesWritten, int nBytesTotal )
        {
            this.BytesWritten = nBytesWritten;
            this.BytesTotal = nBytesTotal;
        }

        /// <summary>
        /// The unchecked cast truncates totals above int.MaxValue, so 3,000,000,000 becomes
        /// -1,294,967,296.
        /// </summary>
        public HttpPostProgressEventArgs( int nBytesWritten, long nBytesTotal )
            : this( nBytesWritten, (int)nBytesTotal )
        {
        }
    }
}
