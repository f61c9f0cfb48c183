using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
    /// <summary>
    /// The log a stock page shows its progress and errors in (the views' ucLog): one line a message, in the
    /// colour given. A message from another thread is posted to the window's thread.
    /// </summary>
    public class LogControl : RichTextBox
    {
        public LogControl()
        {
            ReadOnly = true;
            BackColor = Color.White;
            BorderStyle = BorderStyle.None;
        }

        public void Log(string strMessage)
        {
            Log(strMessage, ForeColor);
        }

        public void Log(string strMessage, Color color)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, Color>(Log), strMessage, color);
                return;
            }
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionColor = color;
            AppendText(strMessage + Environment.NewLine);
        }
    }
}
