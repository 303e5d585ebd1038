using System.IO;
using System.IO.Compression;

namespace QsprMiscShared.Utilities
{
    /// <summary>
    /// Compressed test trees (.cxtt): the tree file's bytes in GZip format.
    /// </summary>
    public static class FileCompressionUtility
    {
        public static void CompressFile(string sourceFile, string compressedFile)
        {
            using (FileStream source = File.OpenRead(sourceFile))
            using (FileStream target = File.Create(compressedFile))
            using (GZipStream zip = new GZipStream(target, CompressionMode.Compress))
            {
                source.CopyTo(zip);
            }
        }

        public static void DecompressFile(string compressedFile, string targetFile)
        {
            using (FileStream source = File.OpenRead(compressedFile))
            using (GZipStream zip = new GZipStream(source, CompressionMode.Decompress))
            using (FileStream target = File.Create(targetFile))
            {
                zip.CopyTo(target);
            }
        }
    }
}
