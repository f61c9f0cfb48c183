namespace eldefen.Common.Library
{
    public partial class ExtendedLogging
    {
        /// <summary>
        /// Extended log lines under the given name (in place of the entry assembly's name), for a
        /// part that is not a product of its own.
        /// </summary>
        public ExtendedLogging(string strName)
            : this(default(Module), ProductInfo.Applications.None, Logging.eLogProducts.COMMON, null, true)
        {
            m_assemblyName = strName;
            m_assemblyInfo = strName;
        }
    }
}
