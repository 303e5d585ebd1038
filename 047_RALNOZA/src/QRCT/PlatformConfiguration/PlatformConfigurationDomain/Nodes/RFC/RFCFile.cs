/*
 * A file node that, when an RFC engine is available, subscribes to the engine's FileModified
 * event. It then alternately marks itself modified or saved each time the engine reports a change
 * while this node's FilePath is the engine's selected file.
 */
using static RALNOZA.QRCT.ModuleLib.RFConfig.RFConfigFactory;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class RFCFile : FileBase
    {
        #region Constructors
        public RFCFile(Node Parent, string pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            if(RFConfigController.IsEngineAvailable<IRFCEngine>())
                RFConfigController.GetEngineInstance<IRFCEngine>().FileModified += RFCFileNodeVM_FileModified;
        }

        /// <summary>
        /// Also assigns FilePath, which the event handler compares with the engine's currently
        /// selected file.
        /// </summary>
        public RFCFile(Node Parent, string FilePath, string pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            this.FilePath = FilePath;
            if (RFConfigController.IsEngineAvailable<IRFCEngine>())
                RFConfigController.GetEngineInstance<IRFCEngine>().FileModified += RFCFileNodeVM_FileModified;

        }

        #endregion
        #region Private Member
        /// <summary>
        /// Starts false, so the first matching event marks the file modified, the next marks it
        /// saved, and so on alternately.
        /// </summary>
        bool isfileModified;
        private void RFCFileNodeVM_FileModified(object sender, EventArgs e)
        {
            // Events raised while another file is selected are ignored, and the sender must be
            // castable to IRFCEngine.
            if (FilePath == ((IRFCEngine)sender).CurrentSelectedFile)
                if (!isfileModified)
                {
                    MarkFileModified();
                    isfileModified = !isfileModified;
                }
                else
                {
                    MarkFileSaved();
                    isfileModified = !isfileModified;
                }
        }
        #endregion
    }
}
