/*
 * Deletes files at least a given number of days old from one folder, optionally filtered by file
 * name patterns and optionally descending into subfolders. Main turns "key=value" arguments into
 * local settings, starting from the constants, and then makes one call to DeleteFiles. DeleteFiles
 * calls itself once for each subfolder. Every failure is printed to the console instead of being
 * thrown.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

namespace Cleanup
{
    internal class Program
    {
        private const string DEFAULT_PATH = @"C:\Talvavan\QSPR\TestLog";
        private const int DEFAULT_DAYS_OLD = 15;

        static void Main(string[] args)
        {
            // Initialize defaults
            string folderToClean = DEFAULT_PATH;
            int daysOld = DEFAULT_DAYS_OLD;
            string searchPattern = "";
            bool recursiveSearch = false;

            // Parse Args
            if (args.Length > 0)
            {
                foreach (string arg in args)
                {
                    try
                    {
                        // Only the text between the first and second '=' is used as the value, so
                        // "-d=30" gives {"-d","30"}. An argument with no '=' throws when parts[1]
                        // is read, which the catch below turns into the usage text. "-r" takes no
                        // value.
                        string[] parts = arg.Split('=');

                        // Lowercasing makes switches case-insensitive, so "-DaysOld" matches
                        // "-daysold".
                        switch (parts[0].ToLower())
                        {
                            case "-path":
                            case "-p":
                                folderToClean = parts[1];
                                break;
                            case "-daysold":
                            case "-d":
                                // A value that is not a number makes Parse throw, and the catch
                                // below handles it.
                                daysOld = Int32.Parse(parts[1]);
                                break;
                            case "-searchpattern":
                            case "-s":
                                searchPattern = parts[1];
                                break;
                            case "-recursive":
                            case "-r":
                                recursiveSearch = true;
                                break;
                            case "-help":
                            case "-h":
                            case "-?":
                            case "/help":
                            case "/h":
                            case "/?":
                                ShowUsage();
                                return;
                            default:
                                // An unknown switch is sent into the catch below, just like a
                                // malformed value.
                                throw new Exception("Error processing arg");
                        }
                    }
                    catch (Exception)
                    {
                        // A single bad argument ends the run before anything is deleted.
                        Console.WriteLine("Error processing argument: " + arg);
                        ShowUsage();
                        return;
                    }
                }
            }

            Console.WriteLine("Cleaning all files {0} days or older from {1} ...", daysOld, folderToClean);

            // Delete files
            DeleteFiles(folderToClean, recursiveSearch, searchPattern, daysOld);
        }

        private static void DeleteFiles(string folderToClean, bool recursiveSearch, string searchPattern, int daysOld)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(folderToClean);

                // Get list of files
                FileInfo[] fi;
                // With no pattern, only the files directly in this folder are listed.
                if (string.IsNullOrWhiteSpace(searchPattern))
                {
                    fi = di.GetFiles();
                }
                else
                {
                    // Split search pattern
                    string[] searchPatternParts = searchPattern.Split(new char[] { ',', ';', '|' });
                    List<FileInfo> fileList = new List<FileInfo>();
                    foreach (string pattern in searchPatternParts)
                    {
                        fileList.AddRange(di.GetFiles(pattern));
                    }
                    fi = fileList.ToArray();
                }

                // Delete files
                foreach (FileInfo file in fi)
                {
                    // Verify that the file is old enough to be deleted
                    if (DateTime.Now - file.LastWriteTime >= TimeSpan.FromDays(daysOld))
                    {
                        // Each file gets its own try block, so one locked or protected file does
                        // not stop the rest from being deleted.
                        try
                        {
                            File.Delete(file.FullName);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error deleting file: {0}{1}{2}", file.FullName, Environment.NewLine, ex.ToString());
                        }
                    }
                }

                // Clean sub folders if recursive option was specified
                if (recursiveSearch)
                {
                    // Subfolders are processed only after this folder's files. Each recursive call
                    // has its own outer catch, so a failing subfolder does not stop its siblings.
                    DirectoryInfo[] subDirs = di.GetDirectories();
                    foreach (DirectoryInfo dir in subDirs)
                    {
                        DeleteFiles(dir.FullName, recursiveSearch, searchPattern, daysOld);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while listing this folder skips everything left in it, including its
                // subfolders.
                Console.WriteLine("Error cleaning folder: {0}{1}{2}", folderToClean, Environment.NewLine, ex.ToString());
            }
        }

        private static void ShowUsage()
        {
            // The program name in the usage line is taken from the running module's file name.
            string message = Assembly.GetExecutingAssembly().ManifestModule.Name + " [-p=<Folder To Clean>] [-d=<Number Of Days Old>] [-s=<FileName pattern>] [-r]"
                + Environment.NewLine + "  -p (or -path): The folder path to clean (Default path is " + DEFAULT_PATH + ")"
                + Environment.NewLine + "  -d (or -daysOld): The number of days old a file must be in order to be deleted (Default age is " + DEFAULT_DAYS_OLD + " days)"
                + Environment.NewLine + "  -s (or -searchPattern): The search pattern used to filter list of files to delete (the pattern \"*.txt\" would match all txt files)"
                + Environment.NewLine + "  -r (or -recursive): If specified all subdirectories will be cleaned as well"
                + Environment.NewLine;
            Console.WriteLine(message);
        }
    }
}
