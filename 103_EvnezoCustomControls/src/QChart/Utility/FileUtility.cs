/*
 * Handles capture files. It builds a default time-stamped PNG path in the user's Personal folder,
 * checks that a path ends in .png, .jpg or .jpeg (ignoring case), and writes an encoder's image to
 * a file.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.IO;
    using System.Windows.Media.Imaging;

    public class FileUtility
    {
        public static void SaveCapture(string filepath, BitmapEncoder bitmapEncoder)
        {
            // FileMode.Create overwrites an existing file. Two paths generated within the same
            // second are identical, so the later capture replaces the earlier one.
            using (var fileStream = new System.IO.FileStream(filepath, System.IO.FileMode.Create))
            {
                bitmapEncoder.Save(fileStream);
            }
        }

        public static string GeneratePngFilepath()
        {
            var folderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var fileName = $"Capture({DateTime.Now.ToString("dd-MM-yyyy HH.mm.ss")}).png";
            return Path.Combine(folderName, fileName);
        }

        public static bool FilePathSupported(string filepath)
        {
            return Path.GetExtension(filepath).Equals(".png", StringComparison.OrdinalIgnoreCase) ||
                   Path.GetExtension(filepath).Equals(".jpg", StringComparison.OrdinalIgnoreCase) ||
                   Path.GetExtension(filepath).Equals(".jpeg", StringComparison.OrdinalIgnoreCase);
        }
    }
}
