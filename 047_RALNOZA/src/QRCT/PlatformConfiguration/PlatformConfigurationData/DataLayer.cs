/*
 * Moves a platform between its serialized file and the in-memory node tree, and keeps a list of
 * recently used files in the application settings. OpenPlatform deserializes the file into a
 * wrapper and has the node factory build the root node from the wrapper's Item. SavePlatform does
 * the reverse, creating the target directory first. SaveRecentFiles stores each file's path with a
 * string tag chosen from its runtime type, and GetRecentFiles turns each tag back into a matching
 * node. Those two sets of tag strings must match exactly, or an entry is skipped when it is read
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using Constants = RALNOZA.QRCT.ModuleLib.Constants;
using NV = RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RFC = RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData
{
    public class DataLayer
    {
        /// <summary>
        /// The one shared dependency, used in both directions: GetNode builds nodes from serialized
        /// items, and GetItem builds items back from nodes.
        /// </summary>
        private readonly Factory _nodeFactory;
      
        public DataLayer(Factory nodeFactory)
        {
            _nodeFactory = nodeFactory;
        }

        public PlatformConfiguration.PlatformConfigurationDomain.Platform.Platform OpenPlatform(string filePath)
        {
            var serializer = new SerializerHelper();
            try
            {
                // The unqualified Platform here is the serialization wrapper with Name and Item,
                // not the domain Platform that this method returns.
                var platform = serializer.DeSerializeObject<Platform>(filePath);
                // The root gets a null parent and the file path. If the factory returns a node
                // that is not a PFCNode, the `as` cast leaves Tree.Root null instead of throwing.
                // The object initializer assigns Root on the Tree that the constructor already
                // created.
                return new PlatformConfiguration.PlatformConfigurationDomain.Platform.Platform(filePath) { Tree = { Root = _nodeFactory.GetNode(platform.Item, null, filePath) as PFCNode } };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void SavePlatform(PlatformConfiguration.PlatformConfigurationDomain.Platform.Platform platform)
        {
            var serializer = new SerializerHelper();
            try
            {
                var platformWrapper = new Platform();
                // Creates a missing folder first, so a new path such as a fresh project folder can
                // be written without a directory-not-found failure.
                if (!Directory.Exists(Path.GetDirectoryName(platform.FilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(platform.FilePath));
                }

                platformWrapper.Name = platform.Name;
                // The factory walks the tree from the root and returns the single serializable
                // item that holds the whole platform.
                platformWrapper.Item = _nodeFactory.GetItem(platform.Tree.Root);

                serializer.SerializeObject(platformWrapper, platform.FilePath);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public void SaveRecentFiles(IEnumerable<FileBase> recentFiles)
        {
            // The stored list is cleared and rebuilt, so it is replaced rather than appended to.
            // Any file whose path no longer exists on disk is dropped.
            Constants.ConfigFactory.ConfigManager.Config.PlatformConfigurationSettings.RecentlyUsedFiles.Clear();
            foreach (var file in recentFiles)
            {
                if (File.Exists(file.FilePath))
                {
                    var recentFile = new Constants.RecentFile();
                    recentFile.FilePath = file.FilePath;
                    // The first type test that matches wins. A class listed after one of its base
                    // classes would get the base class's tag. If no test matches, FileType keeps
                    // the RecentFile default, and the entry is still added.
                    if (file is PFCNode)
                    {
                        recentFile.FileType = "Root";
                    }
                    else if (file is NV.NVFile)
                    {
                        recentFile.FileType = "NVFile";
                    }
                    else if (file is RFC.RFCFile)
                    {
                        recentFile.FileType = "RFCFile";
                    }
                    else if (file is RFC.APTCharFile)
                    {
                        recentFile.FileType = "APTCharFile";
                    }
                    else if (file is RFC.LTETimingFile)
                    {
                        recentFile.FileType = "LTE_Timing";
                    }
                    else if (file is RFC.MMWAntennaFile)
                    {
                        recentFile.FileType = "mmWAntennaModuleFile";
                    }
                    else if (file is RFC.NR5GTimingFile)
                    {
                        recentFile.FileType = "NR5G_TimingFile";
                    }
                    else if (file is RFC.PAParamFile)
                    {
                        recentFile.FileType = "PAParamFile";
                    }
                    else if (file is RFC.PlatformGPIOFile)
                    {
                        recentFile.FileType = "PlatformGPIOFile";
                    }
                    else if (file is RFC.QCNFile)
                    {
                        recentFile.FileType = "QCNFile";
                    }
                    else if (file is RFC.QSEQFile)
                    {
                        recentFile.FileType = "QSEQFile";
                    }
                    else if (file is RFC.QSEQTestFile)
                    {
                        recentFile.FileType = "QSEQTestFile";
                    }
                    else if (file is RFC.ResourcesAllocationFile)
                    {
                        recentFile.FileType = "ResourcesAllocationFile";
                    }
                    else if (file is RFC.RFCalInputFile)
                    {
                        recentFile.FileType = "RFCalInputFile";
                    }
                    Constants.ConfigFactory.ConfigManager.Config.PlatformConfigurationSettings.RecentlyUsedFiles.Add(recentFile);
                }
            }
            // The settings are written once, after the whole list is rebuilt, rather than once for
            // each entry.
            Constants.ConfigFactory.ConfigManager.UpdateConfigFile();
        }

        /// <summary>
        /// Returns placeholder nodes with a null parent for the stored paths that still exist, in
        /// the order they were stored.
        /// </summary>
        public IEnumerable<FileBase> GetRecentFiles()
        {
            var recentFiles = new List<FileBase>();
            foreach (var file in Constants.ConfigFactory.ConfigManager.Config.PlatformConfigurationSettings.RecentlyUsedFiles)
            {
                if (File.Exists(file.FilePath))
                {
                    // A tag that matches none of these cases, including an unset one, adds
                    // nothing, so that entry disappears from the returned list.
                    switch (file.FileType)
                    {
                        case "Root":
                            recentFiles.Add(new PFCNode(file.FilePath));
                            break;
                        case "NVFile":
                            recentFiles.Add(new NV.NVFile(null, file.FilePath, string.Empty));
                            break;
                        case "APTCharFile":
                            recentFiles.Add(new RFC.APTCharFile(null, file.FilePath, string.Empty));
                            break;
                        case "LTE_Timing":
                            recentFiles.Add(new RFC.LTETimingFile(null, file.FilePath, string.Empty));
                            break;
                        case "mmWAntennaModuleFile":
                            recentFiles.Add(new RFC.MMWAntennaFile(null, file.FilePath, string.Empty));
                            break;
                        case "NR5G_TimingFile":
                            recentFiles.Add(new RFC.NR5GTimingFile(null, file.FilePath, string.Empty));
                            break;
                        case "PAParamFile":
                            recentFiles.Add(new RFC.PAParamFile(null, file.FilePath, string.Empty));
                            break;
                        case "PlatformGPIOFile":
                            recentFiles.Add(new RFC.PlatformGPIOFile(null, file.FilePath, string.Empty));
                            break;
                        case "QCNFile":
                            // QCNFile is the only type here built with two arguments, with no
                            // third string.
                            recentFiles.Add(new RFC.QCNFile(null,file.FilePath));
                            break;
                        case "QSEQFile":
                            recentFiles.Add(new RFC.QSEQFile(null, file.FilePath, string.Empty));
                            break;
                        case "QSEQTestFile":
                            recentFiles.Add(new RFC.QSEQTestFile(null, file.FilePath, string.Empty));
                            break;
                        case "ResourcesAllocationFile":
                            recentFiles.Add(new RFC.ResourcesAllocationFile(null, file.FilePath, string.Empty));
                            break;
                        case "RFCalInputFile":
                            recentFiles.Add(new RFC.RFCalInputFile(null, file.FilePath, string.Empty));
                            break;
                        case "RFCFile":
                            recentFiles.Add(new RFC.RFCFile(null, file.FilePath, string.Empty));
                            break;
                }
                }
            }
            return recentFiles;
        }
    }
}
