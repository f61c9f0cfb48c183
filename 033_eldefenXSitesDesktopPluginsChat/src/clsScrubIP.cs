/*
 * Keeps what is needed to work through presence packets on a background thread: the page list and
 * a status callback handed to the constructor, three keyed tables, a queue of presence packets and
 * a worker that can be cancelled. Its owner hears back through its events; one of them,
 * RequestInvoke, passes a delegate with its arguments, the same pair Control.Invoke takes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using eldefen.XSitesDesktop.Common;
using Coversant.SoapBox.Base;
using Coversant.SoapBox.Core;
using Coversant.SoapBox.Core.Presence;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    class clsScrubIP : IDisposable
    {
        #region Public Objects (events, delegates, properties)

        public delegate void RequestInvokeDelegate(Delegate func, object[] args);
        public event RequestInvokeDelegate RequestInvoke;

        public delegate void UserOnLoanApplicationDelegate(string strID);
        public event UserOnLoanApplicationDelegate UserOnLoanApplication;

        public delegate void UserOnListingsDelegate(string strID);
        public event UserOnListingsDelegate UserOnListings;

        public delegate void UserOnOrdersDelegate(string strID);
        public event UserOnOrdersDelegate UserOnOrders;

        public delegate void StatusMessageChangedDelegate(string strID, string strStatusMessage);
        public event StatusMessageChangedDelegate StatusMessageChanged;

        /// <summary>
        /// Signature of the callback the constructor takes and keeps in m_delCallback: a sender and
        /// a message text.
        /// </summary>
        public delegate void StatusUpdatedDelegate(string strFrom, string strMsg);

        #endregion

        #region Private Objects

        StatusUpdatedDelegate m_delCallback;

        Hashtable m_htUpdatedIPs;
        Hashtable m_htCurrentPage;
        Hashtable m_htScrubbing;

        List<clsSettings.AWSPage> m_oPages;
        List<PresencePacket> m_oScrubQueue;

        BackgroundWorker m_oBWScrub;

        #endregion

        #region Private Methods

        string ScrubIP(string strFrom, string strIPToScrub)
        {
            return null;
        } 
        #endregion


        

        string LookupPage(int nID)
        {
            return null;
        }


        string ScrubIPAddress(string strIPAddress)
        {
            return null;
        }

        void ScrubIPQueue()
        {
        }

        private void oBWScrub_DoWork(object sender, DoWorkEventArgs e)
        {
        }
        #region Public Methods

        /// <summary>
        /// Keeps the page list and the callback as given and starts with empty tables and an empty
        /// queue. The worker is only built and wired here; nothing in the constructor starts it.
        /// </summary>
        public clsScrubIP(List<clsSettings.AWSPage> oPages, UserData oUserData, StatusUpdatedDelegate oCallback)
        {
            m_oPages = oPages;
            m_delCallback = oCallback;

            m_htUpdatedIPs = new Hashtable();
            m_htCurrentPage = new Hashtable();
            m_htScrubbing = new Hashtable();
            m_oScrubQueue = new List<PresencePacket>();

            m_oBWScrub = new BackgroundWorker();
            // With cancellation supported, the worker's CancelAsync sets CancellationPending for
            // DoWork to check, instead of throwing InvalidOperationException.
            m_oBWScrub.WorkerSupportsCancellation = true;
            m_oBWScrub.DoWork += new DoWorkEventHandler(oBWScrub_DoWork);
        }

        public void Add(PresencePacket scrub)
        {
        }

        public void CancelAsync()
        {
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
