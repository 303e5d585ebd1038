/*
 * Picks the editing view for an NV file item by testing the item's runtime type against six known
 * item kinds and wrapping it in the matching control view. The tests run in order and the first
 * match wins, so an item that is an instance of two of these kinds gets the view of whichever kind
 * is tested first. Any other type ends in an InvalidOperationException rather than a default view.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.FileHistoryItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantNVItemControl;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.VariantTypeNVItemControl;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantNV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.VariantType;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls
{
    public class NVFileItemControlFactory
    {
        /// <summary>
        /// Each branch passes the item, cast to the tested type, straight into the new view's
        /// constructor. A fresh view is built on every call and nothing is cached.
        /// </summary>
        public IRFConfigControl GetControl(NVFileItem nvFileItem)
        {
            if (nvFileItem is LegacyNvItem)
            {
                return new LegacyNVItemControlView(nvFileItem as LegacyNvItem);
            }
            if (nvFileItem is VariantTypeNvItem)
            {
                return new VariantTypeNVItemControlView(nvFileItem as VariantTypeNvItem);
            }
            if (nvFileItem is VariantNvItem)
            {
                return new VariantNVItemControlView(nvFileItem as VariantNvItem);
            }
            if (nvFileItem is TreeNvItem)
            {
                return new TreeNVItemControlView(nvFileItem as TreeNvItem);
            }
            if (nvFileItem is EFSNvItem )
            {
                return new EfsNvItemControlView(nvFileItem as EFSNvItem);
            }
            if(nvFileItem is FileHistoryItem)
            {
                return new FileHistoryItemControlView(nvFileItem as FileHistoryItem);
            }
            // Reached when none of the six type tests matched. A null item also lands here, since
            // "is" is false for null.
            throw new InvalidOperationException("NV File Item type not found");
        }
    }
}
