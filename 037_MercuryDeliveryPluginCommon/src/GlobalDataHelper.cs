using System;
using System.IO;
using System.Reflection;

namespace Mercury.Library
{
    /// <summary>What the delivery code knows of the running program: its folder and whether it runs as a program.</summary>
    public static class GlobalDataHelper
    {
        /// <summary>True when a program (an entry assembly) runs the code, not a host that only loads it.</summary>
        public static bool IsRuntime
        {
            get { return Assembly.GetEntryAssembly() != null; }
        }

        /// <summary>The folder of the running program.</summary>
        public static string ApplicationPath
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                return entry != null ? Path.GetDirectoryName(entry.Location) : AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    }

    /// <summary>The running Mercury program's identity: its build number (the build of its version).</summary>
    public static class ApplicationIdentity
    {
        public static int BuildNumber
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(ApplicationIdentity).Assembly).GetName().Version.Build; }
        }
    }
}
