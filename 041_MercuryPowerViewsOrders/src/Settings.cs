/*
 * Loads the orders view's search settings once, before the class is first used: the built-in field
 * defaults come first, then any values saved in the XML file overwrite or add to them. The search
 * settings window reads and changes SearchFields in memory, and nothing reaches the file until
 * Save writes the mode and every field back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// The orders view's saved search settings: the search mode index and the search fields with
    /// their options, kept in OrdersSearch.xml in the user's Mercury settings folder
    /// (%APPDATA%\Eldefen\Mercury).
    /// </summary>
    internal static class Settings
    {
        static readonly string s_strFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Eldefen", "Mercury", "OrdersSearch.xml");

        static Settings()
        {
            // The defaults come first, so a missing file, or a file naming only some fields, still
            // leaves every built-in field set.
            SearchFields = new Dictionary<string, SearchFieldOptions>
            {
                { "CLIENTCOMPANY", SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled },
                { "TRACKINGNUMBER", SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled },
                { "ADDRESS1", SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled },
                { "CITY", SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled },
                { "PRODUCTDESC", SearchFieldOptions.Searchable },
                { "STATUSDESC", SearchFieldOptions.Searchable },
            };
            if (!File.Exists(s_strFile))
                return;
            XElement xeSettings = XElement.Load(s_strFile);
            // A missing mode attribute casts to null, so the mode falls back to 0.
            SearchSettingsModeIndex = (int?)xeSettings.Attribute("mode") ?? 0;
            // A saved name replaces that field's default options, and an unknown name adds a new
            // field. A Field element without a name or options attribute throws here.
            foreach (XElement xeField in xeSettings.Elements("Field"))
                SearchFields[(string)xeField.Attribute("name")] = (SearchFieldOptions)(int)xeField.Attribute("options");
        }

        public static int SearchSettingsModeIndex { get; set; }

        public static IDictionary<string, SearchFieldOptions> SearchFields { get; private set; }

        public static void Save()
        {
            // Creates the folder if it is absent, so the first save does not fail.
            Directory.CreateDirectory(Path.GetDirectoryName(s_strFile));
            // Options are written as the flags' int value, which the loader casts back to
            // SearchFieldOptions.
            new XElement("OrdersSearch", new XAttribute("mode", SearchSettingsModeIndex),
                SearchFields.Select(f => new XElement("Field", new XAttribute("name", f.Key), new XAttribute("options", (int)f.Value)))).Save(s_strFile);
        }
    }
}
