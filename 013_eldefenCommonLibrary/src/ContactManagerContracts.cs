using System;

namespace eldefen.Common.Library
{
    /// <summary>What SettingsManager needs of the contact manager it holds.</summary>
    public interface IContactManager
    {
        void Save();
        object GetContacts();
    }

    /// <summary>A contact manager failure (remoting or contact error) passed on to the caller.</summary>
    public class MarshaledContactException : Exception
    {
        public MarshaledContactException(Exception inner) : base(inner.Message, inner) { }
    }
}
