using System;
using System.Collections.Generic;
using System.Linq;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    // What the delivery wizard (021's DeliveryWizardController) asks of a plug-in controller: the plug-in it loads
    // once the user has chosen it, the page shown, and the wizard's own pages (the destination choice) held beside
    // the plug-in's.
    public partial class DeliveryPluginController
    {
        /// <summary>The page the wizard shows (set by the wizard as it moves); null before the first.</summary>
        public DeliveryPluginPageBase CurrentPage { get; private set; }

        public void SetCurrentPage(DeliveryPluginPageBase page)
        {
            CurrentPage = page;
        }

        public DeliveryPluginPageBase GetCurrentPage()
        {
            return CurrentPage;
        }

        /// <summary>The pages loaded, in their configured order.</summary>
        public IEnumerable<DeliveryPluginPageBase> Pages
        {
            get { return ImportedPages.OrderBy(p => p.Index); }
        }

        /// <summary>
        /// Loads the plug-in for this controller's host, as the full constructor does: its controller and its
        /// pages (made from the plug-in's assembly, with their configured settings). False (the reason in
        /// LoadError) when the plug-in, its configuration or its assemblies cannot be had.
        /// </summary>
        public bool LoadDeliveryPlugin(AvailablePlugin availablePlugin)
        {
            try
            {
                return Load(availablePlugin);
            }
            catch (Exception ex)
            {
                LoadError = ex;
                return false;
            }
        }

        /// <summary>Why the last LoadDeliveryPlugin failed; null when it did not.</summary>
        public Exception LoadError { get; private set; }

        private bool Load(AvailablePlugin availablePlugin)
        {
            LoadError = null;
            PluginConfiguration config = availablePlugin == null ? null : PluginConfiguration.FromAvailablePlugin(availablePlugin);
            if (config == null)
                return false;

            AvailablePlugin = availablePlugin;
            PluginConfiguration = config;
            InitializeControllers(null);
            InitializePageLookup();

            m_pageConfigLookup = new Dictionary<int, PluginPageConfiguration>();
            m_typeLookup = new Dictionary<int, Type>();
            foreach (PluginPageConfiguration pageConfig in PluginConfiguration.Pages)
            {
                m_pageConfigLookup[pageConfig.Index] = pageConfig;
                m_typeLookup[pageConfig.Index] = Type.GetType(pageConfig.TypeName, false, true);
            }
            InitializePages();
            PageCount = m_typeLookup.Count;
            m_pageLookup = ImportedPages.ToLookup(p => p.GetType().BaseType, p => p);
            return true;
        }

        /// <summary>Holds one of the host's own pages (e.g. the destination choice) under its index.</summary>
        public void AddHostPage(DeliveryPluginPageBase page)
        {
            page.Compose();
            ImportedPages.Add(page);
        }

        /// <summary>The configuration of the page at that index (its send-after flags); null for a host page.</summary>
        public PluginPageConfiguration GetPageConfiguration(int nPageIndex)
        {
            PluginPageConfiguration config;
            return m_pageConfigLookup.TryGetValue(nPageIndex, out config) ? config : null;
        }
    }
}
