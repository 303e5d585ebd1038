namespace EVNEZO.CustomControls.QChart.Constants
{
    /// <summary>
    /// ZoomConstants contains the member variables
    /// </summary>
    public class ZoomConstants
    {
        /// <summary>
        /// ZoomInFactor indicates the Zoom in height size
        /// </summary>
        public const int ZoomInFactor = 20;

        /// <summary>
        /// ZoomOutFactor indicates the Zoom out width size
        /// </summary>
        public const int ZoomOutFactor = 20;

        /// <summary>
        /// ZoomMaximumLimit indicates the Zoom maximum width limit
        /// </summary>
        public const int ZoomMaximumLimit = 300;

        /// <summary>
        /// ZoomMinimumLimit indicates the Zoom minimum limit
        /// </summary>
        public const int ZoomMinimumLimit = 20;

        /// <summary>
        /// ZoomPanelHeight indicates height of Zoom Panel
        /// </summary>
        public const int ZoomPanelHeight = 20;

        /// <summary>
        /// ZoomPanelHeightCollapsed indicates height of Zoom Panel on collapsed
        /// </summary>
        public const int ZoomPanelHeightCollapsed = 0;
    }
}
