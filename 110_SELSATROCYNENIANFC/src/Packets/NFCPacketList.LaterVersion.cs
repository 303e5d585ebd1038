/*
 * Registers each NFC packet the tool knows as one default instance, grouped into commands,
 * responses, notifications and other packets. The four groups are then joined into Packets in that
 * order. PacketDescriptionList builds a fresh list of those packets' descriptions, in the same
 * order, each time it is read.
 */
using System.Collections.Generic;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.NFC.Packets
{
    public class NFCPacketList : PacketListBase
    {
        public NFCPacketList() :
            base()
        {           
            // The generic entry comes first in each of the first three groups. The 18 commands are
            // listed in the same order as their 18 responses.
            base.CommandsList.Add(new GenericCommand());
            base.CommandsList.Add(new MemoryAccessPokeCmd());
            base.CommandsList.Add(new MemoryAccessPeekCmd());
            base.CommandsList.Add(new SystemSleepIndefiniteCmd());
            base.CommandsList.Add(new SystemWakeCmd());
            base.CommandsList.Add(new FirmwarePatchCmd());
            base.CommandsList.Add(new NvmReadCmd());
            base.CommandsList.Add(new NvmWriteCmd());
            base.CommandsList.Add(new NvmEraseCmd());
            base.CommandsList.Add(new PllConfigurationCmd());
            base.CommandsList.Add(new RadioAntennaRfPowerSettingsCmd());
            base.CommandsList.Add(new RadioSilenceTransmitterCmd());
            base.CommandsList.Add(new Messaging2SendGenericTlvs());
            base.CommandsList.Add(new Messaging2SendNamedTlvs());
            base.CommandsList.Add(new Messaging2SendNamedTlvsWithFields());
            base.CommandsList.Add(new RequestGenericTlvs());
            base.CommandsList.Add(new RequestNamedTlvs());
            base.CommandsList.Add(new RequestNamedTlvWithParameter());

            base.ResponsesList.Add(new GenericResponse());
            base.ResponsesList.Add(new MemoryAccessPokeResp());
            base.ResponsesList.Add(new MemoryAccessPeekResp());
            base.ResponsesList.Add(new SystemSleepIndefiniteResp());
            base.ResponsesList.Add(new SystemWakeResp());
            base.ResponsesList.Add(new FirmwarePatchResp());
            base.ResponsesList.Add(new NvmReadResp());
            base.ResponsesList.Add(new NvmWriteResp());
            base.ResponsesList.Add(new NvmEraseResp());
            base.ResponsesList.Add(new PllConfigurationResp());
            base.ResponsesList.Add(new RadioAntennaRfPowerSettingsResp());
            base.ResponsesList.Add(new RadioSilenceTransmitterResp());
            base.ResponsesList.Add(new Messaging2SendGenericTlvsResp());
            base.ResponsesList.Add(new Messaging2SendNamedTlvsResp());
            base.ResponsesList.Add(new Messaging2SendNamedTlvsWithFieldsResp());
            base.ResponsesList.Add(new RequestGenericTlvsResp());
            base.ResponsesList.Add(new RequestNamedTlvsResp());
            base.ResponsesList.Add(new RequestNamedTlvWithParameterResp());

            // Four notifications are registered, the generic one first.
            base.NotificationsList.Add(new GenericNotification());
            base.NotificationsList.Add(new FirmwarePatchNotify());
            base.NotificationsList.Add(new SystemReadyNotify());
            base.NotificationsList.Add(new Messaging2NamedTlvIndication());

            // These seven entries are the packets NFCPacketHelper leaves out of its op-code map,
            // along with the generics.
            base.OtherList.Add(new Data());
            base.OtherList.Add(new ReadI2c());
            base.OtherList.Add(new ReadI2cRegister());
            base.OtherList.Add(new WriteI2c());
            base.OtherList.Add(new WriteI2cRegister());
            base.OtherList.Add(new ReadI2cResponse());
            base.OtherList.Add(new RawData());

            // Packets is filled only from the group lists as they stand here, so a packet added to
            // a group after these lines would not appear in Packets. NFCPacketHelper reads Packets
            // in this order, which sets the order of types that share an op code.
            Packets.AddRange(CommandsList);
            Packets.AddRange(ResponsesList);
            Packets.AddRange(NotificationsList);
            Packets.AddRange(OtherList);
        }

        public override List<PacketDescription> PacketDescriptionList
        {
            get
            {
                // A new list is built on every read, so changing the returned list does not change
                // Packets.
                List<PacketDescription> packetDescriptionList = new List<PacketDescription>();
                foreach (PacketBase packet in Packets)
                {
                    packetDescriptionList.Add(packet.PacketDescription);
                }

                return packetDescriptionList;
            }
        }

    }
}
