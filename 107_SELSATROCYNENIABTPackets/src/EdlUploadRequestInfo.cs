/*
 * Shows an EDL upload request as three fields: a fixed SubOpCode, a 32-bit address and an 8-bit
 * data length. It writes the last two back from hex text. The reader's Add order defines the
 * indexes the writer counts through, and the constructor builds the list once.
 */
using System;

using System.Windows.Forms;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Summary description for EdlUploadRequestInfo.
    /// </summary>
    public class EdlUploadRequestInfo : PacketInfoBase
    {
        public EdlUploadRequestInfo(EdlUploadRequest packet)
            : base(packet)
        {
            // Fills the field list when the object is made.
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Edl Upload Request";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            EdlUploadRequest packet = (EdlUploadRequest)base.packet;

            // Cleared so a refresh yields exactly three entries in writer order.
            fieldInfoList.Clear();


            // Index 0 is fixed help text with no decoded name and cannot be written.
            fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
                              "EDL_UPLOAD_REQUEST",
                              8,
                              this.FormatValue(packet.UserFields.Subopcode, 8, false),
                              "",
                              "",
                              "",
                              false,
                              false,
                              false,
                              DataEntryMode.String));


            // Index 1 here is the address. The download request puts its address at index 2.
            fieldInfoList.Add(new PacketFieldInfo("Address",
                              "Memory address",
                              32,
                              this.FormatValue(packet.UserFields.Address, 32, false),
                              "",
                              "",
                              "",
                              true,
                              true,
                              false,
                              DataEntryMode.String));


            fieldInfoList.Add(new PacketFieldInfo("Data_Length",
                              "Length of update data",
                              8,
                              this.FormatValue(packet.UserFields.DataLength, 8, false),
                              "",
                              "",
                              "",
                              true,
                              false,
                              false,
                              DataEntryMode.String));
        }

        /// <summary>
        /// Counter order: 0 SubOpCode, which throws; 1 Address; 2 DataLength. Other indexes are
        /// ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            EdlUploadRequest packet = (EdlUploadRequest)base.packet;

            int fieldCount = -1;
            if (index == ++fieldCount)
            {
                throw new Exception("Tried to set non-settable field Subopcode");
            }

            if (index == ++fieldCount)
            {
                // Base-16 parse of up to eight digits. "1000" stores 4096, and longer text
                // overflows and throws.
                packet.UserFields.Address = Convert.ToUInt32(value, 16);
                return;
            }

            if (index == ++fieldCount)
            {
                // Stores the parsed length. This is the final test, so no return follows.
                packet.UserFields.DataLength = Convert.ToUInt32(value, 16);
            }

        }

    }
}
