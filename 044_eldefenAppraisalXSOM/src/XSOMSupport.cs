using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using eldefen.Common.Library;

namespace eldefen.Common.DBObjects
{
    /// <summary>
    /// The product info of the common data: the XSOM licence kill date, kept in the common settings as
    /// PRODUCTINFO/XSOMKillDate (an invariant date, e.g. 2027-06-30).
    /// </summary>
    public class ProductInfo
    {
        public DateTime? XSOMKillDate { get; private set; }

        /// <summary>Reads the product info; false when the common settings cannot be read.</summary>
        public bool Load(bool bForceReload)
        {
            try
            {
                var common = new CommonSettings("node");
                DateTime dt;
                string strDate = common.GetValue("PRODUCTINFO", "XSOMKillDate", "");
                XSOMKillDate = DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? dt : (DateTime?)null;
                return true;
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorHandler.LogError(ex, "ProductInfo.Load");
                return false;
            }
        }
    }
}

namespace eldefen.Common
{
    /// <summary>Calls a method of an assembly's type by name (a static method, or one of a new instance).</summary>
    public static class GenericMethodInvoker
    {
        public static object ExecuteMethod(Assembly oAssembly, string strTypeName, string strMethodName, object[] aArgs)
        {
            Type oType = oAssembly.GetType(strTypeName, true);
            MethodInfo oMethod = oType.GetMethod(strMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            if (oMethod == null)
                throw new MissingMethodException(strTypeName, strMethodName);
            object oTarget = oMethod.IsStatic ? null : Activator.CreateInstance(oType);
            return oMethod.Invoke(oTarget, aArgs);
        }
    }
}

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// The helpers the XSOM interfaces use: XML strings to nodes, the LSS folders, temporary report files,
    /// starting the suite's programs and window owners.
    /// </summary>
    public class Lib : IDisposable
    {
        /// <summary>The LSS products' common application folder (their launcher programs).</summary>
        public string LSS_CommAppPath
        {
            get { return eldefen.Common.LSSInstaller.LSS_Base_Path; }
        }

        /// <summary>The suite's common application data folder.</summary>
        public string CommonAppPath
        {
            get { return CommonSettings.SettingsRoot; }
        }

        private readonly LibReport m_oReport = new LibReport();

        /// <summary>The report file helpers.</summary>
        public LibReport Report
        {
            get { return m_oReport; }
        }

        /// <summary>The document element of an XML string.</summary>
        public XmlNode XmlStrToXmlNode(string strXml)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(strXml);
            return xDoc.DocumentElement;
        }

        /// <summary>Starts a program of the suite's program folder with the arguments; waits for it when asked.</summary>
        public bool RunApplication(string strProgram, string strArguments, bool bWait, bool bHidden, bool bUseShellExecute)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strProgram), strArguments);
                info.UseShellExecute = bUseShellExecute;
                if (bHidden)
                    info.WindowStyle = ProcessWindowStyle.Hidden;
                using (Process p = Process.Start(info))
                {
                    if (bWait && p != null)
                        p.WaitForExit();
                }
                return true;
            }
            catch (Exception ex)
            {
                eldefen.Common.ErrorHandling.ErrorHandler.LogError(ex, "Lib.RunApplication " + strProgram);
                return false;
            }
        }

        /// <summary>The handle of the top window that owns the window of the handle.</summary>
        public IntPtr GetRootOwner(IntPtr hWnd)
        {
            Control oControl = Control.FromHandle(hWnd);
            if (oControl == null)
                return hWnd;
            Form oForm = oControl.FindForm() ?? oControl as Form;
            while (oForm != null && oForm.Owner != null)
                oForm = oForm.Owner;
            return oForm == null ? hWnd : oForm.Handle;
        }

        public void Dispose()
        {
        }

        public class LibReport
        {
            private readonly LibReportClass m_oClass = new LibReportClass();

            public LibReportClass f_Class
            {
                get { return m_oClass; }
            }
        }

        public class LibReportClass
        {
            /// <summary>A new file name in the temporary folder with the extension given (e.g. ".xap").</summary>
            public string getTempFilename(string strExtension)
            {
                return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + strExtension);
            }
        }
    }
}

namespace eldefen.Appraisal.Report.Helpers
{
    /// <summary>The kinds of XSOM plug-ins; a plug-in manifest's Type names its kind (e.g. XSOM_UAD).</summary>
    public enum comboItem
    {
        XSOM_DELIVERY = 1,
        XSOM_UAD = 10
    }
}
