namespace Mercury.Delivery
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using eldefen.Common;
    using Constants;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using Mercury.Delivery.DataExchange;
    using Mercury.DeliveryPlugin.Common;
    using Mercury.DeliveryPlugin.Common.Configuration;
    using Mercury.Delivery.Views;

    /// <summary>
    /// The page where the user selects a plugin/destination.
    /// </summary>
    public partial class SelectDestinationPage : DeliveryPluginPageBase
    {
        public override bool CanDeactivate
        {
            get
            {
                return false;
            }
        }

        public bool MismoDestinationOnly { get; set; }

        public override void Activate()
        {
            // This page is the last page if there are no plugins installed, so close the window instead.
            if (this.PossibleDestinations.Count == 0)
            {
                this.Host.RequestCancel();
                return;
            }

            // If there's only one possible destination, skip this page.
            if (this.PossibleDestinations.Count == 1)
            {
                // Pressing Next on the user's behalf moves past this page, and the return skips
                // the button and hint setup.
                this.CloseButtonPressed(DeliveryPluginPageButtons.Next);
                return;
            }

#if DELIVERY_PRINT_PACKAGE // the print-and-package wizard (Host.PrepareData, Host.PrintView, the packaging buttons) is held by no part
            // Packaging is only possible when the selected destinations share the same packaging instructions.
            string generationPackageGmbtText;
            if (this.Host.PrepareData.UpdatedPrintInstructions.Destinations.Count > 1)
            {
                // With more than one destination in the print instructions, selected plugins are
                // cleared and the generate and package buttons hidden, so printing and packaging
                // are never combined.
                this.Host.PrepareData.Plugins.Clear();
                this.ControlBox.Buttons.GenerateAndPackageButtonsVisible = false;
                generationPackageGmbtText = MercuryStrings.kCannotCombinePrintAndPackageText;
            }
            else
            {
                if (this.Host.PrepareData.Plugins.Count == 0)
                {
                    // Next stays disabled until at least one plugin is selected; the hint below
                    // says why.
                    this.ControlBox.Buttons.Next.Enabled = false;
                    generationPackageGmbtText = MercuryStrings.kSelectAtLeastOneDestinationText;
                }
                else
                {
                    this.ControlBox.Buttons.Next.Enabled = true;
                    generationPackageGmbtText = MercuryStrings.kSelectMoreDestinationText;
                }
            }

            this.TitleText = MercuryStrings.kPleaseSelectDeliveryText;
            string selectDestinationText;
            switch (this.Host.PrintView.DocumentType)
            {
                case GeneratedDocumentType2.Print:
                    selectDestinationText = MercuryStrings.kSelectPrintDestinationText;
                    break;

                case GeneratedDocumentType2.Package:
                    selectDestinationText = MercuryStrings.kSelectMismoDestinationText;
                    break;

                default:
                    // Document types other than Print and Package get no prompt.
                    selectDestinationText = string.Empty;
                    break;
            }

            // Both package buttons get the same hint, anchored at each button's top-left
            // corner.
            var toolbar = new ToolTip();
            toolbar.Show(generationPackageGmbtText, this.ControlBox.Buttons.GenerateAndPackage, new Point(0, 0));
            var toolbarSplit = new ToolTip();
            toolbarSplit.Show(generationPackageGmbtText, this.ControlBox.Buttons.SplitPackageButton, new Point(0, 0));
#endif
            this.PageTitle = "Please select a delivery destination";
        }

        public SelectDestinationPage(IDeliveryPluginHost host)
            : base(host)
        {
        }

        protected override DeliveryPluginPageViewBase CreateView()
        {
            return new SelectDestinationPageView(this.Host, this);
        }

        internal List<AvailablePlugin> GetDestinationPlugins()
        {
            var destinationPlugins = this.PossibleDestinations;

            // Plugins already held by the print view are removed only when the selected order has
            // an invoice; otherwise every possible destination is returned.
#if DELIVERY_PRINT_PACKAGE
            if (this.Host.SelectedOrder != null && this.Host.SelectedOrder.Invoice != null)
            {
                foreach (var plugin in this.Host.PrintView.Plugins)
                {
                    destinationPlugins.Remove(plugin);
                }
            }
#endif

            return destinationPlugins;
        }

        internal AvailablePlugin GetSelectedDestination()
        {
            return ((SelectDestinationPageView)this.View).GetSelectedDestination();
        }

#if DELIVERY_PRINT_PACKAGE
        internal string GetPluginSummaryUrl()
        {
            // The cast holds because CreateView always returns a SelectDestinationPageView.
            return ((SelectDestinationPageView)this.View).GetPluginSummaryUrl();
        }
#endif
    }
}
