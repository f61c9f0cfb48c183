/*
 * Turns command-line arguments, or an XML-serialized copy read from a stream, into a
 * StartupSettings whose typed properties look up fixed upper-case keys. Parse upper-cases every
 * key it stores, which is what lets names match whatever case the caller used. Switch gives false,
 * and Text gives null, when no data is held; Switch also gives false when the key is absent.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Command-line parsing and the typed settings a calling product passes to a program:
    /// each argument is /NAME=value or /NAME:value (a bare /NAME is a switch set to true);
    /// names are not case-sensitive.
    /// </summary>
    public partial class StartupSettings
    {
        public const string AUTORUN = "AUTORUN";

        public static StartupSettings Parse(string[] args)
        {
            var settings = new StartupSettings { Data = new StartupSettingsDictionary() };
            // Null args give empty settings. Arguments that do not start with '/' or '-' are
            // skipped, so a '-' prefix works the same as '/'.
            foreach (string arg in args ?? new string[0])
            {
                if (string.IsNullOrEmpty(arg) || (arg[0] != '/' && arg[0] != '-'))
                    continue;
                string body = arg.Substring(1);
                // The first '=' or ':' splits the name from the value, so "/FOLDER:C:\Data" stores
                // FOLDER = C:\Data. The value is trimmed and its surrounding quotes are removed. A
                // later argument with the same name overwrites the earlier one.
                int sep = body.IndexOfAny(new[] { '=', ':' });
                // A bare name stores the bool true rather than a string, and it is upper-cased
                // without being trimmed.
                if (sep < 0)
                    settings.Data[body.ToUpperInvariant()] = true;
                else
                    settings.Data[body.Substring(0, sep).Trim().ToUpperInvariant()] = body.Substring(sep + 1).Trim().Trim('"');
            }
            return settings;
        }

        public static StartupSettings FromStream(Stream stream)
        {
            // Disposing the reader also closes the stream the caller passed in.
            using (var reader = new StreamReader(stream))
                return (StartupSettings)new XmlSerializer(typeof(StartupSettings)).Deserialize(reader);
        }

        string Text(string strKey)
        {
            return m_data == null ? null : TryGetSetting<string>(strKey);
        }

        bool Switch(string strKey)
        {
            object value;
            if (m_data == null || !m_data.TryGetValue(strKey, out value))
                return false;
            // For example, "/INSTALLONLY=1" stores the string "1"; bool.TryParse fails on it, so
            // the "1" check returns true. "True" parses as true, while "yes" gives false.
            if (value is bool)
                return (bool)value;
            bool b;
            return bool.TryParse(Convert.ToString(value), out b) ? b : Convert.ToString(value) == "1";
        }

        /// <summary>
        /// XmlIgnore keeps these derived properties out of the serialized form.
        /// </summary>
        [XmlIgnore] public bool AutoRun { get { return Switch(AUTORUN); } }
        [XmlIgnore] public string CallingWindowHandle { get { return Text("HANDLE"); } }
        [XmlIgnore] public string ApplicationIdentifier { get { return Text("APPID"); } }
        [XmlIgnore] public string UserId { get { return Text("USERID"); } }
        [XmlIgnore] public string Password { get { return Text("PASSWORD"); } }
        [XmlIgnore] public string FolderPath { get { return Text("FOLDER"); } }
        [XmlIgnore] public string OriginalFolderPath { get { return Text("ORIGINALFOLDER"); } }
        [XmlIgnore] public string OrderPath { get { return Text("ORDER"); } }
        [XmlIgnore] public string OrderOriginalPath { get { return Text("ORIGINALORDER"); } }
        [XmlIgnore] public string ReportPath { get { return Text("REPORT"); } }
        [XmlIgnore] public string ReportOriginalPath { get { return Text("ORIGINALREPORT"); } }
        [XmlIgnore] public string MercuryDeliveryPath { get { return Text("DELIVERYPATH"); } }
        [XmlIgnore] public string PropertyGUID { get { return Text("PROPERTYGUID"); } }
        [XmlIgnore] public bool InstallOnly { get { return Switch("INSTALLONLY"); } }
        [XmlIgnore] public bool HideConfirmation { get { return Switch("HIDECONFIRMATION"); } }
        [XmlIgnore] public bool ShowHideConfirmation { get { return Switch("SHOWHIDECONFIRMATION"); } }
    }
}
