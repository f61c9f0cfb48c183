using System.Collections.Generic;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Base for one page of the pre-check wizard: like a delivery page, but hosted by an
    /// IPrecheckPluginHost.
    /// </summary>
    public abstract partial class PrecheckPluginPageBase
    {
        public IPrecheckPluginHost Host { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }

        protected PrecheckPluginPageBase(IPrecheckPluginHost host)
        {
            Host = host;
        }
    }

    /// <summary>
    /// Drives the pre-check pages of a plug-in: the pages in their index order.
    /// </summary>
    public class PrecheckPluginController
    {
        public IPrecheckPluginHost Host { get; private set; }
        public List<PrecheckPluginPageBase> Pages { get; private set; }

        public PrecheckPluginController(IPrecheckPluginHost host)
        {
            Host = host;
            Pages = new List<PrecheckPluginPageBase>();
        }
    }

    /// <summary>
    /// What a source plug-in is given to build its XAP from.
    /// </summary>
    public class SourcePluginControllerArgs
    {
        public string ReportPath { get; set; }
        public string OutputFolder { get; set; }
    }
}
