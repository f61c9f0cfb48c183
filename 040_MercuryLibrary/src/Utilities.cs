using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Mercury.Library
{
    /// <summary>String and XML helpers the Mercury parts call as extension methods.</summary>
    public static class Extensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>The inner text of the node the XPath selects, or "" when it selects none.</summary>
        public static string SelectSingleNodeText(this XmlNode node, string xpath)
        {
            XmlNode selected = node.SelectSingleNode(xpath);
            return selected == null ? string.Empty : selected.InnerText;
        }
    }

    /// <summary>The running application's name (its entry assembly; the calling one when there is none).</summary>
    public static class AssemblyUtility
    {
        static Assembly Application { get { return Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly(); } }

        public static string GetApplicationName()
        {
            return Application.GetName().Name;
        }

        /// <summary>The application's name and version.</summary>
        public static string GetApplicationFullname()
        {
            AssemblyName name = Application.GetName();
            return name.Name + " " + name.Version;
        }
    }

    public static class ImageUtility
    {
        /// <summary>An image embedded in the calling assembly under the given resource name, or null when it has none.</summary>
        public static Image GetEmbeddedImage(string resourceName)
        {
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName);
            if (stream == null)
                return null;
            // A GDI+ image needs its stream for as long as it lives: the bitmap is copied so the stream can go.
            using (stream)
            using (Image image = Image.FromStream(stream))
                return new Bitmap(image);
        }
    }
}
