/*
 * Lists every packet type the FM API knows about, each created once when the list is built.
 */
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public class FMPacketList : PacketListBase
    {
        private List<PacketBase> packets = new List<PacketBase>();
        /// <summary>
        /// Returns the internal list itself rather than a copy, so callers that change it change
        /// this list too.
        /// </summary>
        public override List<PacketBase> Packets { get { return packets; } }

        /// <summary>
        /// Each entry is a single default-constructed instance. The list covers the two response
        /// packets, the radio, tuning, search, audio, RDS and I/O commands, and the raw I2C
        /// read/write and peek/poke packets, including the four types FMAPI reports to send
        /// observers.
        /// </summary>
        public FMPacketList() : base()
        {
            // Add packets to the list here.

            this.packets.Add(new ReadRdsProgramServiceResponse());
            this.packets.Add(new ReadI2cResponse());

            this.packets.Add(new ReadRdsAlternativeFrequencyResponse());
            this.packets.Add(new ReadRdsRadioTextResponse());
            this.packets.Add(new InterruptMask());
            this.packets.Add(new RadioControl());
            this.packets.Add(new Tune());
            this.packets.Add(new StartSearch());
            this.packets.Add(new StartSearchUsingPty());
            this.packets.Add(new StartSearchUsingPi());
            this.packets.Add(new StartSearchUsingAf());
            this.packets.Add(new StopSearch());
            this.packets.Add(new IoControl());
            this.packets.Add(new AudioControl());
            this.packets.Add(new RdsControl());
            this.packets.Add(new RdsAdvanceControl());
            this.packets.Add(new ReadRdsDataGroup());
            this.packets.Add(new RdsConfig());
            this.packets.Add(new ReadRdsProgramService());
            this.packets.Add(new ReadRdsRadioText());
            this.packets.Add(new ReadRdsAlternativeFrequency());
            this.packets.Add(new RdsTransmitGroups());
            this.packets.Add(new RdsTransmitRadioText());
            this.packets.Add(new RdsTransmitProgramService());
            this.packets.Add(new ReadInterruptStatus());
            this.packets.Add(new ReadRadioControl());
            this.packets.Add(new ReadTuneStatus());
            this.packets.Add(new ReadIoControl());
            this.packets.Add(new ReadRdsControl());
            this.packets.Add(new ReadAdvanceControl());
            this.packets.Add(new ReadRmssiLevel());
            this.packets.Add(new ReadI2c());
            this.packets.Add(new ReadI2cRegister());
            this.packets.Add(new WriteI2c());
            this.packets.Add(new WriteI2cRegister());
            this.packets.Add(new BlockPoke());
            this.packets.Add(new BlockPeek());
            this.packets.Add(new MultiplePoke());
            this.packets.Add(new MultiplePeek());
        }
    }
}
