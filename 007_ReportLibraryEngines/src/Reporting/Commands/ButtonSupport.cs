using System;
using System.Collections.Generic;
using System.IO;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>A named set of styles (one per state of a control, e.g. a button's normal/onhover/onpressed).</summary>
    public class StyleSheet
    {
        public List<Style> LocalStyles { get; set; }
    }

    public class Style
    {
        public string Name { get; set; }
        public string ElementName { get; set; }
    }

    /// <summary>An element of a page's element map with the image files of its states.</summary>
    public class MapElement
    {
        public string ImageFile { get; private set; }
        public string ImageMouseOverFile { get; private set; }
        public string ImageMouseDownFile { get; private set; }
        public string ImageMouseUpFile { get; private set; }

        public void SetImageFile(string a_strFile) { ImageFile = a_strFile; }
        public void SetImageMouseOverFile(string a_strFile) { ImageMouseOverFile = a_strFile; }
        public void SetImageMouseDownFile(string a_strFile) { ImageMouseDownFile = a_strFile; }
        public void SetImageMouseUpFile(string a_strFile) { ImageMouseUpFile = a_strFile; }
    }

    /// <summary>Where style pictures live: a relative picture name is taken from the open report's folder.</summary>
    public static class StylesRoot
    {
        public static string AbsolutePicturePath(string a_strPicture)
        {
            return Path.IsPathRooted(a_strPicture) ? a_strPicture : Path.Combine(App.Current.ReportPath, a_strPicture);
        }
    }

    /// <summary>The host the engine renders in: tells listeners when a render pass starts and ends.</summary>
    public class EngineHost
    {
        public event EventHandler RenderStarted;
        public event EventHandler RenderCompleted;
    }

    internal static class LazyExtensions
    {
        extension<T>(eldefen.Common.Library.Lazy<T> a_Lazy)
        {
            /// <summary>Whether the lazy value has been produced already.</summary>
            public bool HasValue => a_Lazy.IsValueCreated;
        }
    }
}

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        private static readonly Commands.EngineHost sm_EngineHost = new Commands.EngineHost();

        public static Commands.EngineHost EngineHost
        {
            get { return sm_EngineHost; }
        }
    }
}
