using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the SetControllerToHostFlowControl packet
    /// </summary>
    public class SetControllerToHostFlowControlInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an SetControllerToHostFlowControlInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the SetControllerToHostFlowControlInfo for</param>
        public SetControllerToHostFlowControlInfo(SetControllerToHostFlowControl packet) : base(packet)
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
            get { return "Set Controller To Host Flow Control"; }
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
            SetControllerToHostFlowControl comInfo = (SetControllerToHostFlowControl)packet;

            // Clearing first keeps repeated refreshes from duplicating the row.
            fieldInfoList.Clear();

            // Description and value name come from the lookup nested in this packet's
            // UserFieldsWrapper.
            fieldInfoList.Add(new PacketFieldInfo("Flow Control Enable", SetControllerToHostFlowControl.UserFieldsWrapper.FlowControlEnableInfo.FlowControlEnableToDescription(), 8, FormatValue(comInfo.UserFields.FlowControlEnable, 8, false), SetControllerToHostFlowControl.UserFieldsWrapper.FlowControlEnableInfo.FlowControlEnableToString(SetControllerToHostFlowControl.UserFieldsWrapper.FlowControlEnableInfo.ValueToFlowControlEnable(comInfo.UserFields.FlowControlEnable)), "", "", true, false, false, DataEntryMode.DropDown));
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetControllerToHostFlowControl comInfo = (SetControllerToHostFlowControl)packet;

            // Starting at -1 makes the first pre-increment match index 0, the only row.
            int current = -1;

            // The entry is hex, so "01" stores 1; non-hex text makes Convert throw.
            if (index == ++current) // "Flow Control Enable"
            { comInfo.UserFields.FlowControlEnable = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
