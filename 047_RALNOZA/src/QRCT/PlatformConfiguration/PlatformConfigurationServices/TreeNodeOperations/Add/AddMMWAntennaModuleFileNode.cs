/*
 * Adds a user-chosen file to the tree as an MMWAntennaFile child of the given node, picked through
 * an open-file dialog. A path already held by a sibling MMWAntennaFile is refused. That refusal
 * and any other exception are logged and reported as false, so the caller sees only success or
 * failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Win32;
using RALNOZA.QRCT.PlatformConfiguration.Logs;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using Node=RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.Node;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations.Add
{
    public class AddMMWAntennaModuleFileNode : IAddNode
    {
        /// <summary>
        /// Platform file path given to each MMWAntennaFile node built here.
        /// </summary>
        private readonly string _pfcFilePath;

        public AddMMWAntennaModuleFileNode(string pfcFilePath)
        {
            _pfcFilePath = pfcFilePath;
        }
 
        public Type NodeType
        {
            get { return typeof(MMWAntennaFile); }
        }

        public bool AddNode(Node parentNode)
        {
            OpenFileDialog dialogBox = new OpenFileDialog();
            dialogBox.Title = "Add mmW Antenna Module File";
            dialogBox.DefaultExt = ".xml";

            // Only an explicit true from the nullable ShowDialog result proceeds; a cancelled
            // dialog returns false and writes nothing to the log.
            if (dialogBox.ShowDialog() == true)
            {
                string filePath = dialogBox.FileName;
                try
                {
                    // For example, a sibling MMWAntennaFile at C:\a\ant.xml blocks a second pick
                    // of that exact path, while C:\b\ant.xml with the same file name is accepted.
                    bool exists = parentNode.Children.Any(_child => (_child as MMWAntennaFile)?.FilePath == filePath);
                    if (exists)
                    {
                        throw new InvalidOperationException("File with same name already exists");
                    }

                    MMWAntennaFile mmWAntennaFile = new MMWAntennaFile(parentNode, _pfcFilePath);

                    mmWAntennaFile.Name = Path.GetFileName(filePath);
                    mmWAntennaFile.FilePath = filePath;

                    parentNode.AddChild(mmWAntennaFile);

                    PlatformConfigurationLogger.Instance.LogMessage("Added mmW Antenna Module file node");
                }
                catch (Exception ex)
                {
                    PlatformConfigurationLogger.Instance.LogMessage($"Could not add existing mmW Antenna Module file : {ex.Message}");
                    return false;
                }
                
                return true;
            }

            return false;
        }
    }
}
