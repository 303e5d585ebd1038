/*
 * Reads a meta-build contents XML file in two ways: once through XmlSerializer into a contentsType
 * object, and again as a raw XmlDocument reloaded from the same path. It uses both to work out
 * which image files a device download needs and where they live, then copies them into one local
 * folder. LoadContentFile must run first, because it sets xmlPath, sourceDirectory and
 * metaContentType, which every other member reads. FlattenMetaBuild drives the main path:
 * CreateSearchPathListForDownload resolves the partition and patch files and locates each image
 * the partition file lists, GetFlashProgrammer adds programmer files, and CopyFile copies each
 * one. All progress and warnings go out through UpdateLog.
 */
using System;
using System.Xml;

using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.Text.RegularExpressions;
using BUILD;
using RawProgramParser;
using PatchParser;

namespace MetaBuildParser
{
    public class MetaBuildParser
    {
        //--------------------------------------------------------------

        private contentsType metaContentType;
        /// <summary>
        /// Directory of the loaded content file; paths in the XML that begin with "." are resolved
        /// against it.
        /// </summary>
        private string sourceDirectory;
        /// <summary>
        /// The XmlDocument-based methods reload the file from this path on every call, so they see
        /// the file as it is on disk at that moment.
        /// </summary>
        private string xmlPath;

        /// <summary>
        /// UpdateLog calls this with this instance and the message text; when it is left null,
        /// messages are silently dropped.
        /// </summary>
        public MetaBuildParserEventHandler OnMetaBuildParserEvent;

        /// <summary>
        /// Returns the first download_file entry whose file_name contains "ENPRG", joined with its
        /// file_path and its build's windows_root_path. It reads the file given by the parameter
        /// rather than the xmlPath field, so it works without LoadContentFile.
        /// </summary>
        public string GetNandEmergencyDownloadFlashProgrammer(string xmlPath) 
        {
             System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs or external
            // entities referenced by the document.
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(xmlPath);

            // Every build element anywhere in the document, in document order.
            System.Xml.XmlNodeList BuildRoot = XmlDoc.GetElementsByTagName("build");
            String filePath;
            String flash_programmer_path = "";
            String windows_root_path;

            foreach (System.Xml.XmlNode buildFilesNode in BuildRoot)
            {
                // Reset for each build, so one build's root never carries over into the next.
                // Within a build, windows_root_path must appear before the download_file elements
                // to apply to them.
                windows_root_path = "";


                foreach (System.Xml.XmlNode buildNode in buildFilesNode.ChildNodes)
                {
                    if (buildNode.Name == "windows_root_path")
                    {
                        windows_root_path = buildNode.InnerText;
                    }
                    if (buildNode.Name == "download_file")
                    {
                        // Cleared for each download_file, so a name found in an earlier entry
                        // without a path is discarded here.
                        flash_programmer_path = "";
                        filePath = "";
                        foreach (System.Xml.XmlNode pathNode in buildNode.ChildNodes)
                        {
                            if (pathNode.Name == "file_path")
                            {                               
                                filePath = pathNode.InnerText;
                            }

                            if (pathNode.Name == "file_name")
                            {
                               // Only this substring match keeps a name; any other file_name
                               // leaves the result empty.
                               if(pathNode.InnerText.Contains("ENPRG"))
                               {
                                   flash_programmer_path = pathNode.InnerText;
                               }
                            }

                            // Checked after every child, so file_path and file_name may appear in
                            // either order.
                            if (filePath != "" && flash_programmer_path != "")
                            {
                                // Example: root "C:\b", path "img\", name "x_ENPRG.hex" gives
                                // "C:\b\img\x_ENPRG.hex". If file_path is rooted, Path.Combine
                                // returns it unchanged and the root is ignored.
                                flash_programmer_path = System.IO.Path.Combine(filePath, flash_programmer_path);
                                flash_programmer_path = System.IO.Path.Combine(windows_root_path, flash_programmer_path);
                               
                                return flash_programmer_path;
                            }

                        }
                    }
                }
            }

            // Reached when no entry matched; the result is "" or, if the last download_file had a
            // matching name but no path, that bare name.
            return flash_programmer_path;

        }
               
