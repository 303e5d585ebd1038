using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.SendSync
{
    /// <summary>The response packet of QLIB_SendSync_String, as the phone returned it.</summary>
    class SendSyncOut : CommandObject
    {
        private string rspPkt;
        [Order(1)]
        public string RspPkt { get { return rspPkt; } set { Set(ref rspPkt, value); } }

        public void Init()
        {
            RspPkt = string.Empty;
        }
    }
}
