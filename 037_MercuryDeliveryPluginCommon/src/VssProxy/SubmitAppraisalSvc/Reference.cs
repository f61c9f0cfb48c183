namespace Mercury.DeliveryPlugin.Common.VssProxy.SubmitAppraisalSvc
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.1")]
    [XmlType(Namespace = "http://tempuri.org/RelsStatus.xsd")]
    public enum _ErrorClass
    {
        Business,

        System,

        None,
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.1")]
    [XmlType(Namespace = "http://tempuri.org/RelsStatus.xsd")]
    public enum _ErrorType
    {
        RequiredFieldsMissing,

        AuthenticationFailed,

        UnauthorizedUser,

        RetriesExceeded,

        InvalidData,

        ValidationError,

        ValidationWarning,

        ValidationInfo,

        Success,

        Other,

        SystemException,
    }

    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.1")]
    [XmlType(Namespace = "http://tempuri.org/RelsStatus.xsd")]
    public enum _Status
    {
        Error,

        Success,
    }
}
