// Stand-in for SkySoftware.FileViewControl.FileView (a file list control, not to be had): a
// ListView of the files in a folder (name, size, date), filled by Fill().
using System;
using System.IO;
using System.Windows.Forms;

namespace SkySoftware.FileView { internal class Placeholder { } }

namespace SkySoftware.FileViewControl
{
    public enum FileViewIconSize { Small, Medium, Large }

    public class FileViewDragStartEventArgs : EventArgs { }
    public class FileViewDragOverEventArgs : EventArgs
    {
        public DragEventArgs x;
        public FileViewDragOverEventArgs(DragEventArgs e) { x = e; }
    }
    public class FileViewDragDropEventArgs : EventArgs { }

    public class FileView : ListView
    {
        public event EventHandler BeforeFill;

        public FileView()
        {
            Columns.Add("Name", 180);
            Columns.Add("Size", 70, HorizontalAlignment.Right);
            Columns.Add("Modified", 120);
        }

        /// <summary>The folder listed.</summary>
        public string Directory { get; set; }
        public bool AllowDragDrop { get { return AllowDrop; } set { AllowDrop = value; } }
        public HorizontalAlignment IconAlignment { get; set; }
        public FileViewIconSize IconSize { get; set; }

        public FileViewMode ViewMode
        {
            get { return (FileViewMode)View; }
            set { View = (View)value; }
        }

        /// <summary>Lists the folder's files again.</summary>
        public void Fill()
        {
            if (BeforeFill != null)
                BeforeFill(this, EventArgs.Empty);
            BeginUpdate();
            Items.Clear();
            if (!string.IsNullOrEmpty(Directory) && System.IO.Directory.Exists(Directory))
                foreach (FileInfo fi in new DirectoryInfo(Directory).GetFiles())
                    Items.Add(new ListViewItem(new[] { fi.Name, fi.Length.ToString(), fi.LastWriteTime.ToString("g") }) { Name = fi.Name });
            EndUpdate();
        }
    }
}
