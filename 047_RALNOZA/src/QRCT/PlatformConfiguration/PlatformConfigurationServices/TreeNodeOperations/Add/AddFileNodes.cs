using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Add
{
    /// <summary>
    /// Adds a new folder under the parent, named "New Folder" with a number added when that name
    /// is taken.
    /// </summary>
    public class AddFolderNode : IAddNode
    {
        public Type NodeType
        {
            get { return typeof(Folder); }
        }

        public bool AddNode(Node parentNode)
        {
            string name = "New Folder";
            for (int i = 1; parentNode.Children.Any(_child => _child.Name == name); i++)
            {
                name = string.Format("New Folder ({0})", i);
            }

            parentNode.AddChild(new Folder(parentNode) { Name = name });
            PlatformConfigurationLogger.Instance.LogMessage("Added folder node");
            return true;
        }
    }

    /// <summary>
    /// Adds an existing file, picked by the user, under the parent: the same steps for each file
    /// type (see AddLTETimingFileNode).
    /// </summary>
    public abstract class AddExistingFileNode : IAddNode
    {
        protected readonly string _pfcFilePath;

        protected AddExistingFileNode(string pfcFilePath)
        {
            _pfcFilePath = pfcFilePath;
        }

        public abstract Type NodeType { get; }

        protected abstract string Title { get; }

        protected abstract string DefaultExt { get; }

        protected abstract FileBase CreateNode(Node parentNode);

        public bool AddNode(Node parentNode)
        {
            OpenFileDialog dialogBox = new OpenFileDialog();
            dialogBox.Title = Title;
            dialogBox.DefaultExt = DefaultExt;

            if (dialogBox.ShowDialog() == true)
            {
                return AddFile(parentNode, dialogBox.FileName);
            }

            return false;
        }

        public bool AddFile(Node parentNode, string filePath)
        {
            try
            {
                bool exists = parentNode.Children.Any(_child => _child.GetType() == NodeType && (_child as FileBase)?.FilePath == filePath);
                if (exists)
                {
                    throw new InvalidOperationException("File with same name already exists");
                }

                FileBase file = CreateNode(parentNode);
                file.Name = Path.GetFileName(filePath);
                file.FilePath = filePath;
                parentNode.AddChild(file);

                PlatformConfigurationLogger.Instance.LogMessage(string.Format("Added {0} node", NodeType.Name));
            }
            catch (Exception ex)
            {
                PlatformConfigurationLogger.Instance.LogMessage(string.Format("Could not add existing {0} : {1}", NodeType.Name, ex.Message));
                return false;
            }

            return true;
        }
    }

    public class AddNvFileNode : AddExistingFileNode
    {
        public AddNvFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(NVFile);
        protected override string Title => "Add NV File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new NVFile(parentNode, _pfcFilePath);
    }

    public class AddRFCFileNode : AddExistingFileNode
    {
        public AddRFCFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(RFCFile);
        protected override string Title => "Add RFC File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new RFCFile(parentNode, _pfcFilePath);
    }

    public class AddPlatformGPIOFileNode : AddExistingFileNode
    {
        public AddPlatformGPIOFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(PlatformGPIOFile);
        protected override string Title => "Add Platform GPIO File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new PlatformGPIOFile(parentNode, _pfcFilePath);
    }

    public class AddRFCalInputFileNode : AddExistingFileNode
    {
        public AddRFCalInputFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(RFCalInputFile);
        protected override string Title => "Add RF Cal Input File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new RFCalInputFile(parentNode, _pfcFilePath);
    }

    public class AddPAParamFileNode : AddExistingFileNode
    {
        public AddPAParamFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(PAParamFile);
        protected override string Title => "Add PA Param File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new PAParamFile(parentNode, _pfcFilePath);
    }

    public class AddAPTCharFileNode : AddExistingFileNode
    {
        public AddAPTCharFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(APTCharFile);
        protected override string Title => "Add APT Char File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new APTCharFile(parentNode, _pfcFilePath);
    }

    public class AddQSEQFileNode : AddExistingFileNode
    {
        public AddQSEQFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(QSEQFile);
        protected override string Title => "Add QSEQ File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new QSEQFile(parentNode, _pfcFilePath);
    }

    public class AddQSEQTestFileNode : AddExistingFileNode
    {
        public AddQSEQTestFileNode(string pfcFilePath) : base(pfcFilePath) { }
        public override Type NodeType => typeof(QSEQTestFile);
        protected override string Title => "Add QSEQ Test File";
        protected override string DefaultExt => ".xml";
        protected override FileBase CreateNode(Node parentNode) => new QSEQTestFile(parentNode, _pfcFilePath);
    }
}
