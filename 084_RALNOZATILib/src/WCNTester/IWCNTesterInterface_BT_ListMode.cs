/*
 * Declares Bluetooth list-mode transmit testing: SetupBTListMode takes an averaging count and a
 * mode, and MeasureBTTXListMode returns a BTListMode_TXResults for a mode.
 */
namespace RALNOZA.TILib.WCNTester
{
    public interface IWCNTesterInterface_BT_ListMode
    {
        bool SetupBTListMode(int NumberOfAverages, BTTxListModeType txMode);

        BTListMode_TXResults MeasureBTTXListMode(BTTxListModeType txMode);

        void GetListModeWaveformBD_LTAddress(out ListModeRxBD_LTAddress BD_LTAddress);
    }
}
