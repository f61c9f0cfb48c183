/*
 * Supplies a spell checker with a custom word list read from a text file, one word per line, and
 * answers lookups against that list with exact, case-sensitive matching.
 */
using System;
using System.Collections.Generic;
using C1.Win.C1SpellChecker;
using System.IO;
using System.Windows.Forms;

namespace eldefen.Appraisal.Report
{
    public class MyCustomDictionary : ISpellDictionary
    {
        private Dictionary<string, bool> _dct;


        public MyCustomDictionary(string wordListFile)
        {
            var fullpath = System.IO.Path.IsPathRooted(wordListFile) ? wordListFile : System.IO.Path.GetFullPath(wordListFile);

            var hwempwordlistdata = File.ReadAllText(fullpath);
            // A caret in the file becomes an apostrophe in the stored words.
            hwempwordlistdata = hwempwordlistdata.Replace("^", "'");
            _dct = new Dictionary<string, bool>();

            // Splitting on \n and trimming \r handles both LF and CRLF files; a duplicate line
            // just overwrites the same key.
            foreach (string w in hwempwordlistdata.Split('\n'))
                _dct[w.TrimEnd('\r')] = true;
        }


        public bool Contains(string word)
        {
            return (_dct.ContainsKey(word));
        }
    }
}
