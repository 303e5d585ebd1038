// Stand-in for the WiGig (802.11ad) baseband commands of QC.QMSLPhone.Phone that the baseband
// steps send: the IF loopback flow (frames sent into the device's own receiver) and the GPIO
// UT commands. The GPIOs keep the modes and output levels the commands set; an input reads the
// level driven on the GPIO the board wires it to (WigigGpioWires).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        /// <summary>The highest MCS the baseband decodes (Sparrow 12, Talyn 15); frames above it fail their CRC.</summary>
        public int WigigMaxMcs { get; set; } = 12;

        /// <summary>The GPIOs wired to each other on the board, as pairs of GPIO numbers (a bench sets them).</summary>
        public List<int[]> WigigGpioWires = new List<int[]>();

        private uint wigigGpioModes, wigigGpioLevels;

        private bool RunWigigBasebandFlow(string name, string[] args, out string reply)
        {
            reply = null;
            if (name != "BB_IFLPBK")
                return false;
            // frames, silence (us), MCS, length, xIF: sent through the IF loopback into the RX counters.
            wigigTxEnabled = wigigRxEnabled = wigigLoopback = true;
            wigigRx = new WigigRxReport();
            FTM_WIGIG_TransmitPackets(WigigNumber(args[0]), double.Parse(args[1], CultureInfo.InvariantCulture), WigigNumber(args[2]), WigigNumber(args[3]));
            WigigRxReport r = wigigRx;
            reply = "0x1," + string.Join(",", new[] { r.inaSyncCounterDp, r.sfdSyncCounterSc, r.sdfTimeoutCounterDp, r.CrcOkCounterSc,
                r.CrcErrorCounterSc, r.BerLastZeroCounterSc, r.BerLastNonZeroCounterSc }.Select(c => "0x" + c.ToString("x")));
            return true;
        }

        private bool RunWigigBasebandUt(string name, string[] args, out string reply)
        {
            reply = null;
            switch (name)
            {
                case "hwd_gpio_set_mode":
                    // change vector, mode vector (1: output), level vector: only the GPIOs changed take the new mode and level.
                    uint change = (uint)WigigNumber(args[0]);
                    wigigGpioModes = (wigigGpioModes & ~change) | ((uint)WigigNumber(args[1]) & change);
                    wigigGpioLevels = (wigigGpioLevels & ~change) | ((uint)WigigNumber(args[2]) & change);
                    reply = "0x1";
                    return true;
                case "hwd_gpio_get_status":
                    uint levels = wigigGpioLevels & wigigGpioModes;
                    foreach (int[] wire in WigigGpioWires)
                        for (int end = 0; end < 2; end++)
                        {
                            uint from = 1u << wire[end], to = 1u << wire[1 - end];
                            if ((wigigGpioModes & from) != 0 && (wigigGpioModes & to) == 0 && (wigigGpioLevels & from) != 0)
                                levels |= to;
                        }
                    reply = "0x1,0x" + wigigGpioModes.ToString("x") + ",0x" + levels.ToString("x");
                    return true;
            }
            return false;
        }
    }
}
