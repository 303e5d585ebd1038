/*
 * Adds a ResourcesAllocationFile node under the given parent for a file the user picks in an
 * open-file dialog. It returns true only after the node has been built, named from the file name
 * and attached. A cancelled dialog, a path already used by a sibling ResourcesAllocationFile, or
 * any exception yields false, the last two after a log entry.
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
    public class AddResourcesAllocationFileNode : IAddNode
    {
        /// <summary>
        /// Platform file path passed to every ResourcesAllocationFile this class creates.
        /// </summary>
        private readonly string _pfcFilePath;

        public AddResourcesAllocationFileNode(string pfcFilePath)
        {
            _pfcFilePath = pfcFilePath;
        }
 
        public Type NodeType
        {
            get { return typeof(ResourcesAllocationFile); }
        }

        public bool AddNode(Node parentNode)
        {
            OpenFileDialog dialogBox = new OpenFileDialog();
            dialogBox.Title = "Add Resources Allocation File Node";
            dialogBox.DefaultExt = ".xml";

            if (dialogBox.ShowDialog() == true)
            {
                string filePath = dialogBox.FileName;
                try
                {
                    bool exists = parentNode.Children.Any(_child => (_child as ResourcesAllocationFile)?.FilePath == filePath);
                    if (exists)
                    {
                        throw new InvalidOperationException("File with same name already exists");
                    }

                    ResourcesAllocationFile resourcesAllocationFile = new ResourcesAllocationFile(parentNode, _pfcFilePath);

                    // Name gets only the file name, so C:\cfg\res.xml becomes res.xml, while
                    // FilePath keeps the full path that the duplicate check compares.
                    resourcesAllocationFile.Name = Path.GetFileName(filePath);
                    resourcesAllocationFile.FilePath = filePath;

                    parentNode.AddChild(resourcesAllocationFile);

                    PlatformConfigurationLogger.Instance.LogMessage("Added Resources Allocation File node");
                }
                catch (Exception ex)
                {
                    PlatformConfigurationLogger.Instance.LogMessage($"Could not add existing Resources Allocation File : {ex.Message}");
                    return false;
                }
                
                // Reached only when the try block finished without throwing.
                return true;
            }

            return false;
        }
    }
}
