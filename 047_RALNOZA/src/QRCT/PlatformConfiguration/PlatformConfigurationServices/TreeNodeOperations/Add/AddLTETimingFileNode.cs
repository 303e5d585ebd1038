/*
 * Lets the user choose a file in an open-file dialog and attaches it as an LTETimingFile child of
 * the given tree node, unless a sibling LTETimingFile already holds the same path. Any failure
 * inside the attempt, including that duplicate, is logged and turned into a false return instead
 * of propagating.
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
    public class AddLTETimingFileNode : IAddNode
    {
        /// <summary>
        /// Platform file path passed into each LTETimingFile this class builds.
        /// </summary>
        private readonly string _pfcFilePath;

        public AddLTETimingFileNode(string pfcFilePath)
        {
            _pfcFilePath = pfcFilePath;
        }
 
        public Type NodeType
        {
            get { return typeof(LTETimingFile); }
        }

        public bool AddNode(Node parentNode)
        {
            OpenFileDialog dialogBox = new OpenFileDialog();
            dialogBox.Title = "Add LTE Timing File";
            dialogBox.DefaultExt = ".xml";

            // ShowDialog returns a nullable bool, so a closed or cancelled dialog (false or null)
            // falls through to return false without logging.
            if (dialogBox.ShowDialog() == true)
            {
                string filePath = dialogBox.FileName;
                try
                {
                    // Matches on the full path, and only among LTETimingFile children; a child of
                    // another type with that path does not block the add.
                    bool exists = parentNode.Children.Any(_child => (_child as LTETimingFile)?.FilePath == filePath);
                    if (exists)
                    {
                        throw new InvalidOperationException("File with same name already exists");
                    }

                    LTETimingFile LTETimingFile = new LTETimingFile(parentNode, _pfcFilePath);

                    LTETimingFile.Name = Path.GetFileName(filePath);
                    LTETimingFile.FilePath = filePath;

                    parentNode.AddChild(LTETimingFile);

                    PlatformConfigurationLogger.Instance.LogMessage("Added LTETiming file node");
                }
                catch (Exception ex)
                {
                    PlatformConfigurationLogger.Instance.LogMessage($"Could not add existing LTETiming file : {ex.Message}");
                    return false;
                }
                
                return true;
            }

            return false;
        }
    }
}
