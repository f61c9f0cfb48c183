using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

// Small types 008's files call and no part holds.
namespace eldefen.Appraisal.Reviewer
{
    /// <summary>The reviewer's message box.</summary>
    internal static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }
    }

    /// <summary>A review script that cannot be read or run.</summary>
    public class SourceException : Exception
    {
        public SourceException(string message) : base(message) { }
    }

    /// <summary>The reviewer's texts (the question asked before a changed exclusion drops the saved review settings).</summary>
    internal static class Main
    {
        internal const string messageText = "The review exclusions have changed. Remove the saved review settings of this report?";
    }

    /// <summary>The UCD script engine: not part of this tree, so there is no behaviour to call (UcdBehavior is null).</summary>
    internal class UcdLib
    {
        public Common.Script.ScriptRunner UcdBehavior { get { return null; } }
    }
}

namespace eldefen.Common
{
    /// <summary>The reviewer's version, which a review script's GLOBAL/REVIEWER names.</summary>
    internal static class Version
    {
        public static string Value { get { return typeof(Version).Assembly.GetName().Version.ToString(); } }
    }
}

namespace eldefen.Common.Security
{
    internal static class TapestryAesEncryptor
    {
        /// <summary>The MD5 hash of the data as hex digits.</summary>
        public static string CreateMD5Hash(byte[] data, out MD5 md5)
        {
            md5 = MD5.Create();
            return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }
    }
}

namespace eldefen.Common.Script
{
    /// <summary>Hands out a script runner for a language (019's Scriptor compiles the script).</summary>
    internal static class Controller
    {
        public static ScriptRunner GetScriptRunner(Language language)
        {
            return new ScriptRunner(language);
        }
    }

    /// <summary>Compiles a script and calls a public static method of it by name.</summary>
    internal class ScriptRunner
    {
        private readonly Language m_language;

        public ScriptRunner(Language language)
        {
            m_language = language;
        }

        public object CallMethod(string source, string methodName, Type[] types, object[] args)
        {
            Scriptor scriptor = new Scriptor { Language = m_language, Source = new[] { source }, References = new[] { "System.dll" } };
            if (!scriptor.LoadAndCompile())
                return null;
            foreach (Type type in scriptor.CompiledAssembly.GetExportedTypes())
            {
                MethodInfo method = types == null ? type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static) : type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, types, null);
                if (method != null)
                    return method.Invoke(null, args);
            }
            return null;
        }

        public object CallMethod(string source, string methodName, object[] args)
        {
            return CallMethod(source, methodName, null, args);
        }
    }
}
