using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Table view of an NVM read command that carries a command byte and a tag.
    /// </summary>
    public class NvmAccessGetInfo : PacketInfoBase
    {
        public NvmAccessGetInfo(NvmAccessGet packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                    // Use this name. If this name is too long, it may be wrapped
                    // when displayed in code we have no control over.
                    return "Nvm Access Get";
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
            NvmAccessGet typedPacket = ((NvmAccessGet)(packet));

            // Clear the table before updating it, otherwise the data will just keep growing
            fieldInfoList.Clear();

            // The NVM command identifies the operation and is read-only.
            fieldInfoList.Add(new PacketFieldInfo("NVM Command",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.NvmCommand, 8),
                                                                                                    "", "", "", false));

            fieldInfoList.Add(new PacketFieldInfo("Tag Number",
                                                                                                    "",
                                                                                                    8,
                                                                                                    FormatValue(typedPacket.UserFields.TagNumber, 8),
                                                                                                    "", "", "", true));
        }

        /// <summary>
        /// Only row 1, the tag number, can be set; row 0 throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            NvmAccessGet typedPacket = ((NvmAccessGet)(packet));

            Int32 fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                throw new Exception("Tried to set non-settable field NvmCommand");
            }
            else if (index == ++fieldIndex)
            {
                // A hex string that does not fit 32 bits makes Convert throw before anything is
                // stored.
                typedPacket.UserFields.TagNumber = Convert.ToUInt32(value, 16);
            }
        }
    }
}
