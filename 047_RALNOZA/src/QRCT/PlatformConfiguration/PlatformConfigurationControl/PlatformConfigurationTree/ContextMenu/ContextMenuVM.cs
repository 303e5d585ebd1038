/*
 * An empty view-model holding only a parameterless constructor.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ContextMenu
{
    public class ContextMenuVM
    {
        public ContextMenuVM()
        {
        }
    }
}
