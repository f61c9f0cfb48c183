using System.Configuration;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// The part's own application settings (the host program's .config): whether extended logging
    /// is written, and to which file, and the addresses of the sign-in (PassportPublic) and identity
    /// (SureDocsIdentity) web services, on 127.0.0.1 where the identity stand-in listens.
    /// </summary>
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        private static readonly AppSettings s_default = (AppSettings)Synchronized(new AppSettings());

        public static AppSettings Default
        {
            get { return s_default; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool ExtLogOutput
        {
            get { return (bool)this["ExtLogOutput"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Contacts.log")]
        public string LogFile
        {
            get { return (string)this["LogFile"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8749/PassportPublic.asmx")]
        public string eldefen_Appraisal_Contacts_WTPassportPublic_PassportPublic
        {
            get { return (string)this["eldefen_Appraisal_Contacts_WTPassportPublic_PassportPublic"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8749/SureDocsIdentity.asmx")]
        public string eldefen_Appraisal_Contacts_SureDocsIdentity_SureDocsIdentity
        {
            get { return (string)this["eldefen_Appraisal_Contacts_SureDocsIdentity_SureDocsIdentity"]; }
        }
    }
}