        //--------------------------------------------------------------
        public MetaBuildParser()
        {
        }
        //--------------------------------------------------------------
        private void UpdateLog(String information)
        {
            // The null check is what makes the event optional.
            if (OnMetaBuildParserEvent != null)
            {
                OnMetaBuildParserEvent(this, information);
            }
        }
        //--------------------------------------------------------------
        private String AdjustPathsToWindows(String path)
        {
            // Only slashes are converted; case, ".." segments and doubled separators are left as
            // they are.
            String result=path.Replace("/", "\\");

            return result;
        }
        //--------------------------------------------------------------
        private String CombineSourcePathWithFile(String sourcePath, String path, String file)
        {
            String result="";

            sourcePath = AdjustPathsToWindows(sourcePath);

            // A leading "." marks a path relative to the content file's directory. Any other path
            // is used on its own, and sourcePath is ignored.
            if (path.StartsWith("."))
            {
                // This removes every ".\" in the string, not just the leading one. It runs before
                // slash conversion, so a "./" prefix is not stripped and becomes ".\" afterwards.
                // Example: source "C:\m", path ".\bin\", file "a.mbn" gives "C:\m\bin\a.mbn".
                path = path.Replace(".\\", "");
                path = AdjustPathsToWindows(path);
                result=Path.Combine(sourcePath, path, file);
            }
            else
            {
                path = AdjustPathsToWindows(path);
                // Absolute paths stay absolute; other relative paths end up relative to the
                // process's current directory.
                result = Path.Combine(path, file);
            }
            return result;
        }
        //--------------------------------------------------------------
        private String CombineSourcePathWithFile(String path, String file)
        {
            // Plain concatenation with one backslash, with no check: a path that already ends in
            // "\" yields a doubled separator, and forward slashes are kept.
            String result = path + "\\" + file;
            return result;
        }

        //--------------------------------------------------------------
        public void LoadContentFile(String contentFile)
        {
             if (File.Exists(contentFile))
            {
                // Both fields are set before deserialization, so if it throws they already point
                // at the new file while metaContentType keeps its previous value.
                xmlPath=contentFile;
                sourceDirectory = Path.GetDirectoryName(contentFile);
                // FileShare.Read lets other readers open the file while it is being deserialized.
                FileStream fs=new FileStream(contentFile,FileMode.Open,FileAccess.Read,FileShare.Read);
                XmlSerializer XmlContentSerializer = new XmlSerializer(typeof(contentsType));
                metaContentType = (contentsType)XmlContentSerializer.Deserialize(fs);
                fs.Close();
            }
            else
            {
                // A missing file leaves all three fields untouched.
                throw new System.Exception("Failed to locate the file " + contentFile);
            }
        }
        //--------------------------------------------------------------
        public String GetProductInfo()
        {
            EnsureMetaContentExists();        
            return metaContentType.product_info.product_name;
        }
        //--------------------------------------------------------------
        public String GetPartitionFile()
        {
            EnsureMetaContentExists();
            // Uses only the first build, the first partition_file, and its first path and name.
            // The two parts are concatenated with no separator, so file_path must end with its own
            // separator. If any of these entries is missing, this throws.
            return metaContentType.builds_flat[0].partition_file[0].file_path[0].Value
                + metaContentType.builds_flat[0].partition_file[0].file_name[0].Value;
        }
        //--------------------------------------------------------------
        public String GetPartitionPatchFile()
        {
            EnsureMetaContentExists();
            // Any failure, such as no partition_patch_file entry, is reported as "", which
            // CreateSearchPathListForDownload reads as "no patch file".
            try
            {
                String path = metaContentType.builds_flat[0].partition_patch_file[0].file_path[0].Value +
                                metaContentType.builds_flat[0].partition_patch_file[0].file_name[0].Value;

                return path;
            }
            catch {
                return "";
            }
        }

