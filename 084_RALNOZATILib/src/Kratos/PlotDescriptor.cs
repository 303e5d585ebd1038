/*
 * Pairs a plot index and a channel number with the PlotType of the quantity plotted.
 */
namespace RALNOZA.TILib.Kratos
{
    public struct PlotDescriptor
    {
        public int index;
        public int channelNo;
        public PlotType type;
    };

    public enum PlotType
    {
        CURRENT,
        VOLTAGE,
        DMM,
        POWER,
        UNKNOWN
    };
}
