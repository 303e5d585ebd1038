namespace RALNOZA.QTMApplication
{
    using System;
    using System.Collections;
    using System.Linq;
    using RALNOZA.QsprTestObjects.Tests.Base;
    using System.IO;
    using System.Xml.XPath;
    using System.Security.Cryptography;
    using QsprShared.Trace;
    using QsprMiscShared.Utilities;

    /// <summary>
    /// Class for Linked Tree helpers
    /// </summary>
    public class LinkedTree
    {
        /// <summary>
        /// Gets linked tree info from hashtable
        /// </summary>
        public static Hashtable LinkInfo = new Hashtable();

        /// <summary>
        /// Struct of information on Linked Tree
        /// </summary>
        public struct LinkInformation
        {
            /// <summary>
            /// Config File Name {or Config Filename}
            /// </summary>
            public string configFileName;

            /// <summary>
            /// Checksum of the config file
            /// </summary>
            public byte[] configFileChecksum;
        }

        /// <summary>
        /// Returns the Config Filename
        /// </summary>
        /// <param name="fName">File Name</param>
        /// <returns>Config Filename</returns>
        public static string configFileName(string fName)
        {
            // A missing key yields null, and unboxing null to the struct throws; the catch turns
            // that into an empty name.
            try
            {
                LinkInformation linkInfo = (LinkInformation)LinkInfo[fName];
                return linkInfo.configFileName;
            }
            catch (Exception)    // Not found
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the ConfigFileCheckSum
        /// </summary>
        /// <param name="fName">File Name</param>
        /// <returns>Config FileChecksum</returns>
        public static byte[] configFileChecksum(string fName)
        {
            // Same not-found path as configFileName, returning an empty array rather than null.
            try
            {
                LinkInformation linkInfo = (LinkInformation)LinkInfo[fName];
                return linkInfo.configFileChecksum;
            }
            catch (Exception)    // Not found
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Updates LinkInfo hashtable with linkInfo struct.  
        /// Updates File Name and Checksum.  Previous Config name set.
        /// Filename is Key in Hashtable LinkInfo
        /// </summary>
        /// <param name="fName">File Name</param>
        public static void updateConfig(string fName)
        {   
            // Rebuilds the entry from disk each call; the checksum is taken only when the tree
            // names a config file.
            LinkInformation linkInfo = new LinkInformation();
            linkInfo.configFileName = getConfigFileName(fName);
            if (linkInfo.configFileName != "")
            {
                linkInfo.configFileChecksum = GetFileHash(linkInfo.configFileName);
            }
            else
            {
                linkInfo.configFileChecksum = new byte[0];
            }
            // The indexer returns null for a missing key, so Add runs only for new file names;
            // otherwise the entry is replaced.
            if (LinkInfo[fName] == null)                  // If this is a new instance
            {
                LinkInfo.Add(fName, linkInfo);
            }
            else
            {
                LinkInfo[fName] = linkInfo;               // Write over the old information
            }
        }

        /// <summary>
        /// Checks to see is the config changed between runs.
        /// Will not check, if Filename is not found in Linkedlist.
        /// Created UpdateConfig 
        /// </summary>
        /// <param name="folderProperties">Link config file xml</param>
        public static void checkConfig(FolderTestProperties folderProperties)
        {
            // Skipped while the config location has been edited, so a manual edit is not
            // overwritten by the file on disk.
            if (folderProperties.LinkConfigLocationEdited == false)
            {
                if (hasChanged(folderProperties))
                {
                    updateConfig(folderProperties.LinkLocation);
                }
            }
        }

        /// <summary>
        /// If Config or config checksum has changed. 
        /// </summary>
        /// <param name="folderProperties">Link config file xml</param>
        /// <returns></returns>
        private static bool hasChanged(FolderTestProperties folderProperties)
        {
            string foundConfigFile = getConfigFileName(folderProperties.LinkLocation);
            string configFileName = folderProperties.ConfigLocation;
            byte[] configFileChecksum = folderProperties.ConfigChecksum;

            // A different path counts as a change even if the file contents match.
            if (foundConfigFile !=  configFileName)
            {
                return true;
            }
            // With no config file named in either place there is nothing to hash, so equal empty
            // paths mean no change.
            if (foundConfigFile != "")
            {
                byte[] checkHash = GetFileHash(foundConfigFile);
                // A hash failure gives an empty array, which differs in length from a stored MD5
                // and so counts as changed.
                if (!AreChecksumsEqual(checkHash, configFileChecksum))
                {
                    return true;
                }
            }
            return false;  // No change
        }

        /// <summary>
        /// Gets the tree's config path
        /// </summary>
        /// <param name="fName">the tree config location</param>
        /// <returns>Config Path</returns>
        public static string getConfigFileName(string fName)
        {
            // Stays empty if the file cannot be read or the node is absent; callers treat empty as
            // "no config file".
            string configFilePath = "";
            try
            {
                XPathDocument xPathDoc = new XPathDocument(fName);
                XPathNavigator docnav = xPathDoc.CreateNavigator();

                // Only the first matching node is used.
                XPathNodeIterator it = docnav.Select("/SerializeComponents/theRootTest/RootProperties/ConfigFileName");
                if (it.MoveNext())
                {
                    configFilePath = it.Current.Value;
                }
            }
            catch (Exception e)
            {
                QsprShared.Trace.TraceMessage.Write("LinkedTreeConfig.cs ", "getConfigFileName " + e.Message, TraceMessageType.Error);
            }
            return configFilePath;
        }

        /// <summary>
        /// Gets the checksum of the file
        /// </summary>
        /// <param name="source">File to get hash of</param>
        /// <returns>Checksum</returns>
        public static byte[] GetFileHash(string source)
        {
            // The empty array is returned on any failure, so a missing file and an unreadable file
            // look the same.
            byte[] md5HashBytes = new byte[0];
            try
            {
                using (FileStream stream = new FileStream(source, FileMode.Open, FileAccess.Read))
                {
                    using (MD5 md5 = new MD5CryptoServiceProvider())
                    {
                        md5HashBytes = md5.ComputeHash(stream);
                    }
                }
            }
            catch (Exception e)
            {
                QsprShared.Trace.TraceMessage.Write("LinkedTreeConfig.cs ", "GetFileHash  " + e.Message, TraceMessageType.Error);
            }
            return md5HashBytes;
        }

        /// <summary>
        /// Gets if the check sum are the same, Efficient Loop, if not the same then returns false
        /// </summary>
        /// <param name="sourceChecksum">Source Check Sum</param>
        /// <param name="checksumToComapre">Checksum to compare source to</param>
        /// <returns>true if the same</returns>
        public static bool AreChecksumsEqual(byte[] sourceChecksum, byte[] checksumToComapre)
        {
            // Differing lengths, such as an empty failure result against a 16-byte MD5, are
            // unequal without comparing bytes.
            if (sourceChecksum.Length != checksumToComapre.Length)
            {
                return false;
            }
            for (int i = 0; i < sourceChecksum.Length; i++)
            {
                if (sourceChecksum[i] != checksumToComapre[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// if tree can be linked 
        /// </summary>
        /// <param name="fName">Tree Name</param>
        /// <param name="registeredOnly">Only Registered LinkedTrees?</param>
        /// <returns>if tree can be linked</returns>
        public static bool CanLinkTree(string fName, bool registeredOnly)
        {
            try
            {
                if (registeredOnly)
                {
                    // Compressed trees are unpacked to a temporary file so XPath can read plain
                    // XML.
                    if (fName.ToLower().EndsWith(".cxtt"))
                    {
                        string newFileName = TTDWpfTreeView.GetDecompressedFileName(fName);
                        FileCompressionUtility.DecompressFile(fName, newFileName);
                        fName = newFileName;
                    }

                    XPathDocument xPathDoc = new XPathDocument(fName);
                    XPathNavigator docnav = xPathDoc.CreateNavigator();
                    string treeStringId = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/TreeStringID");

                    // fName now holds the decompressed name here, so this test applies to that
                    // name, not the one passed in.
                    if (fName.ToLower().EndsWith(".cxtt"))
                    {
                        string tempFileName = TTDWpfTreeView.GetDecompressedFileName(fName);
                        File.Delete(tempFileName);
                    }

                    // "-1" is the same placeholder getRegistrationInfo stores for a missing ID, so
                    // both mean unregistered.
                    if (string.IsNullOrEmpty(treeStringId) || treeStringId == "-1")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any read or decompression failure makes the tree unlinkable.
                QsprShared.Trace.TraceMessage.Write("LinkedTreeConfig.cs ", "getRegistration " + e.Message, TraceMessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Gets the pathed to the tree's registration info
        /// </summary>
        /// <param name="fName">Tree's path</param>
        /// <returns>Hashtable of registration info</returns>
        public static Hashtable getRegistrationInfo(string fName)
        {
            Hashtable registration = new Hashtable();
            try
            {
                XPathDocument xPathDoc = new XPathDocument(fName);
                XPathNavigator docnav = xPathDoc.CreateNavigator();

                string treeStringId = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/TreeStringID");
                // A missing ID is stored as "-1" so callers always find the key with a value.
                if (string.IsNullOrEmpty(treeStringId))
                {
                    treeStringId = "-1";
                }
                registration.Add("TreeStringID", treeStringId);

                string treeId = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/NodeRID");
                if (string.IsNullOrEmpty(treeId))
                {
                    treeId = "-1";
                }
                registration.Add("TreeID", treeId);

                // Unlike the IDs, these fields keep an empty string when absent.
                string siteTreeStringId = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/SiteTreeID");
                registration.Add("SiteTreeID", siteTreeStringId);

                string siteKey = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/SiteKey");
                registration.Add("SiteKey", siteKey);

                string machineName = GetXmlValue(docnav, "/SerializeComponents/theRootTest/RootProperties/RegisteredMachine");
                registration.Add("RegisteredMachine", machineName);
            }
            catch(Exception e)
            {
                // On failure the keys added so far are still returned, so a caller may get a
                // partial table.
                QsprShared.Trace.TraceMessage.Write("LinkedTreeConfig.cs ", "getRegistrationInfo " + e.Message, TraceMessageType.Error);
            }
            return registration;
        }

        /// <summary>
        /// GetXmlValue
        /// </summary>
        /// <param name="navigator">XPathNavigator</param>
        /// <param name="nodePath">Node Path</param>
        /// <returns></returns>
        private static string GetXmlValue(XPathNavigator navigator, string nodePath)
        {
            // Empty is returned both when the node is missing and when the path cannot be
            // evaluated.
            string nodeValue = "";
            try
            {
                XPathNodeIterator it = navigator.Select(nodePath);
                if (it.MoveNext())
                {
                    nodeValue = it.Current.Value;
                }
            }
            catch (Exception e)
            {
                QsprShared.Trace.TraceMessage.Write("LinkedTreeConfig.cs ", "GetXmlValue " + e.Message, TraceMessageType.Error);
            }
            return nodeValue;
        }

    }
}
