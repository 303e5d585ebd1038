using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Detailed information for the RefreshEncryptionKey packet 
    /// <p>Generated from: Core_v4.0-FINAL.pdf</p>
    /// </summary>
	public class RefreshEncryptionKeyInfo : SELSATRO.Framework.PacketInfoBase
    {
        //! Constructs a RefreshEncryptionKeyInfo for a specific RefreshEncryptionKey packet
		public RefreshEncryptionKeyInfo(RefreshEncryptionKey packet) : base(packet)
		{
			// Field info is built here so the list is filled as soon as the info object exists.
			UpdateFieldInfoFromPacket();
		}
		
        public override string Name { get { return "Refresh Encryption Key"; } }
        public override string DisplayGroup { get { return "Host Control and Baseband"; } }

        //! Update PacketFieldInfo for this RefreshEncryptionKey packet using the fields from the associated PacketBase object
        public override void UpdateFieldInfoFromPacket()
        {
            RefreshEncryptionKey p = (RefreshEncryptionKey)packet;

            // This packet has a single Connection_Handle row at index 0.
            fieldInfoList.Clear();


            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Connection Handle for the ACL connection to have the encryption key refreshed on. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF",
                                                                    true, true, false));
        }

        //! Update a specific packet in the PacketFieldInfoList from a string
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RefreshEncryptionKey p = (RefreshEncryptionKey)packet;

            // With only one row, any index other than 0 leaves the packet unchanged.
            int currentIndex = -1;



            if (index == ++currentIndex)
            {
                // Hex input is stored without checking it against the 0EFF limit.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);

                return;
            }
        }
	}
}
