using System;
using System.IO;
using System.Windows.Forms;

namespace QCLVR
{
    /// <summary>
    /// The viewer run that App_Startup starts: it checks the chosen log, then shows it in the
    /// load window.
    /// </summary>
    public class main
    {
        private String FilePath = String.Empty;

        public static String SelectFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }

        public bool ValidateFile(String FilePath)
        {
            return File.Exists(FilePath);
        }

        public void setFilePath(String FilePath)
        {
            this.FilePath = FilePath;
        }

        public void run()
        {
            LoadWindow window = new LoadWindow();
            window.Title = Path.GetFileName(FilePath);
            window.STATUS.Text = Compression.IsCompressed(FilePath)
                ? "Loading compressed log " + FilePath
                : "Loading log " + FilePath;
            window.Show();
        }
    }

    /// <summary>
    /// Compresses a log to FILE.gz or decompresses FILE.gz back to FILE; a folder is done file by
    /// file.
    /// </summary>
    public static class Compression
    {
        public const String Extension = ".gz";

        public static bool IsCompressed(String FilePath)
        {
            return FilePath.EndsWith(Extension, StringComparison.OrdinalIgnoreCase);
        }

        public static void transform(String PathOrFile, bool compress)
        {
            String[] files = Directory.Exists(PathOrFile) ? Directory.GetFiles(PathOrFile)
                : File.Exists(PathOrFile) ? new[] { PathOrFile } : new String[0];
            foreach (String file in files)
            {
                // A file already in the wanted form is left as it is.
                if (IsCompressed(file) == compress)
                    continue;
                String target = compress ? file + Extension : file.Substring(0, file.Length - Extension.Length);
                using (FileStream source = File.OpenRead(file))
                using (FileStream destination = File.Create(target))
                {
                    if (compress)
                        using (var zip = new System.IO.Compression.GZipStream(destination, System.IO.Compression.CompressionMode.Compress))
                            source.CopyTo(zip);
                    else
                        using (var zip = new System.IO.Compression.GZipStream(source, System.IO.Compression.CompressionMode.Decompress))
                            zip.CopyTo(destination);
                }
            }
        }
    }
}
