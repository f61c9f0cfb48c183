/*
 * Writes log lines tagged "EXTENDED" through Logging.Write, prefixing each message with the module
 * name and the running assembly's name and version. Every public constructor chains to the private
 * primary constructor, which fills every field. The enabled flag that constructor sets then
 * decides whether WriteLine writes anything.
 */
using System.Windows.Forms;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public partial class ExtendedLogging
    {
        #region Member Variables (m_)
        private ProductInfo.Applications m_productId;
        private Logging.eLogProducts m_eLogProductId;
        private bool m_enabled;
        private string m_assemblyName;
        private string m_assemblyInfo;
        System.Reflection.Assembly m_assembly;
        /// <summary>
        /// Only the overload that takes a Service stores it here; the other overloads pass null
        /// with dontUseService true.
        /// </summary>
        Service m_service;
        private Module m_module;
        #endregion

        #region Constructors

        public ExtendedLogging (Module module, ProductInfo.Applications productId, Logging.eLogProducts elogProductId)
            : this(module, productId, elogProductId, null, true)
        {
        }

        /// <summary>
        /// The chained constructor first sets m_enabled to true, and this body then overwrites it
        /// with the caller's value, so the order of these assignments matters.
        /// </summary>
        public ExtendedLogging (Module module, ProductInfo.Applications productId, Logging.eLogProducts elogProductId, bool enabled)
            : this(module, productId, elogProductId, null, true)
        {
            m_enabled = enabled;
        }

        public ExtendedLogging (Module module, ProductInfo.Applications productId, Logging.eLogProducts elogProductId, Service service)
            : this(module, productId, elogProductId, service, false)
        {
        }
        #endregion

        #region WriteLine
        public void WriteLine (string strMessage)
        {
            WriteLine(strMessage, false);
        }

        public void WriteLine (string strMessage, bool bInsertNewLineBefore)
        {
            if (!m_enabled)
                return;
            if (bInsertNewLineBefore)
                Logging.Write("EXTENDED", m_eLogProductId, m_assemblyName, "");
            Logging.Write("EXTENDED", m_eLogProductId, m_assemblyName, m_module + " (" + m_assemblyInfo + "): " + strMessage);
        }
        #endregion

        /// <summary>
        /// Primary constructor. Other constructors call this one.<br />
        /// To accomodate unit testing, this constructor and the property explicitly take the assembly name without extension.
        /// </summary>
        private ExtendedLogging (Module module, ProductInfo.Applications productId, Logging.eLogProducts elogProductId, Service service, bool dontUseService)
        {
            m_module = module;
            m_productId = productId;
            m_eLogProductId = elogProductId;
            m_enabled = true;
            m_service = dontUseService ? null : service;
            // GetEntryAssembly returns null when there is no managed entry point, for example
            // under some test runners. In that case this library's own assembly supplies the name
            // and version.
            m_assembly = System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ExtendedLogging).Assembly;
            m_assemblyName = m_assembly.GetName().Name;
            m_assemblyInfo = m_assemblyName + " " + m_assembly.GetName().Version;
        }

        #region Enumerations
        public enum Module
        {
            AppraisalReport = 1,
            FileManager = 2,
            WinTOTAL = 3,
            AppraisalContacts = 4
        }
        #endregion
    }
}
