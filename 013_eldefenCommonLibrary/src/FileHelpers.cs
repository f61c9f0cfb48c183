using System;
using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>Writes a file's bytes: a new file, or before or after what it holds. Missing folders are made.</summary>
    public static class FileHelper
    {
        public static void CreateFile(string filePath, byte[] contents)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllBytes(filePath, contents ?? new byte[0]);
        }

        public static void AppendToFile(string filePath, byte[] contents)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            using (FileStream stream = new FileStream(filePath, FileMode.Append, FileAccess.Write))
                stream.Write(contents ?? new byte[0], 0, contents == null ? 0 : contents.Length);
        }

        public static void PrependToFile(string filePath, byte[] contents)
        {
            byte[] existing = File.Exists(filePath) ? File.ReadAllBytes(filePath) : new byte[0];
            byte[] all = new byte[(contents == null ? 0 : contents.Length) + existing.Length];
            if (contents != null)
                contents.CopyTo(all, 0);
            existing.CopyTo(all, all.Length - existing.Length);
            CreateFile(filePath, all);
        }
    }

    public static class FolderHelper
    {
        /// <summary>Copies a folder's files and subfolders into another folder, overwriting files of the same name.</summary>
        public static void CopyDirectory(string sourcePath, string targetPath)
        {
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath))
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(sourcePath))
                CopyDirectory(folder, Path.Combine(targetPath, Path.GetFileName(folder)));
        }
    }

    public static class TemporaryFile
    {
        /// <summary>A name part no other call gives.</summary>
        public static string GenerateToken()
        {
            return Guid.NewGuid().ToString("N");
        }
    }

    public static class FileSystemInfoExtensions
    {
        /// <summary>Whether the folder exists; with create, a missing folder is made first.</summary>
        public static bool Exist(this DirectoryInfo directory, bool create)
        {
            directory.Refresh();
            if (!directory.Exists && create)
            {
                directory.Create();
                directory.Refresh();
            }
            return directory.Exists;
        }

        /// <summary>Deletes the file or folder (a folder with what it holds) when it is there; read-only is cleared first.</summary>
        public static void Remove(this FileSystemInfo info)
        {
            info.Refresh();
            if (!info.Exists)
                return;
            info.Attributes = FileAttributes.Normal;
            if (info is DirectoryInfo)
                ((DirectoryInfo)info).Delete(true);
            else
                info.Delete();
        }
    }

    /// <summary>Application settings read through SettingsManager.GetBool/GetInt (the name is the setting's key).</summary>
    public enum eSetting
    {
        UseReportTimeline,
        DisplayReportTimelineUI,
        MinimumMillisecondsBetweenTimelineSnapshots,
        MaximumTimelineSnapshots,
        MinimumTimelineSnapshotDays,
        TimelineMarkedInProgressTimeoutMilliseconds,
        LogTakeReportTimelineSnapshotAction,
        LogZipReportTimelineFilesAction,
        RunTimelineFileSaveAsync
    }
}
