using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using eldefen.Common.Script;

namespace eldefen.Appraisal.Reviewer {
    /// <summary>
    /// The script half of the review: the rule file's scripts are compiled (019's Scriptor, in the language of
    /// UserSettings.ScriptLanguage) and each public static Review(ReviewLibrary) method of their types is run; the
    /// rules report what they find through the library (AddReviewError, FieldIsBlank, ...).
    /// A VBScript rule file is one script; an XML rule file holds its scripts as
    /// /REVIEWS/REVIEW/SCRIPT elements beside /REVIEWS/REVIEW/GLOBAL/REVIEWER.
    /// </summary>
    public partial class ReviewEngine {
        /// <summary>The language a VBScript rule file is compiled in.</summary>
        private void SetScriptLanguage(ReviewLibrary library, UserSettings settings) {
            ScriptLanguage = (Language)Enum.Parse(typeof(Language), settings.ScriptLanguage);
        }

        /// <summary>The rule file's scripts, as read into ReviewSourceCode.</summary>
        private List<string> ReviewScriptLines() {
            List<string> scripts = new List<string>();
            if (ScriptLanguage == Language.VBScript) {
                scripts.Add(ReviewSourceCode);
                return scripts;
            }
            XmlDocument reviewSource = new XmlDocument();
            reviewSource.LoadXml(ReviewSourceCode);
            foreach (XmlNode node in reviewSource.SelectNodes("/REVIEWS/REVIEW/SCRIPT"))
                scripts.Add(node.InnerText);
            return scripts;
        }

        /// <summary>The scripts without empty ones and surrounding white space.</summary>
        private static List<string> CleanUpScriptHolder(List<string> scripts) {
            return scripts.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()).ToList();
        }

        /// <summary>
        /// Compiles each script (once per process: the static scriptor collection keeps them by content) and runs its
        /// rules. Compile errors go to CompileErrors; a rule that throws is reported as a review error (its details
        /// only when general exceptions are not suppressed). Returns the errors the rules found.
        /// </summary>
        private List<ReviewError> ReadFromScripts(List<string> scripts) {
            compileErrors   = new List<string>();
            m_ReviewErrors  = reviewLibrary.ReviewErrors;
            if (scriptors == null)
                scriptors   = new ScriptorCollection();
            string[] references = {
                "System.dll", "System.Xml.dll", "System.Drawing.dll", "System.Windows.Forms.dll",
                typeof(ReviewLibrary).Assembly.Location, typeof(alaReport).Assembly.Location };

            foreach (string script in scripts) {
                Scriptor scriptor = scriptors.GetScriptor(script, ScriptorCollection.ScriptType.SourceCode, references, ScriptLanguage);
                if (scriptor.HasErrors) {
                    foreach (CompilerError error in scriptor.Errors)
                        if (!error.IsWarning)
                            compileErrors.Add(error.ToString());
                    continue;
                }
                foreach (Type type in scriptor.CompiledAssembly.GetExportedTypes()) {
                    MethodInfo rule = type.GetMethod("Review", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(ReviewLibrary) }, null);
                    if (rule == null)
                        continue;
                    try {
                        rule.Invoke(null, new object[] { reviewLibrary });
                    }
                    catch (TargetInvocationException ex) {
                        m_ReviewErrors.Add(new ReviewError("EXCEPTION", ReviewErrorType.Error, "Review Error",
                            SuppressGeneralExceptions ? "A review rule of " + type.Name + " failed." : ex.InnerException.ToString(), null));
                    }
                }
            }

            WarningCount            = reviewLibrary.WarningCount;
            ReviewErrorCount        = reviewLibrary.ReviewErrorCount;
            ReviewWarningCount      = reviewLibrary.ReviewWarningCount;
            ReviewInformationCount  = reviewLibrary.ReviewInformationCount;
            ReviewBlindCount        = reviewLibrary.ReviewBlindCount;
            ReviewUnknownCount      = reviewLibrary.ReviewUnknownCount;
            return m_ReviewErrors;
        }

        /// <summary>Removes every occurrence of an RTF control word from the text.</summary>
        private static void ReplaceRtfOperator(ref string text, string rtfOperator) {
            text = text.Replace(rtfOperator, "");
        }
    }
}
