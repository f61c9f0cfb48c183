/*
 * Offers members named for adding forms, images and files, packing an envelope and hiding or
 * showing send, but every body is empty, so no call changes any state.
 */
using System;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class AIReadyUploaderProxy : IDisposable
    {
        private readonly Type m_envUploaderType;
        private readonly object m_envUploader;
        private bool m_bDisposed;

        public AIReadyUploaderProxy()
        {
        }

        public void Dispose()
        {
        }

        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void AddMainForm(string xmlFile, string description)
        {
        }

        public void AddAddendumForm(string xmlFile, string description)
        {
        }

        /// <summary>
        /// Returns null for any input, so callers get no key or path back.
        /// </summary>
        public string AddImage(string imageFile, string description, string key)
        {
            return null;
        }

        public void AddFile(string xmlFile, string description, string key)
        {
        }

        /// <summary>
        /// Returns false for any input, reporting every pack as not done.
        /// </summary>
        public bool Pack(string envelopeFile, string description)
        {
            return false;
        }

        public void HideOnClose()
        {
        }

        public void HideSend()
        {
        }

        public void ShowSend()
        {
        }
    }
}
