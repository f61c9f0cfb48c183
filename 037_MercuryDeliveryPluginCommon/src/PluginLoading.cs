using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// One spelling of a path, so that two spellings of the same file compare equal: full,
    /// with one kind of separator and no trailing separator. Null stays null.
    /// </summary>
    public static class PathUtilities
    {
        public static string Canonicalize(string strPath)
        {
            if (String.IsNullOrEmpty(strPath))
                return strPath;
            string strFullPath = Path.GetFullPath(strPath.Replace('\\', Path.DirectorySeparatorChar));
            return strFullPath.Length > 1 ? strFullPath.TrimEnd(Path.DirectorySeparatorChar) : strFullPath;
        }
    }

    /// <summary>
    /// Finds the assemblies a plug-in references among the files of its own folder.
    /// </summary>
    public class DefaultAssemblyResolver
    {
        /// <summary>The importable files of each plug-in folder, by canonical folder path.</summary>
        public static readonly Dictionary<string, List<string>> GlobalImportNameCache = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The assemblies (.dll, .exe) in the plug-in's folder.</summary>
        public List<string> ImportFiles { get; private set; }

        public bool LoadsAssemblies { get; private set; }

        public DefaultAssemblyResolver(string strAssemblyPath, bool bLoadAssemblies)
        {
            LoadsAssemblies = bLoadAssemblies;
            string strFolder = Path.GetDirectoryName(Path.GetFullPath(strAssemblyPath));
            ImportFiles = Directory.Exists(strFolder)
                ? Directory.GetFiles(strFolder).Where(f => f.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)).ToList()
                : new List<string>();
        }

        /// <summary>
        /// The file of the folder holding the named assembly in that version (any version when none
        /// is asked for); null when the folder holds none.
        /// </summary>
        public string ResolveAssemblyByNameAndVersion(string strName, Version version)
        {
            foreach (string strFile in ImportFiles.Where(f => String.Equals(Path.GetFileNameWithoutExtension(f), strName, StringComparison.OrdinalIgnoreCase)))
            {
                if (version == null || System.Reflection.AssemblyName.GetAssemblyName(strFile).Version == version)
                    return strFile;
            }
            return null;
        }
    }
}

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>The plug-ins the delivery program has: those of its AvailablePlugins.xml.</summary>
    public static class PluginManager
    {
        public static List<AvailablePlugin> GetAvailablePlugins()
        {
            AvailablePluginConfiguration configuration = AvailablePluginConfiguration.Load(false);
            return configuration == null ? new List<AvailablePlugin>() : configuration.Plugins.ToList();
        }
    }
}