        //--------------------------------------------------------------
        public String GetPartitionFileAdjustPath()
        {
            String path = GetPartitionFile();
            // Example: sourceDirectory "C:\m" and partition path "a/b.xml" become "C:\m\a\b.xml".
            return AdjustPathsToWindows(CombineSourcePathWithFile(sourceDirectory, path));
        }
        //--------------------------------------------------------------
        public List<String> GetFlashProgrammer()
        {
            List<String> files = new List<String>();

            System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(xmlPath);

            System.Xml.XmlNodeList BuildRoot = XmlDoc.GetElementsByTagName("build");
            String filePath;
            String flash_programmer_path;
            String windows_root_path;

            foreach (System.Xml.XmlNode buildFilesNode in BuildRoot)
            {
                // As in the ENPRG lookup, the root applies only to entries that come after
                // windows_root_path within the same build.
                windows_root_path = "";


                foreach (System.Xml.XmlNode buildNode in buildFilesNode.ChildNodes)
                {
                    if (buildNode.Name == "windows_root_path")
                    {
                        windows_root_path = buildNode.InnerText;
                    }
                    if (buildNode.Name == "flash_programmer" || buildNode.Name == "dload_boot_image" || buildNode.Name == "device_programmer")
                    {
                        flash_programmer_path = "";
                        filePath = "";
                        foreach (System.Xml.XmlNode pathNode in buildNode.ChildNodes)
                        {
                            if (pathNode.Name == "file_path")
                            {
                                filePath = pathNode.InnerText;
                            }
                            
                            if (pathNode.Name == "file_name")
                            {
                                flash_programmer_path = pathNode.InnerText;
                            }

                            // The path is added as soon as both the path and the name are
                            // non-empty, whatever their order among the children.
                            if (filePath != "" && flash_programmer_path != "")
                            {
                                // Removes "$", the braces and each listed "_bid:" prefix, so a
                                // path such as "${boot_bid:x}/bin/" becomes "x/bin/". Braces go
                                // first and the prefixes second; prefixes not listed here stay in
                                // the path.
                                filePath = filePath.Replace("$", "");
                                filePath = filePath.Replace("{", "");
                                filePath = filePath.Replace("}", "");
                                filePath = filePath.Replace("apps_bid:", "");
                                filePath = filePath.Replace("boot_bid:", "");
                                filePath = filePath.Replace("modem_bid:", "");
                                filePath = filePath.Replace("rpm_bid:", "");
                                filePath = filePath.Replace("tz_bid:", "");
                                filePath = filePath.Replace("wcnss_bid:", "");
                                filePath = filePath.Replace("lpass_bid:", "");
                                filePath = filePath.Replace("dbi_bid:", "");
                                filePath = filePath.Replace("sdi_bid:", "");                                
                                
                                flash_programmer_path = System.IO.Path.Combine(filePath, flash_programmer_path);
                                // The name joined with its path is passed as the file argument, so
                                // a root beginning with "." resolves against sourceDirectory,
                                // while any other root is used directly.
                                flash_programmer_path = CombineSourcePathWithFile(sourceDirectory, windows_root_path, flash_programmer_path);

                                files.Add(flash_programmer_path);
                            }
                        }
                    }
                }
            }

            return files;

        }

