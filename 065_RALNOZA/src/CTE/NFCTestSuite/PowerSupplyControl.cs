using System;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.PowerSupply;

namespace RALNOZA.CTE.NFCTestSuite
{
    /// <summary>
    /// Operations for controlling a power supply instrument.
    /// </summary>
    public partial class PowerSupply
    {
        /// <summary>
        /// Defaults to channel 1 until SetChannelForMultipleChannelPs is called.
        /// </summary>
        int channelForMultipleChannelPs = 1;
        Logger logger;
        IInstrument instrument;
        IPowerSupply ps;

        /// <summary>
        /// Instantiates power supply instrument using Resource Manager and sets supply off.
        /// </summary>
        public void Initialize(Logger logger)
        {
            this.logger = logger;
            // The instrument is looked up by the resource name "ps", which must exist in the
            // resource manager configuration.
            instrument = ResourceManager.GetAnInstrument("ps", this);
            ps = (IPowerSupply)instrument;

            // The cast assumes the supply is an IEEE 488 instrument; any other type makes this
            // throw.
            string id = ((IEEE488Instrument)ps).Identify();
            logger.LogMessage("Power supply IDN is " + id);

            // Voltage goes to 0 before the output is enabled, so the DUT never sees an earlier
            // setting when power comes on.
            SetVoltage(0);
            EnableOutput(true);
        }

        /// <summary>
        /// Sets the specified voltage.
        /// </summary>
        /// <param name="voltage">Voltage to supply.</param>
        public void SetVoltage(double voltage)
        {
            // Selects the channel before every operation so a shared multi-channel supply acts on
            // this channel.
            SetChannel();
            logger.LogMessage(String.Format("Set voltage to {0:F4}V", voltage));
            ps.SetVoltage(voltage);
        }

        /// <summary>
        /// Gets the voltage set on the power supply.
        /// </summary>
        /// <returns>Set voltage.</returns>
        public double GetVoltage()
        {
            SetChannel();
            double voltage = ps.GetVoltage();
            logger.LogMessage(String.Format("Voltage is {0:F4}V", voltage));
            return voltage;
        }

        /// <summary>
        /// Measures the current produced by a load on the power supply.
        /// </summary>
        /// <returns>Measured current.</returns>
        public double MeasureCurrent()
        {
            SetChannel();
            double current = ps.MeasureCurrent();
            logger.LogMessage(String.Format("Current on is {0:F4}A", current));
            return current;
        }

        /// <summary>
        /// Turns on the output of the supply so current can be measured.
        /// </summary>
        public void EnableOutput(bool on)
        {
            // Like the other operations this selects the channel first, so it acts on this
            // channel.
            SetChannel();
            ps.EnableOutput(on);
            if (on)
            {
                logger.LogMessage("Output enabled");
            }
            else
            {
                logger.LogMessage("Output disabled");
            }
        }

        /// <summary>
        /// Sets the channel that this power supply class will use (only for multiple-channel power supplies)
        /// </summary>
        /// <param name="channel">Channel to assign for power supply operations</param>
        public void SetChannelForMultipleChannelPs(int channel)
        {
            // Only stored here; it affects the next operation that selects the channel.
            channelForMultipleChannelPs = channel;
        }
    }
}
