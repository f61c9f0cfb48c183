using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>The string and exception helpers the stock pages call.</summary>
    public static class StockPagesExtensions
    {
        public static string xFormat(this string strFormat, params object[] args)
        {
            return String.Format(strFormat, args);
        }

        /// <summary>As xFormat; a text that is not a valid format for the arguments comes back as it is.</summary>
        public static string xFormatSafely(this string strFormat, params object[] args)
        {
            try { return String.Format(strFormat, args); }
            catch (FormatException) { return strFormat; }
        }

        public static bool xIsNullOrEmpty(this string str)
        {
            return String.IsNullOrEmpty(str);
        }

        /// <summary>The heading, then the exception's type and message, and those of each inner exception.</summary>
        public static string ToStringBuilder(this Exception ex, string strHeading)
        {
            StringBuilder sb = new StringBuilder(strHeading);
            for (Exception e = ex; e != null; e = e.InnerException)
                sb.AppendLine().Append(e.GetType().Name).Append(": ").Append(e.Message);
            return sb.ToString();
        }
    }

}

namespace eldefen.Mercury.Library.Mercury30
{
    /// <summary>The message boxes the stock pages show.</summary>
    public static class Messages
    {
        public static void ShowError(string strMessage)
        {
            MessageBox.Show(strMessage, "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string strMessage)
        {
            MessageBox.Show(strMessage, "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string strMessage)
        {
            MessageBox.Show(strMessage, "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>Runs work off the UI thread and waits for it, keeping the page's window answering meanwhile.</summary>
    public static class ThreadHelpers
    {
        public static void RunInThreadPool(Action action)
        {
            Exception error = null;
            using (var done = new System.Threading.ManualResetEvent(false))
            {
                System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                // a window's thread keeps answering (and takes the log lines the work posts) while it waits
                while (!done.WaitOne(20))
                    if (!System.Threading.Thread.CurrentThread.IsThreadPoolThread)
                        Application.DoEvents();
            }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
