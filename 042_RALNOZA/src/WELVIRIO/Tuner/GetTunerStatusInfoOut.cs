/*
 * Status reply: AntCount is ordered first, then the raw Properties bytes.
 */
namespace RALNOZA.QRCT.Tuner
{
    class GetTunerStatusInfoOut
    {
        [Order(1)]
        public byte AntCount { get; set; }
        [Order(2)]
        public byte[] Properties { get; set; }
    }
}
