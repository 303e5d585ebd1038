/*
 * Message naming the tree node view-model that was selected. The node is set only by the
 * constructor, through a private setter, and no null check is made.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.Messages
{
    public class OnNodeSelected
    {
        #region Constructor
        public OnNodeSelected(BaseNodeVM NodeVM)
        {
            this.NodeVM = NodeVM;
        }
        #endregion

        #region Public Properties
        public BaseNodeVM NodeVM
        {
            get; private set;
        }
        #endregion
    }
}
