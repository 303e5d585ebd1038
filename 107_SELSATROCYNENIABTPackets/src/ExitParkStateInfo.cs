/*
 * Shows the exit-park command's single parameter, Connection_Handle, as one editable display
 * field. It maps edits at index 0 back into the packet by parsing them as hex.
 */
using System;
using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ExitParkStateInfo : PacketInfoBase
    {
        #region Public Members
        public ExitParkStateInfo(ExitParkState packet) : base(packet)
        {   
            // The entry exists as soon as the object is constructed.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Exit Park State"; } }
        public override string DisplayGroup { get { return "Link Policy"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            // This function updates our displayed fields from the packet itself
            ExitParkState p = (ExitParkState)packet;
            fieldInfoList.Clear();
            // Min and max are given as the hex strings 0000 and 0EFF, matching the handle range in
            // the description.
            fieldInfoList.Add(new PacketFieldInfo(
                    "Connection_Handle", 
                    "Connection_Handle to be used to identify a connection. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 
                    16,
                    FormatValue(p.UserFields.ConnectionHandle, 16),
                    "",
                    "0000",
                    "0EFF",
                    true,
                    true)); 

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ExitParkState p = (ExitParkState)packet;

            int fieldIndex = -1;     // We increment on each read
            #region Fields common to Commands and Events
            if (index == ++fieldIndex) // 0) Connection_Handle{LSB.MSB}
            {
                // Parses hex text, so "0EFF" stores 3839; indices other than 0 change nothing.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }

            #endregion
        }
        #endregion
    }
}
