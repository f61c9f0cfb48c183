namespace eldefen.Common.Library.Interfaces
{
    /// <summary>Calls to the customer/contract verification service.</summary>
    public interface IMiscTools
    {
        /// <summary>The service's verification reply XML, or null when there is none.</summary>
        string VerifyCustomerApplicationContract(string strEldefenIni, string strCustomerNumber, string strProductName,
            out bool bVerificationAvailable, out bool bCustomerExists, bool bForceCacheRefresh);

        string GetCustomerSnapShotPage(string strCustomerNumber, SnapshotProduct product);

        /// <summary>The redundancy (alaredun.ini) text for the customer and product.</summary>
        string GetServiceData(string strCustomerNumber, string strProductName, string strProxyAddress, string strMachineGuid);
    }
}
