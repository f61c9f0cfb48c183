using System;
using System.IO;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>Settings the report attachments dialog (030's frmReportAttachments) reads.</summary>
    public partial class CommonSettings
    {
        /// <summary>The folder the open report's table of contents is unpacked in.</summary>
        public string TOCDir
        {
            get { return GetValue("TOCDIR", Path.Combine(SettingsRoot, "TOC")); }
            set { SetValue("TOCDIR", value ?? ""); }
        }

        /// <summary>The small information icon shown beside list items (the program's Resources/icons).</summary>
        public string ToolTipIconPath
        {
            get { return GetValue("TOOLTIPICONPATH", Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"), Path.Combine("icons", "luxIcon_1616_Info.png"))); }
            set { SetValue("TOOLTIPICONPATH", value ?? ""); }
        }
    }

    /// <summary>The open-file dialog that picks a file to attach to a report.</summary>
    public class alaAttachmentOpenFileDialog
    {
        /// <summary>The file chosen.</summary>
        public string SelectedFile { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Title = "Attach a file to the report", Filter = "All files (*.*)|*.*", CheckFileExists = true })
            {
                string strDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                if (Directory.Exists(strDocuments))
                    dlg.InitialDirectory = strDocuments; // the user's documents
                DialogResult result = dlg.ShowDialog(owner);
                if (result == DialogResult.OK)
                    SelectedFile = dlg.FileName;
                return result;
            }
        }
    }
}
