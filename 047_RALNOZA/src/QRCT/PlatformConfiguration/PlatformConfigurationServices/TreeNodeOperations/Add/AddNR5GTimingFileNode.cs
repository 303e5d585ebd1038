/*
 * Attaches a file chosen in an open-file dialog as an NR5GTimingFile child of the given node. The
 * node takes its display name from the file name part of the path and keeps the full path. The
 * platform file path held by this class goes to its constructor.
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
    public class AddNR5GTimingFileNode : IAddNode
    {
        /// <summary>
        /// Platform file path, set at construction and reused for every node added.
        /// </summary>
        private readonly string _pfcFilePath;

        public AddNR5GTimingFileNode(string pfcFilePath)
        {
            _pfcFilePath = pfcFilePath;
        }
 
        public Type NodeType
        {
            get { return typeof(NR5GTimingFile); }
        }

        public bool AddNode(Node parentNode)
        {
            OpenFileDialog dialogBox = new OpenFileDialog();
            dialogBox.Title = "Add NR5G Timing File Node";
            dialogBox.DefaultExt = ".xml";

            if (dialogBox.ShowDialog() == true)
            {
                string filePath = dialogBox.FileName;
                try
                {
                    // The as-cast yields null for children of other types, and the
                    // null-conditional then compares null with filePath, which is false, so only
                    // NR5GTimingFile siblings can match.
                    bool exists = parentNode.Children.Any(_child => (_child as NR5GTimingFile)?.FilePath == filePath);
                    if (exists)
                    {
                        throw new InvalidOperationException("File with same name already exists");
                    }

                    NR5GTimingFile nrTimingFile = new NR5GTimingFile(parentNode, _pfcFilePath);

                    nrTimingFile.Name = Path.GetFileName(filePath);
                    nrTimingFile.FilePath = filePath;

                    parentNode.AddChild(nrTimingFile);

                    PlatformConfigurationLogger.Instance.LogMessage("Added NR5G Timing File node");
                }
                catch (Exception ex)
                {
                    // The duplicate check throws into this same handler, so a repeated path and a
                    // failure in the constructor or AddChild both end here with false.
                    PlatformConfigurationLogger.Instance.LogMessage($"Could not add existing NR5G Timing File : {ex.Message}");
                    return false;
                }
                
                return true;
            }

            return false;
        }
    }
}
