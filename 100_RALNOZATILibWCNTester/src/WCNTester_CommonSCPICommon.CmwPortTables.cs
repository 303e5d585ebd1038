// The CMW form's port tables (_cmwVsaIndices, _cmwVsaPortMask1..3 and their generator twins, declared
// in WCNTester_CommonSCPICommon.RoutingFieldsAndTraceSmoothing.cs) are filled in no part. Their readers (the analyzer and generator
// routes of SetVsaPortMask and SetVsgPortMask, MeasureCWFreqErr, the GPRF route of the WLAN test
// configuration) take _cmwVsaIndices[DUT index - 1] as the table (1 to 3) that serves the DUT, and entry
// i of that table as the CMW connector (1 to 8: R11..R18, RF1C..RF4C) of the DUT port of mask bit i.
// Beside them the LitePoint form routes a DUT's ports by its routing index (SENS:ROUT:PMAS<dut>, one
// terminal a port of the mask, from the DUT<n>_PORT<m>_VSA/VSG_TERM items), which the CMW form has no
// command for: there the routing calls keep those terminals here, each port's terminal being its CMW
// connector, in the DUT's own table (picked: DUT n is served by table n; three DUTs, eight ports).
using System;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPICommon
    {
        protected void SetCmwPortTable(bool analyzer, uint dutPortMask, int[] terminalsCatalogIndexes)
        {
            if (_scpiDutIndex.Length < 1)
                _scpiDutIndex = "1";
            int dutIndex = Convert.ToInt32(_scpiDutIndex);

            (analyzer ? _cmwVsaIndices : _cmwVsgIndices)[dutIndex - 1] = dutIndex;
            int[] table = dutIndex == 1 ? (analyzer ? _cmwVsaPortMask1 : _cmwVsgPortMask1)
                        : dutIndex == 2 ? (analyzer ? _cmwVsaPortMask2 : _cmwVsgPortMask2)
                        : (analyzer ? _cmwVsaPortMask3 : _cmwVsgPortMask3);

            // one terminal a set bit, lowest first, as the routing index takes them
            for (int i = 0, terminal = 0; i < table.Length; i++)
            {
                if (((dutPortMask >> i) & 1) != 0)
                    table[i] = terminalsCatalogIndexes[terminal++];
            }
        }
    }
}