        //--------------------------------------------------------------
        public List<String> GetFileLocations()
        {
            System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(xmlPath);

            System.Xml.XmlNodeList BuildRoot=XmlDoc.GetElementsByTagName("build");

            System.Xml.XmlNodeList result = XmlDoc.GetElementsByTagName("file_path");

            List<String> fileLocations=new List<string>();
            Regex rgx = new Regex("[^A-Za-z0-9./]");
            String filePath;
            String windows_root_path;
            String finalPath;
            foreach (System.Xml.XmlNode buildFilesNode in BuildRoot)
            {
                windows_root_path = "";
                
                
                foreach (System.Xml.XmlNode buildNode in buildFilesNode.ChildNodes)
                {
                    // Reset for each child of the build, so a path never leaks from one entry to
                    // the next.
                    filePath = "";
                    if (buildNode.Name == "windows_root_path")
                    {
                        windows_root_path = buildNode.InnerText;
                    }
                    foreach (System.Xml.XmlNode pathNode in buildNode.ChildNodes)
                    {
                        if (pathNode.Name == "file_path")
                        {
                            filePath = pathNode.InnerText;
                        }
                        // Entries before windows_root_path, and builds with no root at all, add
                        // nothing.
                        if (windows_root_path != "" && filePath != "")
                        {
                            filePath = filePath.Replace("$", "");
                            filePath = filePath.Replace("{", "");
                            filePath = filePath.Replace("}", "");
                            filePath = filePath.Replace("apps_bid:", "");
                            filePath = filePath.Replace("boot_bid:", "");
                            filePath = filePath.Replace("modem_bid:", "");
                            filePath = filePath.Replace("rpm_bid:", "");
                            filePath = filePath.Replace("tz_bid:", "");
                            filePath = filePath.Replace("wcnss_bid:", "");
                            filePath = filePath.Replace("lpass_bid:", "");
                            filePath = filePath.Replace("dbi_bid:", "");
                            filePath = filePath.Replace("sdi_bid:", "");

                            
                            // The roots are left unresolved here; a "." root is resolved later,
                            // when CreateSearchPathListForDownload passes the entry through
                            // CombineSourcePathWithFile.
                            finalPath = Path.Combine(windows_root_path, filePath);
                            // The Contains check keeps each path only once, in the order it first
                            // appears in the document.
                            if (!fileLocations.Contains(finalPath))
                            {
                                fileLocations.Add(finalPath);
                            }
                        }
                        
                    }
                 }
             }

            return fileLocations;
        }
        //--------------------------------------------------------------
        private String GetFileExactLocations(String fileName)
        {
            System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(xmlPath);

            System.Xml.XmlNodeList BuildRoot = XmlDoc.GetElementsByTagName("build");

            System.Xml.XmlNodeList result = XmlDoc.GetElementsByTagName("file_path");

            List<String> fileLocations = new List<string>();
            Regex rgx = new Regex("[^A-Za-z0-9./]");
            String filePath;
            String windows_root_path;
            String finalPath;
            foreach (System.Xml.XmlNode buildFilesNode in BuildRoot)
            {
                windows_root_path = "";


                foreach (System.Xml.XmlNode buildNode in buildFilesNode.ChildNodes)
                {
                    filePath = "";
                    if (buildNode.Name == "windows_root_path")
                    {
                        windows_root_path = buildNode.InnerText;
                    }
                    foreach (System.Xml.XmlNode pathNode in buildNode.ChildNodes)
                    {
                        // A file_path that comes before its file_name, or with another node
                        // between them, is not matched.
                        if (pathNode.Name == "file_name" && pathNode.InnerText == fileName && pathNode.NextSibling != null && pathNode.NextSibling.Name == "file_path")
                        {
                            filePath = pathNode.NextSibling.InnerText;
                        
                            // A match in a build with no root seen yet is skipped, and the search
                            // goes on to later entries.
                            if (windows_root_path != "" && filePath != "")
                            {
                                filePath = filePath.Replace("$", "");
                                filePath = filePath.Replace("{", "");
                                filePath = filePath.Replace("}", "");
                                filePath = filePath.Replace("apps_bid:", "");
                                filePath = filePath.Replace("boot_bid:", "");
                                filePath = filePath.Replace("modem_bid:", "");
                                filePath = filePath.Replace("rpm_bid:", "");
                                filePath = filePath.Replace("tz_bid:", "");
                                filePath = filePath.Replace("wcnss_bid:", "");
                                filePath = filePath.Replace("lpass_bid:", "");
                                filePath = filePath.Replace("dbi_bid:", "");
                                filePath = filePath.Replace("sdi_bid:", "");


                                finalPath = Path.Combine(windows_root_path, filePath);
                                // The first qualifying match in document order wins.
                                return finalPath;
                          }
                        }

                    }
                }
            }

            // Null tells the caller to fall back to the GetFileLocations list.
            return null;
        }
        //--------------------------------------------------------------
        public bool CopyFile(String src, String dst, bool overrideFile, out bool filedownloaded)
        {
            
            filedownloaded = false;
            if (!File.Exists(src))
            {
                UpdateLog("Warning: File not Exist, Do not Copy " + src);
            }
            else
            {            
                try
                {
                    // When overriding is not allowed, an existing target is kept and still counted
                    // as present.
                    if (File.Exists(dst) && (!overrideFile))
                    {
                        UpdateLog("Warning: Target File\n" + dst + "\nExists, You are not suppose to overwite it, will not copy");
                    }
                    else
                    {
                        // Overwrite is passed as true because the existence check above has
                        // already decided whether replacing is allowed.
                        File.Copy(src, dst, true);
                        UpdateLog("Success: Downloaded File " + src);

                    }

                    filedownloaded = true;

                }
                catch (Exception ex)
                {
                    UpdateLog("Warning: " + ex.Message + " Failed to Download File " + src);
                    return false;
                }

            }

            return true;
        }

