using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.UI;

namespace eldefen.Tests
{
    /// <summary>
    /// The desktop (045 frmMain) with a program folder of its own whose plug-in list names the
    /// given plug-in types, logged in as demo at the stand-in server.
    /// </summary>
    internal static class XSDPluginDesktop
    {
        public static frmMain Open(XSitesServerFixture oServer, params Type[] arrPlugins)
        {
            string strList = "";
            foreach (Type oType in arrPlugins)
                strList += "<DynamicPlugin Name=\"" + oType.Name + "\" Type=\"" + oType.AssemblyQualifiedName + "\" PreLoaded=\"false\"><PathToFile>/" + Path.GetFileName(oType.Assembly.Location) + "</PathToFile></DynamicPlugin>";
            return Open(oServer, "<DynamicPlugins>" + strList + "</DynamicPlugins>", arrPlugins);
        }

        /// <summary>
        /// strPluginList: the program's plug-in list (XSDPlugins.xml); the plug-ins' DLLs go beside it.
        /// </summary>
        public static frmMain Open(XSitesServerFixture oServer, string strPluginList, params Type[] arrPlugins)
        {
            string strProgram = Path.Combine(oServer.DataDir, "program");
            Directory.CreateDirectory(strProgram);
            foreach (Type oType in arrPlugins)
                File.Copy(oType.Assembly.Location, Path.Combine(strProgram, Path.GetFileName(oType.Assembly.Location)), true);
            File.WriteAllText(Path.Combine(strProgram, frmMain.PLUGIN_XML_FILE), strPluginList);

            UserData oUser = UpgradeTests.LogIn(oServer, "demo", "demo");
            frmMain oMain = new frmMain(oUser.Settings, oUser, strProgram);
            oMain.Show();
            Application.DoEvents();
            return oMain;
        }

        public static IEnumerable<T> Find<T>(Control oParent) where T : Control
        {
            foreach (Control oChild in oParent.Controls)
            {
                if (oChild is T)
                    yield return (T)oChild;
                foreach (T oFound in Find<T>(oChild))
                    yield return oFound;
            }
        }
    }
}
