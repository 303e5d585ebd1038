/*
 * Static file-system helpers built on System.IO that delete, clear, copy, list, hash, compare and
 * measure files and directories, several of them retrying with fixed sleeps when an operation
 * throws. WaitForFileToBeReady polls IsFileReady, which succeeds only on an exclusive open of a
 * non-empty file, and AppendAllTextWithRetry appends only after that wait succeeds.
 * CleanUpDirectory walks the immediate subdirectories of a root and sorts files and directories
 * into delete and keep lists by creation age before deleting anything, logging each step through
 * Logger. The class holds no state, so each call depends only on its arguments, the file system
 * and the local clock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CSTCore.Logging;
using System.Security.Cryptography;

namespace CSTCore.Utils
{    

    public class FileUtils
    {        
        /// <summary>
        /// Deletes a directory and retries up to maxAttempts times, waiting one second between attempts, if there is an exception (possibly due to file locks)
        /// </summary>
        public static void DeleteDirectoryWithRetry(string path, bool recursive, int maxAttempts=10)
        {
            // A missing path is not an error; the method returns without trying. If maxAttempts is
            // zero or negative the loop never runs, lastEx stays null and nothing is thrown.
            if (Directory.Exists(path)==true)
            {

                Exception lastEx = null;
                // Each failed attempt sleeps a full second, including the last one, so ten
                // failures cost about ten seconds before the exception is raised.
                for (int attempt = 0; attempt < maxAttempts; attempt++)
                {
                    try
                    {
                        Directory.Delete(path, recursive);
                        // Clearing lastEx here marks success, so the check after the loop throws
                        // only when every attempt failed.
                        lastEx = null;

                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(1000);
                        lastEx = ex;
                        continue;
                    }
                    break;
                }
                if (lastEx != null)
                {
                    // The new exception carries the last failure's full text, stack trace
                    // included, as its message rather than as an inner exception.
                    throw new System.Exception(lastEx.ToString());
                }
            }

}

        /// <summary>
        /// Deletes every file directly in dirPath, then, only when deleteSubDirs is true, each
        /// subdirectory with all its contents; dirPath itself is kept. Any failure propagates and
        /// stops the remaining deletions.
        /// </summary>
        public static void ClearDirectory(string dirPath, bool deleteSubDirs)
        {
            DirectoryInfo directory = new DirectoryInfo(dirPath);

            var files = directory.GetFiles();
            foreach (var file in files)
            {
                file.Delete();
            }

            // With deleteSubDirs false, files inside subdirectories are left untouched because
            // only the top-level file list was deleted.
            if (deleteSubDirs == false)
            {
                return;
            }

            var subDirs = directory.GetDirectories();
            foreach (var subDir in subDirs)
            {
                subDir.Delete(true);
            }
        }

        /// <summary>
        /// Works depth-first: the directory's own attributes are reset, then its files, then each
        /// subdirectory by recursion. A null argument does nothing.
        /// </summary>
        public static void ClearReadOnly(DirectoryInfo parentDirectory)
        {
            if(parentDirectory != null)
            {
                // Assigning Normal replaces every attribute, clearing ReadOnly along with Hidden,
                // System and Archive.
                parentDirectory.Attributes = FileAttributes.Normal;
                // apply also to the files in this directory
                foreach (FileInfo fileInfo in parentDirectory.GetFiles())
                {
                    // clear all attribute in order to do copying etc.
                    fileInfo.Attributes = FileAttributes.Normal;
                }
                // Same for all subdirectories
                foreach (DirectoryInfo subDir in parentDirectory.GetDirectories())
                {
                    // recursive call for setting directory and subdirectories
                    ClearReadOnly(subDir);
                }
            }
        }

        /// <summary>
        /// Returns a Year(4)+Month(2)+DayOfMonth(2)+_+Hour(2)+Minute(2)+Second(2) timestamp
        /// </summary>
        public static string GetTimestampForFileName()
        {
            // Uses local time, and Hour is 0 to 23, so the result is a fixed 15-character string
            // of the form yyyyMMdd_HHmmss.
            DateTime now = DateTime.Now;

            StringBuilder sb = new StringBuilder();

            // Zero-padding each part to a fixed width makes plain string ordering of these stamps
            // match time order.
            sb.Append(now.Year.ToString("D4"));
            sb.Append(now.Month.ToString("D2"));
            sb.Append(now.Day.ToString("D2"));

            sb.Append("_");

            sb.Append(now.Hour.ToString("D2"));
            sb.Append(now.Minute.ToString("D2"));
            sb.Append(now.Second.ToString("D2"));

            return sb.ToString();

        }

        /// <summary>
        /// Returns true once IsFileReady succeeds, or false after timeoutMs milliseconds of
        /// polling, as measured by sw.
        /// </summary>
        public static bool WaitForFileToBeReady(string filename, int timeoutMs)
        {
            // A file that does not exist counts as ready at once.
            if (File.Exists(filename) == false)
            {
                return true;
            }

            StopWatch sw = new StopWatch();

            do
            {
                // Readiness is tested before the timeout, so even a timeoutMs of zero gets one
                // check.
                if(IsFileReady(filename) == true)
                {
                    return true;
                }

                // Polls about every 10 ms; with timeoutMs 100 that is roughly ten checks. An
                // existing empty file never becomes ready, so it always waits out the whole
                // timeout and returns false.
                Thread.Sleep(10);
                TimeSpan elapsedTime = sw.GetElapsedTime();

                if(elapsedTime.TotalMilliseconds >= timeoutMs)
                {
                    return false;
                }

            } while (true);
        }
        #region Assist Functions to ensure file reading functions correctly shared file
        /// <summary>
        /// Readiness means the file can be opened with FileShare.None, so no other handle is open,
        /// and has at least one byte.
        /// </summary>
        public static bool IsFileReady(string filename)
        {
            // If the file can be opened for exclusive access it means that the file
            // is no longer locked by another process.
            try
            {
                using (FileStream inputStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // A zero-length file is reported as not ready even when the exclusive open
                    // succeeded.
                    if (inputStream.Length > 0)
                    {
                        inputStream.Close();
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception)
            {
                // Every failure, whether a lock, a missing file or denied access, is reported as
                // not ready rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Makes a single append attempt after waiting up to 100 ms for the file, returning false
        /// instead of throwing on timeout or on an append error.
        /// </summary>
        public static bool AppendAllTextWithRetry(string filename, string text)
        {
            // Because a missing file counts as ready, appending to a new path goes ahead, and
            // File.AppendAllText creates the file.
            if (FileUtils.WaitForFileToBeReady(filename, 100) == false)
            {
                return false;
            }

            try
            {
                File.AppendAllText(filename, text);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion
        /// <summary>
        /// Copies a file and retries up to 10 times waiting 100ms between attempts if there is an exception (possibly due to share locks or other reasons)
        /// </summary>
        public static void CopyFileWithRetry(string sourceFilename, string destinationFilename, bool overwrite = false)
        {
            // Only the last exception's text is kept; earlier failures are overwritten.
            string exceptionStringIfFailure = "";
            // Ten attempts with a 100 ms sleep after each failure give about one second of
            // retrying. With overwrite false an existing destination makes every attempt fail.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    File.Copy(sourceFilename, destinationFilename, overwrite);
                }
                catch (Exception ex)
                {
                    Thread.Sleep(100);
                    exceptionStringIfFailure = ex.ToString();
                    continue;
                }
                return;
            }

            // Reached only after all ten attempts threw; a successful copy returns from inside the
            // loop.
            throw new System.Exception(String.Format("Error copying {0} to {1}. {2}", sourceFilename, destinationFilename, exceptionStringIfFailure));
        }

        /// <summary>
        /// Returns bare file names from the whole tree, without paths, so two files with the same
        /// name in different subdirectories give duplicate entries.
        /// </summary>
        public static List<string> FileNamesFromDirectory(string directory)
        {
            
            string exceptionStringIfFailure = "";
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // ToList forces the enumeration inside the try, so errors met while walking
                    // the tree are caught and retried. OrderBy uses the default culture-aware
                    // string comparison.
                    var files = Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories)
                    .Select(p => Path.GetFileName(p))
                    .OrderBy(p => p).ToList();       
                    return files;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(100);
                    exceptionStringIfFailure = ex.ToString();
                    continue;
                }
                }
            throw new System.Exception(String.Format("Error Getting File Names {0} {1}",  directory, exceptionStringIfFailure));
        }

        /// <summary>
        /// Returns one lowercase hex MD5 digest per file in the tree, in the order of the sorted
        /// full paths; the paths are not returned, so callers pair digests by position.
        /// </summary>
        public static List<string> ComputeHashForFilesinDirectory(string directory)
        {


            try
            {
                // read every filepath from the directory
                List<string> files= Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories).OrderBy(p => p).ToList();

                // a new list to hold the evaluated hash for the files in the directory 
                List<string> filesHashList = new List<string>();
                // Each file is read whole into memory before hashing, and a fresh MD5 instance is
                // created per file.
                foreach (string file in files)
                {
                    // create a md5 hash
                    MD5 hash = System.Security.Cryptography.MD5.Create();

                    // read the file contents and hash them
                    byte[] bytesnames = System.IO.File.ReadAllBytes(file);

                    hash.TransformFinalBlock(bytesnames, 0, bytesnames.Length);

                    // BitConverter gives dash-separated uppercase pairs; removing dashes and
                    // lowering yields 32 lowercase hex characters per file.
                    filesHashList.Add(BitConverter.ToString(hash.Hash).Replace("-", "").ToLower());

                    hash.Clear();
                }
                return filesHashList;
            }
            catch (Exception ex)
            {
                // Any error in any file discards the whole list: the exception is logged and null
                // is returned, never a partial result.
                System.Threading.Thread.Sleep(100);
                Logger.EnqueueExceptionMsg(ex);
                
            }
            return null;
        }

        /// <summary>
        /// Compares raw contents, not hashes: both files are read fully into memory and compared
        /// byte by byte. Read errors propagate to the caller.
        /// </summary>
        public static bool AreFilesEqual(string path1, string path2)
        {
            byte[] hash1 = File.ReadAllBytes(path1);
            byte[] hash2 = File.ReadAllBytes(path2);

            // Different lengths return false without comparing bytes; equal lengths return false
            // at the first differing byte.
            if (hash1.Length == hash2.Length)
            {
                for (int i=0; i < hash1.Length; i++)
                {
                    if (hash1[i] != hash2[i])
                        return false;
                }
                return true;
            }
            return false;
        }

        public static long GetDirectorySize(string directory)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(directory);
            FileInfo[] fileInfos = dirInfo.GetFiles("*.*", SearchOption.AllDirectories);
            // The total is in bytes over every file in the tree; a missing directory throws from
            // GetFiles.
            long dirSize = fileInfos.Sum(file => file.Length);
            return dirSize;
        }


        public static long GetFileSizeMB(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            // Integer division by 1048576 (2^20) truncates, so 1,572,864 bytes gives 1 and any
            // file under 1 MiB gives 0.
            long fileSizeInMB = fileInfo.Length / 1048576;
            return fileSizeInMB;
        }

        /// <summary>
        /// Searches the whole tree with the DirectoryInfo.GetFiles pattern rules and returns bare
        /// names, so names found in several subdirectories repeat.
        /// </summary>
        public static List<string> GetMatchingFiles(string path, string patternToLookFor)
        {
            List<string> fileNames = new List<string>();
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            FileInfo[] fileInfos = dirInfo.GetFiles(patternToLookFor, SearchOption.AllDirectories);
            foreach (FileInfo fileInfo in fileInfos)
            {
                fileNames.Add(fileInfo.Name.ToString());
            }
            return fileNames;
        }
        /// <summary>
        /// Only the root's immediate subdirectories are judged; files lying directly in the root
        /// are never touched. Within each subdirectory only top-level files are aged, and nested
        /// content goes only when the whole subdirectory is deleted.
        /// </summary>
        public static void CleanUpDirectory(string directoryToCleanUp, double daysToKeep, string[] directoriesToIgnore = null)
        {
            Logger.EnqueueVerboseText("Cleaning up directory: " + directoryToCleanUp);

            // grab the directory list
            string[] directories = null;
            try
            {
                // If listing fails the error is logged and the method ends without deleting
                // anything.
                directories = Directory.GetDirectories(directoryToCleanUp, "*.*", SearchOption.TopDirectoryOnly);
            }
            catch (Exception ex)
            {
                Logger.EnqueueVerboseText("Error getting directory list from " + directoryToCleanUp + ", " + ex.Message);
            }

            // if there are subdirectories, go through them to find out if theyre old
            if (directories != null)
            {
                // file names to delete
                List<string> filenamesToDelete = new List<string>();
                List<string> dirnamesToDelete = new List<string>();
                List<string> filenamesNotToDelete = new List<string>();
                List<string> namesNotToDelete = new List<string>();

                
                DateTime now = DateTime.Now;

                // All ages are measured against the single now captured above, so one run uses one
                // reference time.
                foreach (string directory in directories)
                {
                    bool ignoreThisDirectory = false;

                    // check if this directory is in the exception list
                    if (directoriesToIgnore != null)
                    {
                        foreach (string directoryToIgnore in directoriesToIgnore)
                        {
                            string exceptionDirectory = directory;

                            // When an ignore entry ends in a backslash, one is appended to the
                            // candidate path so both sides match in form.
                            if (directoryToIgnore.EndsWith("\\") == true)
                                exceptionDirectory += "\\";

                            // The exact, case-sensitive match is against the full path of the
                            // ignore entry, so it only hits when directoryToCleanUp itself is
                            // given in the same full-path form.
                            if (exceptionDirectory == Path.GetFullPath(directoryToIgnore))
                            {
                                ignoreThisDirectory = true;
                            }
                        }
                    }

                    if (ignoreThisDirectory == true)
                    {
                        Logger.EnqueueVerboseText(string.Format("Ignoring {0}", directory));
                        continue;
                    }

                    // grab the file list for the directory we're going ove
                    string[] deletionFilenames = null;
                    try
                    {
                        deletionFilenames = Directory.GetFiles(directory, "*.*", SearchOption.TopDirectoryOnly);
                    }
                    catch (Exception ex)
                    {
                        Logger.EnqueueVerboseText("Error getting file list from " + directory + ", " + ex.Message);
                    }

                    // if not null, then let's go through the files
                    if (deletionFilenames != null)
                    {
                        bool directoryHasNoFilesThatAreOld = true;

                        foreach (string filename in deletionFilenames)
                        {
                            // A file is old when its creation time is more than daysToKeep days
                            // before now; with daysToKeep 7, a file created 8 days ago is deleted
                            // and one created 3 days ago is kept, which also keeps its directory.
                            // daysToKeep may be fractional, such as 0.5 for 12 hours.
                            FileInfo fileInfo = new FileInfo(filename);

                            // if the creation time is more than daysToKeep days ago, mark it for delete
                            // otherwise we've got at least 1 file we're keeping, need to mark the 
                            // directory as something we don't want to delete
                            if ((now - fileInfo.CreationTime) > TimeSpan.FromDays(daysToKeep))
                            {
                                filenamesToDelete.Add(filename);
                            }
                            else
                            {
                                filenamesNotToDelete.Add(filename);
                                namesNotToDelete.Add(directory);
                                directoryHasNoFilesThatAreOld = false;
                            }
                        }

                        // if all are old, we can kick off the delete on the entire directory
                        if (directoryHasNoFilesThatAreOld == true)
                        {
                            // Reached when every top-level file is old, or there are none; the
                            // directory's own creation time then decides whether the whole tree is
                            // removed.
                            DirectoryInfo dirInfo = new DirectoryInfo(directory);

                            if ((now - dirInfo.CreationTime) > TimeSpan.FromDays(daysToKeep))
                            {
                                dirnamesToDelete.Add(directory);
                            }
                            else
                            {
                                // must add this to the list of stuff to not delete
                                namesNotToDelete.Add(directory);
                            }
                        }
                    }
                }

                // Files go first; a directory marked for removal also had its old files listed
                // here, so they are deleted one by one before the recursive delete. Each failure
                // is logged and the rest continue.
                foreach (string deleteFilename in filenamesToDelete)
                {
                    try
                    {
                        File.Delete(deleteFilename);
                    }
                    catch (Exception ex)
                    {
                        Logger.EnqueueVerboseText(string.Format("Error deleting {0}, {1}", deleteFilename, ex.Message));
                    }                    
                }

                // Directory.Delete with recursive true removes nested subdirectories whatever
                // their age.
                foreach (string deleteDirname in dirnamesToDelete)
                {
                    try
                    {
                        Logger.EnqueueVerboseText(string.Format("Deleting {0}", deleteDirname));
                        Directory.Delete(deleteDirname, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.EnqueueVerboseText(string.Format("Error deleting {0}, {1}", deleteDirname, ex.Message));
                    }
                }

                // A directory appears here once per kept file, so it may be logged several times.
                foreach (string nonDeleteDirname in namesNotToDelete)
                {
                    Logger.EnqueueVerboseText(string.Format("Not deleting {0}", nonDeleteDirname));
                }
            }
        }
        /// <summary>
        /// Age is measured from the file's creation time, not its last write, in fractional days
        /// relative to the current local time.
        /// </summary>
        public static double GetAgeOfFileInDays(string filename)
        {
            return GetAgeOfFileInDays(filename, DateTime.Now);
        }
        /// <summary>
        /// Passing from lets several files be aged against the same reference time; a from earlier
        /// than creation gives a negative age.
        /// </summary>
        public static double GetAgeOfFileInDays(string filename, DateTime from)
        {
            FileInfo fileInfo = new FileInfo(filename);
            TimeSpan age = from - fileInfo.CreationTime;
            return age.TotalDays;
        }
    }
}
