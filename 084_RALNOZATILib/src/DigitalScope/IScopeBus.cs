/*
 * Declares bus decoding for a digital scope. Each bus setting is a get and set pair keyed by an
 * integer bus ID, the threshold calls are keyed by a channel number instead, and the bus trigger
 * type and source take no ID at all.
 */
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.TILib.DigitalScope
{
    public interface IScopeBus
    {
        void BusSetDisplayFormat(int busID, BusDisplayFormat displayFormat);
        BusDisplayType BusGetDisplayType(int busID);
        void BusSetDisplayType(int busID, BusDisplayType displayType);
        string BusGetLabel(int busID);
        void BusSetLabel(int busID, string label);
        double BusGetPosition(int busID);
        void BusSetPosition(int busID, double position);
        bool BusGetState(int busID);
        void BusSetState(int busID, bool on);
        BusType BusGetType(int busID);
        void BusSetType(int busID, BusType type);
        double BusGetLowerThreshold(int channel);
        void BusSetLowerThreshold(int channel, double lowerThreshold);
        /// <summary>
        /// A single-threshold pair keyed by digital channel, kept apart from the lower and upper
        /// threshold pairs just above and below it.
        /// </summary>
        double BusGetThreshold(int digitalChannel);
        void BusSetThreshold(int digitalChannel, double threshold);
        double BusGetUpperThreshold(int channel);
        void BusSetUpperThreshold(int channel, double upperThreshold);
        BusType BusGetTrigger();
        void BusSetTrigger(BusType type);
        BusTriggerSource BusGetTriggerSource();
        void BusSetTriggerSource(BusTriggerSource source);
    }
}
