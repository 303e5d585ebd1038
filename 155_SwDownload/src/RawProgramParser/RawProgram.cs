/*
 * Reads a flashing-layout XML file, whose path is set through RawProgramFile, and pulls out the
 * image file names it lists. Each public method loads the file from disk again, so the methods
 * share no state except the path. GetPartitionType classifies the layout by which element tags
 * appear, and a caller can pass its result to GetNANDFileNames to choose where names are read
 * from. GetFileNames reads the filename attributes of program elements whatever the layout. Every
 * method throws a plain Exception when the file does not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Xml;

namespace RawProgramParser
{
    class RawProgram
    {
        /// <summary>
        /// GetNANDFileNames accepts only PARTITION_TYPE_NAND and PARTITION_TYPE_NAND_RAWPROGRAM and
        /// throws for the other two values.
        /// </summary>
        public enum PARTITION_TYPE
        {
            PARTITION_TYPE_EMMC,  // PARTITION_TYPE_EMMC
            PARTITION_TYPE_NAND,  // PARTITION_TYPE_NAND
            PARTITION_TYPE_NAND_RAWPROGRAM,
            PARTITION_TYPE_NULL
        }

        /// <summary>
        /// Starts empty, and File.Exists("") is false, so every method throws until a path is
        /// assigned.
        /// </summary>
        private string rawprogramfile = "";

        public string RawProgramFile
        {
            get { return rawprogramfile; }
            set { rawprogramfile = value; }
        }

        /// <summary>
        /// Names come out in document order with no duplicates, so two program elements naming the
        /// same image give one entry. A missing or empty filename attribute is skipped.
        /// </summary>
        public void GetFileNames(out List<string> fileNames)
        {
            fileNames = new List<string>();

            if (File.Exists(rawprogramfile))
            {
                XmlDocument xdoc = new XmlDocument();
                // With a null resolver, external DTDs or entities referenced by the file are not
                // fetched while it loads.
                xdoc.XmlResolver = null;
                xdoc.Load(rawprogramfile);

                XmlNodeList xprogramList = xdoc.GetElementsByTagName("program");

                XmlAttributeCollection xattrCollection = null;
                XmlNode xfilenameNode = null;

                foreach (XmlNode xprogram in xprogramList)
                {
                    xattrCollection = xprogram.Attributes;
                    if (xattrCollection != null)
                    {
                        xfilenameNode = xattrCollection.GetNamedItem("filename");
                        if (xfilenameNode != null && (xfilenameNode.Value.Length > 0) && (!fileNames.Contains(xfilenameNode.Value)))
                        {
                            fileNames.Add(xfilenameNode.Value);
                        } // end if (xfilenameNode != null)

                    } // end if \\xattrCollection != null
                }// end foreach
            }
            else
            {
                throw new Exception("Failed to find the rawprogram file: " + rawprogramfile);
            }
        }

        /// <summary>
        /// The checks run in a fixed order, so any nandboot element gives NAND even if data
        /// elements exist. Otherwise, data plus partition elements give NAND_RAWPROGRAM, and data
        /// without partition elements gives EMMC. For example, a file with data elements and no
        /// partition elements returns EMMC.
        /// </summary>
        public PARTITION_TYPE GetPartitionType()
        {
            if (File.Exists(rawprogramfile))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(rawprogramfile);

                XmlNodeList xSimpleGPTList = xdoc.GetElementsByTagName("nandboot");
                if (xSimpleGPTList.Count > 0)
                    return PARTITION_TYPE.PARTITION_TYPE_NAND;

                xSimpleGPTList = xdoc.GetElementsByTagName("data");
                if (xSimpleGPTList.Count > 0)
                {
                    XmlNodeList xGPTList = xdoc.GetElementsByTagName("partition");

                    if (xGPTList.Count > 0)
                        return PARTITION_TYPE.PARTITION_TYPE_NAND_RAWPROGRAM;

                    return PARTITION_TYPE.PARTITION_TYPE_EMMC;
                }
            }
            else
            {
                throw new Exception("Failed to find the partition file: " + rawprogramfile);
            }

            // Reached only when the file exists but has neither a nandboot nor a data element.
            return PARTITION_TYPE.PARTITION_TYPE_NULL;
        }

        /// <summary>
        /// The type decides the source of the names. It can be the value GetPartitionType returned
        /// for the same file.
        /// </summary>
        public void GetNANDFileNames(out List<string> fileNames, PARTITION_TYPE partitionType)
        {
            fileNames = new List<string>();

            if (File.Exists(rawprogramfile))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(rawprogramfile);

                if (partitionType == PARTITION_TYPE.PARTITION_TYPE_NAND)
                {
                    XmlNodeList xGPTList = xdoc.GetElementsByTagName("partition");

                    foreach (XmlNode xPartition in xGPTList)
                    {
                        // Only direct img_name children of each partition element are read, and
                        // their text becomes the name, with duplicates dropped.
                        if (xPartition.HasChildNodes)
                        {
                            XmlNodeList xchildNodes = xPartition.ChildNodes;
                            foreach (XmlNode xchildNode in xchildNodes)
                            {
                                if (xchildNode.Name == "img_name")
                                {
                                    if ((xchildNode.InnerText != null) && (!fileNames.Contains(xchildNode.InnerText)))
                                    {
                                        fileNames.Add(xchildNode.InnerText);
                                    }
                                }
                            }
                        } // end if (xPartition.HasChildNodes)
                    } // end foreach (XmlNode xPartition in xGPTList)
                } // end if (partitionType == PARTITION_TYPE.PARTITION_TYPE_NAND)
                else if (partitionType == PARTITION_TYPE.PARTITION_TYPE_NAND_RAWPROGRAM)
                {
                    // Follows the same distinct, non-empty rules as GetFileNames, but reads the
                    // filename attributes of nand elements instead of program elements.
                    XmlNodeList xprogramList = xdoc.GetElementsByTagName("nand");

                    XmlAttributeCollection xattrCollection = null;
                    XmlNode xfilenameNode = null;

                    foreach (XmlNode xprogram in xprogramList)
                    {
                        xattrCollection = xprogram.Attributes;
                        if (xattrCollection != null)
                        {
                            xfilenameNode = xattrCollection.GetNamedItem("filename");
                            if (xfilenameNode != null && (xfilenameNode.Value.Length > 0) && (!fileNames.Contains(xfilenameNode.Value)))
                            {
                                fileNames.Add(xfilenameNode.Value);
                            } // end if (xfilenameNode != null)

                        } // end if \\xattrCollection != null
                    }// end foreach
                }
                else
                {
                    // Reached for PARTITION_TYPE_EMMC and PARTITION_TYPE_NULL. It fires only after
                    // the file has been loaded.
                    throw new Exception("Unable to parse file type: " + partitionType.ToString());
                }
            }
            else
            {
                throw new Exception("Failed to find the rawprogram file: " + rawprogramfile);
            }
        }
    }
}
