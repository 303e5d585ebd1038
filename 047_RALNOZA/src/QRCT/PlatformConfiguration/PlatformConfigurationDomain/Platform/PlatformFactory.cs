/*
 * Builds Platform objects for each supported file kind; they differ only in the file node placed
 * at the tree root. Each method passes the file path to Platform, which derives Name from it. The
 * root node gets a null parent, so its ParentId is Guid.Empty. The mobile variants take no path,
 * so their Platform has an empty name and path.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform
{
    public class PlatformFactory
    {
        public PlatformFactory()
        { }

        public Platform GetPlatform(String FilePath)
        {
            // The nested initializer Tree = { Root = ... } sets Root on the tree the Platform
            // constructor already created, rather than replacing the tree.
            return new Platform(FilePath)
                {
                    Tree = { Root = new PFCNode(FilePath) }
                };

        }

        public Platform GetPlatformNvFile(String FilePath)
        {
            // Same shape as GetPlatform but with an NVFile root. It passes a null parent, the path
            // and an empty string.
            return new Platform(FilePath)
            {
                Tree = { Root = new NVFile(null, FilePath, string.Empty) }
            };
        }

        /// <summary>
        /// The three mobile variants differ only in the two Boolean arguments passed to
        /// NVMobileFile.
        /// </summary>
        public Platform GetPlatformMobileNvFile()
        {
            return new Platform(string.Empty)
            {
                Tree = { Root = new NVMobileFile(null, false, false) }
            };
        }

        public Platform GetPlatformMobileNvFile_Legacy()
        {
            return new Platform(string.Empty)
            {
                Tree = { Root = new NVMobileFile(null, false, true) }
            };
        }

        public Platform GetPlatformMobileNvFileQpst()
        {
            return new Platform(string.Empty)
            {
                Tree = { Root = new NVMobileFile(null, true, false) }
            };
        }

        /// <summary>
        /// Written without an initializer so ReadFilter can be filled before the node becomes the
        /// root. Each selected object is added in order, and an empty list leaves ReadFilter as
        /// constructed. A null list throws when the foreach starts.
        /// </summary>
        public Platform GetPlatformMobileNvFile_SelectedNv(List<object> selectedNvs)
        {
            Platform platform = new Platform(string.Empty); 
            NVMobileFile nvFile = new NVMobileFile(null, false, false);
            foreach(object _obj in selectedNvs)
            {
                nvFile.ReadFilter.Add(_obj);
            }
            platform.Tree.Root = nvFile;

            return platform;
        }

        /// <summary>
        /// This and each later method pair one root type with the given path, passing a null parent
        /// before it and an empty string after it.
        /// </summary>
        public Platform GetPlatformRfcFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new RFCFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformPlatformGPIOFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new PlatformGPIOFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformLTETimingFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new LTETimingFile(null, FilePath, string.Empty) }
            };
        }

         public Platform GetPlatformMMWAntennaModuleFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new MMWAntennaFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformNR5GTimingFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new NR5GTimingFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformResourcesAllocationFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new ResourcesAllocationFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformRFCalInputFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new RFCalInputFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformPAParamFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new PAParamFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformAPTCharFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new APTCharFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformQSEQConfigFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new QSEQFile(null, FilePath, string.Empty) }
            };
        }

        public Platform GetPlatformQSEQTestFile(String FilePath)
        {
            return new Platform(FilePath)
            {
                Tree = { Root = new QSEQTestFile(null, FilePath, string.Empty) }
            };
        }
    }
}
