using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;

namespace eldefen.Common.Library
{
    /// <summary>
    /// The splash XML: its root element, whose child elements are the UI items.
    /// </summary>
    internal class UtilityIndex
    {
        private readonly XmlElement m_xRoot;

        public UtilityIndex(XmlElement xRoot)
        {
            m_xRoot = xRoot;
        }

        public XmlNodeList ChildNodes { get { return m_xRoot.ChildNodes; } }

        public string BaseDirectory { get; set; }
    }

    /// <summary>
    /// One UI item of the splash XML: its shape (x, y, width, height attributes) and the frames
    /// (frame child elements) it moves through.
    /// </summary>
    internal class UtilityItem
    {
        private readonly XmlElement m_xItem;

        public UtilityItem(XmlElement xItem)
        {
            m_xItem = xItem;
            LFrames = new List<Rectangle>();
            foreach (XmlNode xFrame in xItem.SelectNodes("frame"))
                LFrames.Add(ReadRectangle((XmlElement)xFrame));
        }

        public List<Rectangle> LFrames { get; private set; }

        public string Image { get { return m_xItem.GetAttribute("image"); } }

        public Rectangle ReadShape()
        {
            return ReadRectangle(m_xItem);
        }

        private static Rectangle ReadRectangle(XmlElement xElement)
        {
            return new Rectangle(ReadInt(xElement, "x"), ReadInt(xElement, "y"), ReadInt(xElement, "width"), ReadInt(xElement, "height"));
        }

        internal static int ReadInt(XmlElement xElement, string strName)
        {
            int nValue;
            return int.TryParse(xElement.GetAttribute(strName), out nValue) ? nValue : 0;
        }
    }

    internal static class Bindings
    {
        public enum BusyStatus
        {
            Idle,
            Busy
        }
    }

    /// <summary>
    /// Loads the splash XML and hands its items to the splash screen's controls.
    /// </summary>
    internal class UtilityIndexControl
    {
        private UtilityIndex m_oIndex;

        /// <summary>The index of the file, or null when it cannot be read.</summary>
        public UtilityIndex LoadXML(string strPath)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(strPath);
                m_oIndex = new UtilityIndex(xDoc.DocumentElement) { BaseDirectory = Path.GetDirectoryName(Path.GetFullPath(strPath)) };
            }
            catch (Exception)
            {
                m_oIndex = null;
            }
            return m_oIndex;
        }

        /// <summary>The items whose level attribute (0 when absent) is nLevel.</summary>
        public List<UtilityItem> GetUIItemList(int nLevel)
        {
            List<UtilityItem> colItems = new List<UtilityItem>();
            if (m_oIndex == null)
                return colItems;
            foreach (XmlNode xNode in m_oIndex.ChildNodes)
            {
                XmlElement xItem = xNode as XmlElement;
                if (xItem != null && UtilityItem.ReadInt(xItem, "level") == nLevel)
                    colItems.Add(new UtilityItem(xItem));
            }
            return colItems;
        }

        /// <summary>Shows the image of the first level-0 item that names one in the picture box.</summary>
        public void AssociateControls(PictureBox pctTarget, Control ctlHost, object oTag, Bindings.BusyStatus eStatus)
        {
            foreach (UtilityItem oItem in GetUIItemList(0))
            {
                if (string.IsNullOrEmpty(oItem.Image))
                    continue;
                string strImage = Path.Combine(m_oIndex.BaseDirectory, oItem.Image);
                if (File.Exists(strImage))
                {
                    pctTarget.Image = System.Drawing.Image.FromFile(strImage);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Per-user settings of the splash screen, kept in the user's program settings.
    /// </summary>
    internal static class Settings
    {
        private const string AppName = "eldefen";
        private const string Section = "SplashScreen";

        public static string GetSetting(string strKey, string strDefault)
        {
            return Interaction.GetSetting(AppName, Section, strKey.Replace(':', '_'), strDefault);
        }

        public static void SaveSetting(string strKey, string strValue)
        {
            Interaction.SaveSetting(AppName, Section, strKey.Replace(':', '_'), strValue);
        }
    }

    internal static class DateHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Milliseconds since 1 January 1970, UTC.</summary>
        public static long DateTimeUTCNow
        {
            get { return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds; }
        }
    }
}
