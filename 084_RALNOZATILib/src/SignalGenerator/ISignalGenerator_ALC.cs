/*
 * Extends the base signal generator contract with ALC settings: on/off, bandwidth, level,
 * power-search mode and reference, plus a search span with its own on/off, a span type, and start
 * and stop frequencies in MHz.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public interface ISignalGenerator_ALC : ISignalGenerator
    {
        void EnableALC(bool onOff);
        void SetALCBandwidth(ALCBWOption bandwidth);
        void SetALCLevel(double level); 
        void SetALCPowerSearchMode(ALCPwrSearchOption pwrSearch);
        void SetALCSearchReference(ALCPwrSearchRefOption searchRef);

        void EnableALCSearchSpan(bool onOff);
        void SetALCSearchSpanType(ALCSearchSpanTypeOption type);
        void SetALCSearchSpanStartMHz(double startFreq);
        void SetALCSearchSpanStopMHz(double stopFreq);
    }
}