        //--------------------------------------------------------------
        public void CreateSearchPathListForDownload(ref String partitionFile, 
            ref String patchFile, 
            ref List<String> filesToFlatten,
            ref UInt64 totalSizeInBytes)
        {

            // Zeroed first so that nothing from the caller's value survives when there is no patch
            // file.
            totalSizeInBytes = 0;
            if (patchFile == "")
            {
                patchFile = GetPartitionPatchFile();
            }
            if (patchFile != "")
            {
                patchFile = AdjustPathsToWindows(CombineSourcePathWithFile(sourceDirectory, patchFile));

                //calculate the total size of the patch file
                Patch patch = new Patch(); patch.PatchFile = patchFile;
                // The out argument replaces the zero, so the patch total becomes the starting
                // value that file sizes are added to.
                patch.GetPatchTotalSize(out totalSizeInBytes);
            }

            if (partitionFile == "")
            {
                // A partition file passed in by the caller is used as given, without this path
                // adjustment.
                partitionFile = GetPartitionFileAdjustPath();                
            }

            // Computed once and reused as the fallback for every file.
            List<String> Locations= GetFileLocations();
            RawProgram raw = new RawProgram();
            raw.RawProgramFile = partitionFile;
                       

            List<String> programmableFiles = null;
            
            // The partition type selects the listing method: eMMC uses GetFileNames, every other
            // non-null type uses the NAND variant.
            RawProgram.PARTITION_TYPE partitionType = raw.GetPartitionType();
            if (partitionType == RawProgram.PARTITION_TYPE.PARTITION_TYPE_NULL)
            {
                throw new System.Exception("Invalid Partition Type");
            }
            else if (partitionType == RawProgram.PARTITION_TYPE.PARTITION_TYPE_EMMC)
            {
                raw.GetFileNames(out programmableFiles);
            }
            else
            {
                raw.GetNANDFileNames(out programmableFiles, partitionType);
            
            }
           
            foreach (String file in programmableFiles)
            {
                UpdateLog("Search File: " + file);
                bool fileFound = false;
                //Load up the build path first
                String fileLocation = GetFileExactLocations(file);
                if(fileLocation!=null)
                {
                   String realFile = CombineSourcePathWithFile(sourceDirectory, fileLocation, file);
                   // A file that is already in the list is not added again and counts as not found
                   // for this name.
                   if (!filesToFlatten.Contains(realFile) && File.Exists(realFile))
                   {
                       UpdateLog("File Found:" + realFile);
                       filesToFlatten.Add(realFile);
                       fileFound = true;
                       
                       //calculate the total length
                       FileInfo info = new FileInfo(realFile);
                       UInt64 len = Convert.ToUInt64(info.Length);
                       if ((len % 512) != 0)
                       {
                           // Rounds up to whole 512-byte units: 1000 becomes 1024, while 1024
                           // stays 1024.
                           len = (len / 512) * 512 + 512;
                       }
                       totalSizeInBytes += len;

                    }   
                }
                else
                {
                    foreach (String fileNames in Locations)
                    {

                        String realFile = CombineSourcePathWithFile(sourceDirectory, fileNames, file);
                        // The fileFound check makes the first existing match win; later locations
                        // are still visited but add nothing.
                        if (fileFound == false && !filesToFlatten.Contains(realFile) && File.Exists(realFile))
                        {
                            UpdateLog("File Found:" + realFile);
                            filesToFlatten.Add(realFile);
                            fileFound = true;

                            //calculate the total length
                            FileInfo info = new FileInfo(realFile);
                            UInt64 len = Convert.ToUInt64(info.Length);
                            if ((len % 512) != 0)
                            {
                                len = (len / 512) * 512 + 512;
                            }
                            totalSizeInBytes += len;

                        }
                    }
                }
                if (!fileFound)
                {
                     UpdateLog("WARNING! FILE NOT FOUND: " + file);
                     // Stops the whole search; any files added before this point remain in
                     // filesToFlatten.
                     throw new System.Exception("file not found: " + file);
                }
                
            }
        }


