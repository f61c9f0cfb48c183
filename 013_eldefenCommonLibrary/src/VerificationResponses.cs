using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace eldefen.Common.Library
{
    /// <summary>Reply of the contract verification service.</summary>
    public class AbstractResponse
    {
        public string Tag;
        public DateTime LastValidated;
        public ContractInfo ContractInfo;
        public BackupSettingsInfo BackupInfo;
        public CustomerInformation CustomerInformation;
    }

    /// <summary>The customer's contract for a product.</summary>
    public class ContractInfo
    {
        public string Passport;
        public bool IsContractExpired;
        /// <summary>Last day of the contract, yyyy-MM-dd.</summary>
        public string ExpireDate;
        /// <summary>The customer takes part in the beta.</summary>
        public bool Beta;
    }

    /// <summary>Sent instead of a live answer when a backup verification server replied.</summary>
    public class BackupSettingsInfo
    {
        public ContractInfo ContractInfo;
    }

    public class CustomerInformation
    {
        public string CustomerNumber;
    }

    /// <summary>Reply of the snapshot service: the customer's applications.</summary>
    public class SnapshotResponse
    {
        public List<SnapshotApplication> SnapshotApplicationList = new List<SnapshotApplication>();
    }

    public class SnapshotApplication
    {
        public string prodAbbrev;
    }

    public static class SerializationHelper
    {
        public static T DeserializeResultXml<T>(string strXml)
        {
            using (var reader = new StringReader(strXml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
