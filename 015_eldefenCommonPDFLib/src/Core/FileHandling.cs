using System.IO;

namespace Core.Common
{
    /// <summary>
    /// File checks used before a PDF is saved over an existing file.
    /// </summary>
    public class FileHandling
    {
        public bool PathAndFileExists(string strFile)
        {
            return File.Exists(strFile);
        }

        /// <summary>
        /// Returns false when the file could not be deleted.
        /// </summary>
        public bool DeleteFile(string strFile)
        {
            try
            {
                File.Delete(strFile);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
