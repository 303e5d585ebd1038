/*
 * Declares RS-232 decoding for a digital scope. Each serial-bus setting is a get and set pair
 * keyed by an integer bus ID and typed by the RS232 enums or by Source, and RS232Present takes no
 * bus ID.
 */
using RALNOZA.TILib.HWInterface;

namespace RALNOZA.TILib.DigitalScope
{
    public interface IScopeRS232
    {
        int RS232GetBitRate(int busID);
        void RS232SetBitRate(int busID, int bitRate);
        int RS232GetDataBits(int busID);
        void RS232SetDataBits(int busID, int dataBits);
        RS232Delimiter RS232GetDelimiter(int busID);
        void RS232SetDelimiter(int busID, RS232Delimiter delimiter);
        RS232DisplayMode RS232GetDisplayMode(int busID);
        void RS232SetDisplayMode(int busID, RS232DisplayMode displayMode);
        RS232Parity RS232GetParity(int busID);
        void RS232SetParity(int busID, RS232Parity parity);
        RS232Polarity RS232GetPolarity(int busID);
        void RS232SetPolarity(int busID, RS232Polarity polarity);
        Source RS232GetRXSource(int busID);
        void RS232SetRXSource(int busID, Source source);
        Source RS232GetTXSource(int busID);
        void RS232SetTXSource(int busID, Source source);
        bool RS232Present();
        RS232Condition RS232GetTriggerCondition(int busID);
        void RS232SetTriggerCondition(int busID, RS232Condition condition);
        /// <summary>
        /// Trigger data is set as a size and a string value, with one pair for the receive line and
        /// one for the transmit line; the type of the value gives no encoding for that string.
        /// </summary>
        int RS232GetTriggerRxDataSize(int busID);
        void RS232SetTriggerRxDataSize(int busID, int dataSize);
        string RS232GetTriggerRxDataValue(int busID);
        void RS232SetTriggerRxDataValue(int busID, string dataValue);
        int RS232GetTriggerTxDataSize(int busID);
        void RS232SetTriggerTxDataSize(int busID, int dataSize);
        string RS232GetTriggerTxDataValue(int busID);
        void RS232SetTriggerTxDataValue(int busID, string dataValue);
    }
}
