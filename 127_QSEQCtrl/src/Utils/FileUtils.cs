using System.IO;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// Thin wrappers over System.IO. Paths are passed through unchanged, so relative paths resolve
    /// against the current directory.
    /// </summary>
    public class FileUtils
    {
        /// <summary>
        /// Check if a file is empty
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>true if file is empty</returns>
        public static bool IsFileEmpty(string filePath)
        {
            // FileInfo.Length throws FileNotFoundException for a missing file, so callers check
            // IsFileExists first.
            FileInfo fileInfo = new FileInfo(filePath);

            if (fileInfo.Length == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Get the file name from a file path
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>file name</returns>
        public static string GetFileName(string filePath)
        {
            return Path.GetFileName(filePath);
        }

        /// <summary>
        /// Check if a file exists
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>true if file exists</returns>
        public static bool IsFileExists(string filePath)
        {
            // Returns false rather than throwing for a null, invalid or inaccessible path.
            return File.Exists(filePath);
        }
    }
}
