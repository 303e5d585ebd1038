/*
 * Builds the in-memory node tree from persisted Item records and flattens a node tree back into
 * Items. GetNode picks a node class from the Item's Type string. Container kinds (File, Folder,
 * Root and any unrecognised type) recurse over Children, passing the node being built as the
 * parent of each child, while the file kinds copy only Name and FilePath. GetItem goes the other
 * way, mapping each node class back to the same Type string and recursing through AddChildItems
 * only for containers. The pfcFilePath given to GetNode is passed unchanged to every node that
 * accepts it, so one call builds a whole tree against one configuration path.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationData
{
    /// <summary>
    /// The factory holds no state, so one instance can serve any number of loads and saves. The
    /// Type strings in GetNode and GetItem must stay identical for a saved tree to load back as the
    /// same node classes.
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// Get the node.
        /// </summary>
        public Node GetNode(Item item, Node parent, string pfcFilePath)
        {
            // The match is an exact, case-sensitive string comparison: an Item with Type "folder"
            // or " Folder" misses every case and becomes a DefaultNode through GetDefault rather
            // than a Folder.
            switch (item.Type)
            {
                case "File":
                    // File is the only file-like Type that recurses into children; every other
                    // file kind below is built as a leaf.
                    return GetFile(item, parent,pfcFilePath);
                case "Folder":
                    return GetFolder(item, parent,pfcFilePath);
                case "RFCFile":
                    return GetRFCFile(item, parent, pfcFilePath);
                case "NVFile":
                    return GetNVFile(item, parent, pfcFilePath);
                case "QSEQFile":
                    return GetQSEQFile(item, parent, pfcFilePath);
                case "QSEQTestFile":
                    return GetQSEQTestFile(item, parent, pfcFilePath);
                case "APTCharFile":
                    return GetAPTCharFile(item, parent, pfcFilePath);
                case "PAParamFile":
                    return GetPAParamFile(item, parent, pfcFilePath);
                case "QCNFile":
                    return GetQCNFile(item, parent, pfcFilePath);
                case "RFCalInputFile":
                    return GetRFCalInputFile(item, parent, pfcFilePath);
                case "PlatformGPIOFile":
                    return GetPlatformGPIOFile(item, parent, pfcFilePath);
                case "LTE_Timing":
                    return GetLTETimingFile(item, parent, pfcFilePath);
                case "mmWAntennaModuleFile":
                    return GetMMWAntennaFile(item, parent, pfcFilePath);
                case "NR5G_TimingFile":
                    return GetNR5GTimingFile(item, parent, pfcFilePath);
                case "ResourcesAllocationFile":
                    return GetResourcesAllocationFile(item, parent, pfcFilePath);
                case "Root":
                    return GetRoot(item, parent, pfcFilePath);
                default:
                    return GetDefault(item, parent, pfcFilePath);
            }
        }
        /// <summary>
        /// Gets the nv file.
        /// </summary>
        private NVFile GetNVFile(Item item, Node parent, string pfcFilePath)
        {
            // File kinds ignore item.Children, so any child Items stored under an NVFile in the
            // file are dropped when the tree is built.
            NVFile nvFile = new NVFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };            
            return nvFile;
        }

        /// <summary>
        /// Gets the RFCFile.
        /// </summary>
        private RFCFile GetRFCFile(Item item, Node parent, string pfcFilePath)
        {
            RFCFile rfcFile = new RFCFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };            
            return rfcFile;
        }

        /// <summary>
        /// Gets the RFCalInputFile.
        /// </summary>
        private RFCalInputFile GetRFCalInputFile(Item item, Node parent, string pfcFilePath)
        {
            RFCalInputFile rfcFile = new RFCalInputFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return rfcFile;
        }

        /// <summary>
        /// Gets the PAParamFile.
        /// </summary>
        private PAParamFile GetPAParamFile(Item item, Node parent, string pfcFilePath)
        {
            PAParamFile file = new PAParamFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return file;
        }

        /// <summary>
        /// Gets the APTCharFile.
        /// </summary>
        private APTCharFile GetAPTCharFile(Item item, Node parent, string pfcFilePath)
        {
            APTCharFile aptCharFile = new APTCharFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return aptCharFile;
        }

        /// <summary>
        /// Gets the QSEQFile.
        /// </summary>
        private QSEQFile GetQSEQFile(Item item, Node parent, string pfcFilePath)
        {
            QSEQFile qseqFile = new QSEQFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return qseqFile;
        }

        /// <summary>
        /// Gets the QSEQTestFile.
        /// </summary>
        private QSEQTestFile GetQSEQTestFile(Item item, Node parent, string pfcFilePath)
        {
            QSEQTestFile qseqTestFile = new QSEQTestFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return qseqTestFile;
        }

        /// <summary>
        /// Gets the QCNFile.
        /// </summary>
        private QCNFile GetQCNFile(Item item, Node parent, string pfcFilePath)
        {
            QCNFile QCNFile = new QCNFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return QCNFile;
        }

        /// <summary>
        /// Gets the PlatformGPIOFile.
        /// </summary>
        private PlatformGPIOFile GetPlatformGPIOFile(Item item, Node parent, string pfcFilePath)
        {
            PlatformGPIOFile platformGPIOFile = new PlatformGPIOFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return platformGPIOFile;
        }

        /// <summary>
        /// Gets the LTETimingFile.
        /// </summary>
        private Node GetLTETimingFile(Item item, Node parent, string pfcFilePath)
        {
            Node lteTimingFile = new LTETimingFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return lteTimingFile;
        }

        /// <summary>
        /// Gets the MmWAntennaFile.
        /// </summary>
        private Node GetMMWAntennaFile(Item item, Node parent, string pfcFilePath)
        {
            Node mmwAntennaFile = new MMWAntennaFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return mmwAntennaFile;
        }

        /// <summary>
        /// Gets the NR5GTimingFile.
        /// </summary>
        private Node GetNR5GTimingFile(Item item, Node parent, string pfcFilePath)
        {
            Node nr5GTimingFile = new NR5GTimingFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return nr5GTimingFile;
        }

        /// <summary>
        /// Gets the ResourcesAllocationFile.
        /// </summary>
        private Node GetResourcesAllocationFile(Item item, Node parent, string pfcFilePath)
        {
            Node resourcesAllocationFile = new ResourcesAllocationFile(parent, pfcFilePath) { Name = item.Name, FilePath = item.FilePath };
            return resourcesAllocationFile;
        }

        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="parent">The parent.</param>
        private RegularFile GetFile(Item item, Node parent, string pfcFilePath)
        {
            // RegularFile gets pfcFilePath but, unlike the file kinds, no FilePath from the Item;
            // only its Name and children are restored.
            RegularFile file = new RegularFile(parent, pfcFilePath);
            file.Name = item.Name;
            foreach (Item childItem in item.Children)
            {
                // The new RegularFile is passed as the parent, so each child points back to this
                // node, and nesting depth in the file equals recursion depth here.
                file.AddChild(GetNode(childItem, file, pfcFilePath));
            }
            return file;
        }

        /// <summary>
        /// Gets the folder.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="parent">The parent.</param>
        private Folder GetFolder(Item item, Node parent, string pfcFilePath)
        {
            // Folder takes only its parent and not pfcFilePath, yet the path is still handed down
            // so file nodes under the folder receive it.
            Folder folder = new Folder(parent);
            folder.Name = item.Name;
            foreach (Item childItem in item.Children)
            {
                folder.AddChild(GetNode(childItem, folder, pfcFilePath));
            }
            return folder;
        }

        /// <summary>
        /// Gets the root.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="parent">The parent.</param>
        private PFCNode GetRoot(Item item, Node parent, string pfcFilePath)
        {
            // The parent argument and item.Name are not used: the root is built from the
            // configuration path alone, so a Root Item met at any depth yields a PFCNode with no
            // link to the enclosing node.
            PFCNode root = new PFCNode(pfcFilePath);
            foreach (Item childItem in item.Children)
            {
                root.AddChild(GetNode(childItem, root, pfcFilePath));
            }
            return root;
        }

        /// <summary>
        /// Gets the default.
        /// </summary>
        /// <param name="item">The item.</param> 
        /// <param name="parent">The parent.</param>
        private Node GetDefault(Item item, Node parent, string pfcFilePath)
        {
            // DefaultNode catches every Type not listed in GetNode, including a missing Type
            // attribute, and still builds its children, so an unknown container does not cut off
            // its subtree.
            var node = new DefaultNode(parent);
            node.Name = item.Name;
            foreach (var childItem in item.Children)
            {
                node.AddChild(GetNode(childItem, node, pfcFilePath));
            }
            return node;
        }

        /// <summary>
        /// Gets the item to be persisted for the node.
        /// </summary>
        /// <param name="node">The node.</param>
        public Item GetItem(Node node)
        {
            // The Item constructor starts Children as an empty list, so file kinds that return
            // early are serialized with no child elements.
            Item item = new Item();
            item.Name = node.Name;
            // Folder is tested before every file kind, and within the chain the first matching
            // is-check wins, so a node belonging to more than one of these classes gets the
            // earliest Type in this order.
            if (node is Folder)
            {
                item.Type = "Folder";
            }
            else
            {
                // Every file kind below returns as soon as it matches, so AddChildItems never runs
                // for it and any children such a node holds are not saved.
                if (node is NVFile)
                {
                    NVFile nvFile = node as NVFile;
                    item.Type = "NVFile";
                    // The saved path comes from RelativeOrAbsolutePath, not FilePath, while
                    // GetNode writes the loaded value into FilePath, so the two ends of a round
                    // trip read and write different properties.
                    item.FilePath = nvFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is RFCFile)
                {
                    RFCFile rfcFile = node as RFCFile;
                    item.Type = "RFCFile";
                    item.FilePath = rfcFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is QSEQFile)
                {
                    QSEQFile qseqFile = node as QSEQFile;
                    item.Type = "QSEQFile";
                    item.FilePath = qseqFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is QSEQTestFile)
                {
                    QSEQTestFile qseqTestFile = node as QSEQTestFile;
                    item.Type = "QSEQTestFile";
                    item.FilePath = qseqTestFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is APTCharFile)
                {
                    APTCharFile aptCharFile = node as APTCharFile;
                    item.Type = "APTCharFile";
                    item.FilePath = aptCharFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is PAParamFile)
                {
                    PAParamFile paParamFile = node as PAParamFile;
                    item.Type = "PAParamFile";
                    item.FilePath = paParamFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is QCNFile)
                {
                    QCNFile qcnFile = node as QCNFile;
                    item.Type = "QCNFile";
                    item.FilePath = qcnFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is RFCalInputFile)
                {
                    RFCalInputFile rfCalInputFile = node as RFCalInputFile;
                    item.Type = "RFCalInputFile";
                    item.FilePath = rfCalInputFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is PlatformGPIOFile)
                {
                    PlatformGPIOFile platformGPIOFile = node as PlatformGPIOFile;
                    item.Type = "PlatformGPIOFile";
                    item.FilePath = platformGPIOFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is LTETimingFile)
                {
                    LTETimingFile lteTimingFile = node as LTETimingFile;
                    // This string must match the "LTE_Timing" case in GetNode exactly. It differs
                    // from the class name, so changing either side alone would turn reloaded
                    // timing files into DefaultNodes.
                    item.Type = "LTE_Timing";
                    item.FilePath = lteTimingFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is MMWAntennaFile)
                {
                    MMWAntennaFile mmwAntennaFile = node as MMWAntennaFile;
                    // The saved value is "mmWAntennaModuleFile", whose wording and casing differ
                    // from the MMWAntennaFile class; GetNode's case label must stay in step with
                    // it.
                    item.Type = "mmWAntennaModuleFile";
                    item.FilePath = mmwAntennaFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is NR5GTimingFile)
                {
                    NR5GTimingFile nr5GTimingFile = node as NR5GTimingFile;
                    // NR5G_TimingFile keeps an underscore the class name lacks, and the same
                    // literal appears in GetNode.
                    item.Type = "NR5G_TimingFile";
                    item.FilePath = nr5GTimingFile.RelativeOrAbsolutePath;
                    return item;
                }
                if (node is ResourcesAllocationFile)
                {
                    ResourcesAllocationFile resourcesAllocationFile = node as ResourcesAllocationFile;
                    item.Type = "ResourcesAllocationFile";
                    item.FilePath = resourcesAllocationFile.RelativeOrAbsolutePath;
                    return item;
                }
                // A RegularFile is saved as "File" and keeps its children. DefaultNode matches no
                // branch here, so it is saved with a null Type and comes back as DefaultNode.
                if (node is RegularFile)
                {
                    item.Type = "File";
                }
                else if (node is PFCNode)
                {
                    // Root is saved with only a Name, which GetRoot does not read back.
                    item.Type = "Root";
                }
            }
            // This is reached only for Folder, RegularFile, PFCNode and unmatched node types. Their subtrees
            // are written recursively in child order.
            AddChildItems(node, item);
            // Containers return with FilePath left null, so only file kinds carry a path attribute
            // in the saved XML.
            return item;
        }

        /// <summary>
        /// Adds the items of the node's children to the item.
        /// </summary>
        /// <param name="content">The node.</param>
        /// <param name="item">The item.</param>
        private void AddChildItems(Node content, Item item)
        {
            // Children are written in the order the node enumerates them, and GetNode adds them
            // back in file order, so sibling order survives a save and load.
            foreach (Node childNode in content.Children)
            {
                item.Children.Add(GetItem(childNode));
            }
        }
    }
}
