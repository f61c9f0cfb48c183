using System;
using System.Drawing;
using ReportLibrary.Engines.Reporting.WinGDI;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The colours commands draw with. A colour key is the colour's HTML form ("#RRGGBB" or a
    /// colour name, see ReportEngine.MakeColorKey); the engine name is the drawing engine the key
    /// belongs to (all engines here share one palette).
    /// </summary>
    public static class ReportLibraryCommonAppearance
    {
        public static Color GetColor(EngineNavigation a_Navigation, string a_strColorKey, string a_strEngineName)
        {
            if (string.IsNullOrEmpty(a_strColorKey) || a_strColorKey == "NULL")
                return Color.Empty;
            return ColorTranslator.FromHtml(a_strColorKey.Trim());
        }

        public static Color GetColorValue(EngineNavigation a_Navigation, string a_strColorKey, string a_strEngineName)
        {
            return GetColor(a_Navigation, a_strColorKey, a_strEngineName);
        }

        /// <summary>The colour as printed: system (screen theme) colours become their printer colours.</summary>
        public static Color GetColorAsPrinter(EngineNavigation a_Navigation, string a_strColorKey, string a_strEngineName)
        {
            Color clr = GetColor(a_Navigation, a_strColorKey, a_strEngineName);
            return clr.IsSystemColor ? WinGDIUtilities.SystemColorToPrinterColor(clr) : clr;
        }
    }

    /// <summary>Writing a command back as the storage engine's XML text.</summary>
    public static class XmlToReportLibrary
    {
        public static class BlockTypeData
        {
            /// <summary>Appends one child element's text to the block data of a node.</summary>
            public static void AddBlockFullEx(ref string ar_strBlockData, string a_strBlock)
            {
                ar_strBlockData = (ar_strBlockData ?? "") + a_strBlock;
            }
        }
    }

    /// <summary>A command could not be written as storage engine text.</summary>
    public class StorageEngineException : Exception
    {
        public StorageEngineException(EngineNavigation a_Location, string a_strMessage)
            : base(a_strMessage)
        {
            Location = a_Location;
        }

        public EngineNavigation Location { get; private set; }
    }
}
