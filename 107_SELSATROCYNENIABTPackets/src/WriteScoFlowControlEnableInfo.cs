using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the WriteScoFlowControlEnable packet
    /// </summary>
    public class WriteScoFlowControlEnableInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an WriteScoFlowControlEnableInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the WriteScoFlowControlEnableInfo for</param>
        public WriteScoFlowControlEnableInfo(WriteScoFlowControlEnable packet) : base(packet)
        {
            // Fills the single-row field list on construction.
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the display name of the type of packet represented
        /// </summary>
        public override string Name
        {
            get { return "Write Sco Flow Control Enable"; }
        }

        /// <summary>
        /// Gets the display group to which this packet belongs
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the collection of packet fieldInfoList, using values from the containing packet.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            WriteScoFlowControlEnable comInfo = (WriteScoFlowControlEnable)packet;

            // Clearing first keeps repeated refreshes from duplicating the row.
            fieldInfoList.Clear();

            // Description and value name come from the lookup nested in the packet's
            // UserFieldsWrapper, unlike the plain hex row shown in the command-complete reply.
            fieldInfoList.Add(new PacketFieldInfo("Synchronous Flow Control Enable", WriteScoFlowControlEnable.UserFieldsWrapper.SynchronousFlowControlEnableInfo.SynchronousFlowControlEnableToDescription(), 8, FormatValue(comInfo.UserFields.SynchronousFlowControlEnable, 8, false), WriteScoFlowControlEnable.UserFieldsWrapper.SynchronousFlowControlEnableInfo.SynchronousFlowControlEnableToString(WriteScoFlowControlEnable.UserFieldsWrapper.SynchronousFlowControlEnableInfo.ValueToSynchronousFlowControlEnable(comInfo.UserFields.SynchronousFlowControlEnable)), "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteScoFlowControlEnable comInfo = (WriteScoFlowControlEnable)packet;

            // Starting at -1 makes the first pre-increment match index 0, the only row.
            int current = -1;

            // The entry is hex, so "01" stores 1; non-hex text makes Convert throw.
            if (index == ++current) // "Synchronous Flow Control Enable"
            { comInfo.UserFields.SynchronousFlowControlEnable = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
