using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Mercury.Orders;
using Mercury.Library;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Provides methods, properties, and events for delivery plugins to expose their fuctionality.
    /// </summary>
    public partial interface IDeliveryPluginHost
    {
        /// <summary>
        /// Occurs when an item in StateItems has changed.
        /// </summary>
        event EventHandler<StateItemChangedEventArgs> StateItemChanged;

        /// <summary>
        /// Gets a value that determines if this host is configured to use third party order delivery
        /// </summary>
        bool ThirdPartyDelivery { get; }

        /// <summary>
        /// Gets or sets a value that is displayed on the Vendor page after a third party order has been delivered 
        /// </summary>
        string ThirdPartySourceName { get; set; }

        /// <summary>
        /// Reported by the host as read-only, so a plugin cannot switch delivery to XML-only
        /// itself. It sits beside ThirdPartyDelivery as another host-level delivery mode that
        /// plugins read before choosing how to deliver the selected order.
        /// </summary>
        bool XmlOnlyDelivery { get; }

        /// <summary>
        /// Gets the active interface for the parent window that owns all plugin windows.
        /// </summary>
        IWin32Window OwnerWindow { get; }

        /// <summary>
        /// Gets the mercury orders singleton.
        /// </summary>
        MercOrders MercOrders { get; }

        /// <summary>
        /// Gets the name of this plugin.
        /// </summary>
        string PluginName { get; }

        /// <summary>
        /// Gets the source plugin for the selected order.
        /// </summary>
        AvailablePlugin SourcePlugin { get; }

        /// <summary>
        /// Gets the PluginConfiguration of the source plugin.
        /// </summary>
        PluginConfiguration SourcePluginConfig { get; }

        /// <summary>
        /// Gets the destination plugin for the selected order.
        /// </summary>
        AvailablePlugin DestinationPlugin { get; }

        /// <summary>
        /// Gets the PluginConfiguration of the destination plugin.
        /// </summary>
        PluginConfiguration DestinationPluginConfig { get; }

        /// <summary>
        /// Gets the value of the specified host path.
        /// </summary>
        /// <param name="hostPath">The host path.</param>
        string GetHostPath(HostPath hostPath);

        /// <summary>
        /// Sets the value of the specified host path.
        /// </summary>
        /// <param name="hostPath">The host path.</param>
        /// <param name="strPath">Path assigned to the supplied hostpath.</param>
        void SetHostPath(HostPath hostPath, string strPath);

        /// <summary>
        /// Gets or sets the addenda files that go with the delivery.
        /// </summary>
        List<AddendaFile> AddendaFiles { get; set; }

        /// <summary>
        /// Occurs when a plugin operation has completed.
        /// </summary>
        event EventHandler<DeliveryPluginEventArgs> DeliveryPluginEvent;

        /// <summary>
        /// Occurs when the caption or visibility of the host form's vendor buttons is to be changed.
        /// </summary>
        event EventHandler<DeliveryPluginButtonChangedEventArgs> DeliveryPluginButtonChanged;

        /// <summary>
        /// Occurs when the number of steps for the current order has changed.
        /// </summary>
        event EventHandler StepInformationChanged;

        /// <summary>
        /// Requests that in-progress plugin operations be discontinued.
        /// </summary>
        void RequestCancel();

        /// <summary>
        /// Sets the IsEnabled property for the specified page.
        /// </summary>
        /// <param name="strPageName">Page name to modify</param>
        /// <param name="bEnabled">Enabled state of the specified page</param>
        void UpdatePageEnabled(string strPageName, bool bEnabled);

        /// <summary>
        /// Sets the IsEnabled property for the specified page.
        /// </summary>
        /// <param name="strPageName">Page name to modify</param>
        /// <param name="bEnabled">Enabled state of the specified page</param>
        /// <param name="bDeactivateDestinationPage">Determines whether the destination page should be deactivated</param>
        void UpdatePageEnabled(string strPageName, bool bEnabled, bool bDeactivateDestinationPage);

        /// <summary>
        /// Gets whether the specified page is currently enabled/registered.
        /// </summary>
        /// <param name="strPageName">Page name to retrive state on</param>
        bool IsPageEnabled(string strPageName);

        /// <summary>
        /// Raises an event reporting that a plugin operation has completed.
        /// </summary>
        void RaiseDeliveryPluginEvent(object sender, DeliveryPluginEventArgs e);

        /// <summary>
        /// Raises an event to change the caption and visibility of the host form's vendor buttons.
        /// </summary>
        void RaiseDeliveryPluginButtonChanged(object sender, DeliveryPluginButtonChangedEventArgs e);

        /// <summary>
        /// Raises an event indicating that the number of steps for the current order has changed.
        /// </summary>
        void RaiseStepInformationChanged(object sender, EventArgs e);

        /// <summary>
        /// Updates the back button on the navigation panel.
        /// </summary>
        void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>
        /// Updates the next button on the navigation panel.
        /// </summary>
        void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange);

        /// <summary>
        /// Updates the cancel button on the navigation panel.
        /// </summary>
        void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>
        /// Returns the currently stored value for the specified key.
        /// </summary>
        T GetStateItem<T>(string strKey);

        /// <summary>
        /// Sets the currently stored value for the specified key.
        /// </summary>
        void SetStateItem<T>(string strKey, T item);

        /// <summary>
        /// Removes the value for the specified key.
        /// </summary>
        void RemoveStateItem(string strKey);

        /// <summary>
        /// Enables navigation button and the cancel button.
        /// </summary>
        void EnableNavigation();

        /// <summary>
        /// Disables the navigation buttons and the cancel button.
        /// </summary>
        void DisableNavigation();

        /// <summary>
        /// Enables the cancel confirmation message.
        /// </summary>
        void EnableCancelConfirmation();

        /// <summary>
        /// Disables the cancel confirmation message.
        /// </summary>
        void DisableCancelConfirmation();

        /// <summary>
        /// Gets the MercOrder instance selected by the seller in the order list.
        /// </summary>
        MercOrder GetSelectedOrder();

        /// <summary>
        /// Sets the MercOrder instance selected by the seller in the order list.
        /// </summary>
        void SetSelectedOrder(MercOrder selectedOrder, bool TryDownload = true);

        /// <summary>
        /// Clears the currently selected order.
        /// </summary>
        void ClearSelectedOrder();

        /// <summary>
        /// Gets the TotalXmlData object containing the information found in the submitXAP.zip
        /// file associated with the currently selected order.
        /// </summary>
        TotalXmlData GetXapData();

        /// <summary>
        /// Gets a tuple object containing the current page number and the total number of pages.
        /// </summary>
        Mercury.Library.Tuple<int, int> GetStepInfo();

        /// <summary>
        /// Asks the host a question about the page currently shown, described by the
        /// CurrentPageQuery value, and returns the answer as a flag. Plugins use this to check the
        /// current page instead of tracking navigation on their own, since the host can change
        /// pages through UpdatePageEnabled and button events.
        /// </summary>
        bool QueryCurrentPage(CurrentPageQuery query);

        /// <summary>
        /// Loads a TotalXmlData object from the given path, unlike GetXapData, which only reads the
        /// data tied to the currently selected order. Use this overload when the XML lives
        /// somewhere other than the selected order's package. The path is passed straight through,
        /// so the caller is responsible for supplying a usable location.
        /// </summary>
        TotalXmlData GetXmlData(string totalXmlPath);
    }

    /// <summary>
    /// Provides methods, properties, and events for plugins to expose their fuctionality.
    /// </summary>
    public interface IPrecheckPluginHost
    {
        /// <summary>
        /// Occurs when an item in StateItems has changed.
        /// </summary>
        event EventHandler<StateItemChangedEventArgs> StateItemChanged;

        #region PRECHECK VENDOR
        /// <summary>
        /// Gets a value that determines if this host is configured to use third party order delivery
        /// </summary>
        bool ThirdPartyDelivery { get; }

        /// <summary>
        /// Gets or sets a value that is displayed on the Vendor page after a third party order has been delivered 
        /// </summary>
        string ThirdPartySourceName { get; set; }
        #endregion

        /// <summary>
        /// Reported by the host as read-only, the same as the flag on IDeliveryPluginHost. Precheck
        /// pages can read it to decide whether to run only the XML delivery path. The value comes
        /// from host configuration and cannot be changed from the plugin side.
        /// </summary>
        bool XmlOnlyDelivery { get; }

        /// <summary>
        /// Gets the active interface for the parent window that owns all plugin windows. If there is no parent
        /// window, null is returned.
        /// </summary>
        IWin32Window OwnerWindow { get; }

        /// <summary>
        /// Gets the mercury orders singleton.  This is a shortcut to the singleton also provided by the
        /// Mercury.Orders assembly
        /// </summary>
        MercOrders MercOrders { get; }

        /// <summary>
        /// Gets the name of this plugin.
        /// </summary>
        /// <remarks>The plugin name corresponds to the moniker on the Physical_Plugin_ID column in the
        /// VendorServices table.</remarks>
        string PluginName { get; }

        /// <summary>
        /// Gets the destination plugin for the plugin instance hosting this page.
        /// </summary>
        AvailablePlugin DestinationPlugin { get; }

        /// <summary>
        /// Gets the plugin configuration for the plugin instance hosting this page.
        /// DeliveryPluginHost updates this property to reflect the current plugin instance when this is the start page.
        /// </summary>
        PluginConfiguration DestinationPluginConfig { get; }

        /// <summary>
        /// The delivery plugin controller used to drive the precheck & delivery activities
        /// </summary>
        PrecheckPluginController PluginController { get; }

        /// <summary>
        /// Gets the value of the specified host path; if the specified host path is not a functional,
        /// the default value is returned.
        /// </summary>
        /// <param name="hostPath">The host path.</param>
        /// <returns>The value of the specified host path, or the default value if any errors occurred
        /// retrieving the stored value or loading the default value.</returns>
        string GetHostPath(HostPath hostPath);

        /// <summary>
        /// Sets the value of the specified host path.
        /// </summary>
        /// <param name="hostPath">The host path.</param>
        /// <param name="strPath">Path assigned to the supplied hostpath.</param>
        void SetHostPath(HostPath hostPath, string strPath);

        /// <summary>
        /// Requests that the plugin refresh its data.
        /// </summary>
        void RequestRefresh();

        /// <summary>
        /// Asynchronously requests that in-progress plugin operations be discontinued. The host
        /// will responsibly give the plugin the opportunity to abort all in-progress operations.
        /// If the plugin is unable to abort all in-progress operations, the host will take
        /// other measures to ensure that the plugin abides by the request to abort all
        /// operations. If the result of the cancel request was accidental and the plugin host
        /// should be restored, call the Restore method.
        /// 
        /// This method should be called as a result of a user-initiated cancellation.
        /// </summary>
        void RequestCancel();

        /// <summary>
        /// Sets the IsEnabled property for the specified page.
        /// If all enabled pages are disabled, navigation is automatically disabled.
        /// If a disabled page is reenabled, navigation is automatically enabled.
        /// 
        /// When a page is disabled any instance of the page is destroyed to save memory.
        /// 
        /// When a page is enabled it is not automatically shown. Any code that configures a page should set the
        /// IsEnabled property first and then perform configuration changes.
        /// </summary>
        /// <param name="strPageName">Page name to modify</param>
        /// <param name="bEnabled">Enabled state of the specified page</param>
        void UpdatePageEnabled(string strPageName, bool bEnabled);

        /// <summary>
        /// Sets the IsEnabled property for the specified page.
        /// 
        /// This method has been extended to allow the specified page to remain the destination page
        /// even if it was disabled. This will allow the plugin to control navigation without affecting
        /// where it thinks or believes it is.
        /// 
        /// When a page is disabled any instance of the page is destroyed to save memory.
        /// When a page is enabled it is not automatically shown. Any code that configures a page should set the
        /// IsEnabled property first and then perform configuration changes.
        /// </summary>
        /// <param name="bEnabled">Enabled state of the specified page</param>
        /// <param name="bDeactivateDestinationPage">Determines whether the destination page should be deactivated - default is false to remain the destination page</param>
        void UpdatePageEnabled(string strPageName, bool bEnabled, bool bDeactivateDestinationPage);

        /// <summary>
        /// Gets whether the specified page is currently enabled/registered.
        /// </summary>
        /// <param name="strPageName">Page name to retrive state on</param>
        /// <returns>True if the specified page is currently enabled or registered, false if it is not</returns>
        bool IsPageEnabled(string strPageName);

        /// <summary>
        /// Raises an event reporting that a plugin operation has completed.
        /// </summary>
        /// <param name="sender">The object that originated the event</param>
        /// <param name="e">An object containing relevant event data.</param>
        void RaiseDeliveryPluginEvent(object sender, DeliveryPluginEventArgs e);

        /// <summary>
        /// Raises an event to change the caption and visibility of the host form's vendor buttons.
        /// </summary>
        /// <param name="sender">The object originating the event</param>
        /// <param name="e">The event's arguments</param>
        void RaiseDeliveryPluginButtonChanged(object sender, DeliveryPluginButtonChangedEventArgs e);

        /// <summary>
        /// Raises an event indicating that the number of steps for the current order has changed.
        /// </summary>
        /// <param name="sender">An object that originated the event</param>
        /// <param name="e">The arguments associated with the event; will be empty</param>
        void RaiseStepInformationChanged(object sender, EventArgs e);

        /// <summary>
        /// Updates the back button on the navigation panel on the main MES window with the parameters specified
        /// </summary>
        /// <param name="bEnabled">If null, does not update enabled state, otherwise updates the enabled state</param>
        /// <param name="strText">The text displayed on the back button</param>
        /// <param name="bVisible">If null, does not update visibility on back button, otherwise updates visibility</param>
        void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>
        /// Updates the next button on the navigation panel on the main MES window with the parameters specified
        /// </summary>
        /// <param name="bEnabled">If null, does not update enabled state, otherwise updates the enabled state</param>
        /// <param name="strText">The text displayed on the next button</param>
        /// <param name="bVisible">If null, does not update visibility on back button, otherwise updates visibility</param>
        void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange);

        /// <summary>
        /// Updates the cancel button on the navigation panel on the main MES window with the parameters specified
        /// </summary>
        /// <param name="bEnabled">If null, does not update enabled state, otherwise updates the enabled state</param>
        /// <param name="strText">The text displayed on the next button</param>
        /// <param name="bVisible">If null, does not update visibility on back button, otherwise updates visibility</param>
        void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible);

        /// <summary>
        /// Returns the currently stored value for the specified key.
        /// </summary>
        /// <typeparam name="T">Expected type of the currently stored item</typeparam>
        /// <param name="strKey">Lookup key</param>
        /// <returns>The currently stored value for the specified key</returns>
        T GetStateItem<T>(string strKey);

        /// <summary>
        /// Sets the currently stored value for the specified key.
        /// </summary>
        /// <typeparam name="T">Expected type of the currently stored item</typeparam>
        /// <param name="strKey">Lookup key</param>
        /// <param name="item">The new value to be stored for the specified key</param>
        void SetStateItem<T>(string strKey, T item);

        /// <summary>
        /// Removes the value for the specified key.
        /// </summary>
        /// <param name="strKey">The key associated with the value to be removed</param>
        void RemoveStateItem(string strKey);

        /// <summary>
        /// Enables navigation button and the cancel button.
        /// </summary>
        void EnableNavigation();

        /// <summary>
        /// Disables the navigation buttons and the cancel button.
        /// </summary>
        void DisableNavigation();

        /// <summary>
        /// Enables the cancel confirmation message.
        /// </summary>
        void EnableCancelConfirmation();

        /// <summary>
        /// Disables the cancel confirmation message.
        /// </summary>
        void DisableCancelConfirmation();

        /// <summary>
        /// Gets the MercOrder instance selected by the seller in the order list.
        /// </summary>
        /// <returns>The MercOrder instance selected by the seller in the order list</returns>
        MercOrder GetSelectedOrder();

        /// <summary>
        /// Sets the MercOrder instance selected by the seller in the order list.
        /// </summary>
        /// <param name="selectedOrder">The MercOrder instance selected by the seller in the order list</param>
        void SetSelectedOrder(MercOrder selectedOrder, bool TryDownload = true);

        /// <summary>
        /// Asynchronously clears the currently selected order. The host will responsibly wait for
        /// all orders to be cleared and properly forwarded the results to the page to which this
        /// order was intended for. Plugin code can utilize the PluginController.SelectedOrderCleared
        /// event to gain access to the results.
        /// </summary>
        void ClearSelectedOrder();

        /// <summary>
        /// Forcefully closes the host plugin's window without asking for cancel confirmation.
        /// 
        /// This method is intended to be called only when the vendor services window
        /// is not currently displayed or is not currently going to be displayed (such as when initiating
        /// another new action or closing the application).
        /// </summary>
        void ForceCloseWithoutCancelConfirmation();

        /// <summary>
        /// Loads a TotalXmlData object from the given path. This host has no GetXapData, so
        /// precheck code must always supply the path itself, usually one derived from the selected
        /// order or from GetHostPath. The path is passed straight through without any change.
        /// </summary>
        TotalXmlData GetXmlData( string totalXmlPath );

        /// <summary>
        /// Asynchronously navigates to the next sequential page within the orderly page sequence.
        /// </summary>
        void Navigate();

        /// <summary>
        /// Asks the host a question about the page currently shown and returns the answer as a
        /// flag. Because navigation here is asynchronous (see Navigate and ClearSelectedOrder), the
        /// answer reflects the host's view at the moment of the call. It may already be out of date
        /// once a pending navigation completes.
        /// </summary>
        bool QueryCurrentPage(CurrentPageQuery query);

        /// <summary>
        /// Occurs when a plugin needs to refresh the data.
        /// </summary>
        event EventHandler PreCheckRefresh;

        /// <summary>
        /// Occurs when an event is generated by IDeliveryPluginPageView.InvokeAsync.
        /// The EventArgs parameter will indicate whether the delivery event was
        /// successful or not, and what, if any objects were generated as a result of 
        /// the operation.
        /// </summary>
        event EventHandler PreCheckFinished;

        /// <summary>
        /// Occurs when an event is generated that indicates that the current window 
        /// should be closed. This should only be raised in response to an cancel 
        /// request via RequestCancel to the host plugin.
        /// Given this event is not async, this event should only be used in response to the mediated request
        /// also indicating that this event is expected to be immediately handled to perform all necessary
        /// content removal, clean up, and processing.
        /// </summary>
        event EventHandler PreCheckClose;
    }

    /// <summary>
    /// Contract for WPF-based precheck page views, which lets the host set and read the vendor logo
    /// shown on the page. It is kept separate from the host interfaces so that only page views
    /// depend on it.
    /// </summary>
    public interface IPrecheckPluginPageViewBaseWPF
    {
        /// <summary>
        /// Uses System.Drawing.Image, the same image type Windows Forms uses, so a WPF page that
        /// implements this must convert the image itself before it can display it. Setting the
        /// value to null is not ruled out by this contract, so implementations should allow for an
        /// empty logo.
        /// </summary>
        Image LogoImage { get; set; }
    }

}
