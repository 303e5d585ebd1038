/*
 * Pairs a file path with the FileBase node at the root of a platform's tree; Root stays null until
 * assigned.
 */
using System;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain
{
    public class PlatformTree
    {
        private PlatformTree(){}

        public PlatformTree(String FilePath) : this()
        {
            this.FilePath = FilePath;
        }

        public String FilePath { get; set; }

        public FileBase Root { get; set; }
    }
}
