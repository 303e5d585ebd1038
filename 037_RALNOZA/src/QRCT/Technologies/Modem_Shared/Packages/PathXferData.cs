using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Packages
{
    /// <summary>
    /// An RF path handed from one panel to another (dragged, or serialized as XML): RFM device,
    /// signal path, antenna path and PLL id (-1: none).
    /// </summary>
    [Serializable]
    public class PathXferData
    {
        public int rfmDevice;
        public int sigPath;
        public int antPath;
        public int pllId = -1;
    }
}
