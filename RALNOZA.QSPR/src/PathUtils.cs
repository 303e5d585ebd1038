using System.IO;

namespace RALNOZA.QSPR
{
    /// <summary>
    /// Paths stored in a tree are relative to the tree file.
    /// </summary>
    public static class PathUtils
    {
        public static string ConvertToAbsolute(string referenceFile, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
            {
                return path;
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(referenceFile));
            return Path.GetFullPath(Path.Combine(dir, path));
        }
    }
}
