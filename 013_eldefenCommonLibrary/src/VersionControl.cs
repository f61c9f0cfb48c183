using System.IO;

namespace eldefen.Common.Library
{
    public static class VersionControl
    {
        /// <summary>Name of the binaries folder under a product's essential path, with its trailing separator.</summary>
        public static readonly string BinFolderName = "Bin" + Path.DirectorySeparatorChar;
    }
}
