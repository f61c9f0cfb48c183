using System;
using eldefen.Common.Library.Interfaces;

namespace eldefen.Common.Library
{
    /// <summary>Process-wide shared helpers.</summary>
    public static class Singletons
    {
        static readonly Lazy<IMiscTools> s_miscTools = new Lazy<IMiscTools>(() => new MiscTools());

        public static IMiscTools GetMiscTools()
        {
            return s_miscTools.Value;
        }

        /// <summary>The contacts part's ContactManager (loaded by name, the contacts assembly builds on this one).</summary>
        public static object GetContactManager()
        {
            Type type = Type.GetType("eldefen.Appraisal.Contacts.ContactManager, eldefen.Appraisal.Contacts", true);
            return Activator.CreateInstance(type);
        }
    }
}
