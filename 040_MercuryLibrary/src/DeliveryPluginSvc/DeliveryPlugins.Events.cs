// Generated-proxy delegates of the DeliveryPlugins service, which its proxy class names.
namespace Mercury.Library.DeliveryPluginSvc {
    /// <summary>
    /// Each delegate here is a separate type. An instance of one cannot be assigned to a variable
    /// of another, even where two signatures look alike.
    /// </summary>
    public delegate void GetAvailablePluginsCompletedEventHandler(object sender, GetAvailablePluginsCompletedEventArgs e);
    /// <summary>
    /// The Versioned and unversioned delegates of the same call take different args types. A
    /// handler written for one must be declared with the other's args type before it can be
    /// attached there.
    /// </summary>
    public delegate void GetAvailablePluginsVersionedCompletedEventHandler(object sender, GetAvailablePluginsVersionedCompletedEventArgs e);
    public delegate void GetPluginPackageCompletedEventHandler(object sender, GetPluginPackageCompletedEventArgs e);
    public delegate void GetPluginPackageVersionedCompletedEventHandler(object sender, GetPluginPackageVersionedCompletedEventArgs e);
    public delegate void GetCoreLibraryPackageCompletedEventHandler(object sender, GetCoreLibraryPackageCompletedEventArgs e);
    public delegate void GetCoreLibraryPackageVersionedCompletedEventHandler(object sender, GetCoreLibraryPackageVersionedCompletedEventArgs e);
    public delegate void GetPluginSummaryUrlCompletedEventHandler(object sender, GetPluginSummaryUrlCompletedEventArgs e);
    public delegate void GetExternalVendorCompletedEventHandler(object sender, GetExternalVendorCompletedEventArgs e);
}
