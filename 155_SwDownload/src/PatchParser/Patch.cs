/*
 * Sums the size_in_bytes attributes of all patch elements in the XML file named by PatchFile,
 * which must be set first; a missing file throws instead of yielding zero.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace PatchParser
{
    class Patch
    {
        public string PatchFile
        {
            get { return patchfile; }
            set { patchfile = value; }
        }

        /// <summary>
        /// The out value is zeroed first and assigned the sum at the end; e.g. sizes 100 and 250
        /// give 350.
        /// </summary>
        public void GetPatchTotalSize(out UInt64 patchSizeInBytes)
        {
            UInt64 sizetotal = 0;
            patchSizeInBytes = sizetotal;

            if (System.IO.File.Exists(patchfile))
            {
                //Initialize an XmlDocument object.
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps Load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                //Load from the xml file.
                doc.Load(patchfile);
                XmlNodeList htmlFileList = doc.GetElementsByTagName("patch");
                XmlAttributeCollection attList = null;

                XmlNode sizeNode = null;
                foreach (XmlNode node in htmlFileList)
                {
                    attList = node.Attributes;
                    if (null != attList)
                    {
                        sizeNode = attList.GetNamedItem("size_in_bytes");
                        if ((null != sizeNode) && (sizeNode.Value.Length > 0))
                        {
                            // Elements lacking the attribute or with empty text are skipped;
                            // non-numeric text makes Convert.ToUInt64 throw.
                            sizetotal += Convert.ToUInt64(sizeNode.Value);
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Failed to find the patch file: " + patchfile);
            }
            patchSizeInBytes = sizetotal;
        }

        private string patchfile = "";
    
    }
}