        //--------------------------------------------------------------
        public void FlattenMetaBuild(String localDirectoryLocation, String partitionFile, bool overrideFile)
        {

            try
            {
                List<String> orderedFileList = new List<string>();
                List<String> FilesToBeDownloaded = new List<string>();
                if (!Directory.Exists(localDirectoryLocation))
                {
                    UpdateLog("Creating the directory " + localDirectoryLocation);
                    Directory.CreateDirectory(localDirectoryLocation);
                }

                UInt64 len = 0;
                // The patch name starts empty so that it is always taken from the content file.
                String pf = partitionFile; String pp="";

                CreateSearchPathListForDownload(ref pf, ref pp, ref FilesToBeDownloaded, ref len);

                orderedFileList = GetFlashProgrammer();
                foreach (String file in orderedFileList)
                {
                    FilesToBeDownloaded.Add(file);
                }
                // At this point pf holds the resolved path written back by the search.
                FilesToBeDownloaded.Add(pf);

                if (pp != "")
                {
                    FilesToBeDownloaded.Add(pp);
                }



                bool filedownloaded=false;
                // Files are copied by name only, so two files with the same name from different
                // folders target the same path. With overriding the later one wins; without it,
                // the later one is skipped.
                foreach (String file in FilesToBeDownloaded)
                {
                    UpdateLog("Downloading " + file+" ...");  
        
                    String fileName = Path.GetFileName(file);
                    // The return value is not checked; a failure shows up only through
                    // filedownloaded and the log, and the loop moves on to the next file.
                    CopyFile(file, Path.Combine(localDirectoryLocation, fileName),overrideFile,out filedownloaded);
                    if (filedownloaded == false)
                    {
                        UpdateLog("Failed to download the file " + file);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions, including a file not being found, reach the caller.
                throw ex;
            }

        }
        //--------------------------------------------------------------
        private void EnsureMetaContentExists()
        {
            // Only the deserialized object is checked; the raw-XML methods depend on xmlPath
            // instead.
            if (metaContentType == null)
            {
                throw new System.Exception("Content objects are not initialized. Called Load method first!");
            }
            
        }        
    }
}
