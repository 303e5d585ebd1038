/*
 * Holds one opened configuration: its name, its path and a PlatformTree whose root file node is
 * assigned afterwards, as PlatformFactory does. The private constructor creates the tree, and the
 * public one runs it first.
 */
using System;
using System.IO;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Platform
{
    public class Platform
    {
        public event EventHandler OnPlatformConfigurationModified;

        private bool isModified = false;

        private Platform()
        {
            Tree = new PlatformTree(FilePath);
        }
        public Platform(String FilePath) : this()
        {
            Name = System.IO.Path.GetFileName(FilePath);
            this.FilePath = FilePath;
        }

        public String Name { get; set; }

        public String FilePath { get; set; }

        public PlatformTree Tree { get; set; }

        public bool IsModified
        {
            get
            {
                return isModified;
            }
            // Raises OnPlatformConfigurationModified on every assignment, even when the value is
            // unchanged.
            set
            {
                isModified = value;
                if (OnPlatformConfigurationModified != null)
                    OnPlatformConfigurationModified(this, new System.EventArgs());
            }
        }
    }
}
