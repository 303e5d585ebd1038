/*
 * Represents the anchor file itself. It is built with an empty anchor path, so FilePath keeps the
 * absolute path given, and Name is set before FilePath.
 */
using System;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes
{
    public class PFCNode : FileBase
    {
        public String PfcFilePath { get; set; }

        private PFCNode() : base(null, string.Empty)
        {}

        public PFCNode(String PfcFilePath) : base(null, string.Empty)
        {
            this.PfcFilePath = PfcFilePath;
            Name = System.IO.Path.GetFileName(PfcFilePath);

            FilePath = PfcFilePath;         
        }
    }
}
