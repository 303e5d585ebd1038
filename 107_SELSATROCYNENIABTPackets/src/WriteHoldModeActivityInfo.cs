using System;
using System.Windows.Forms;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Informational object for the WriteHoldModeActivity packet
    /// </summary>
    public class WriteHoldModeActivityInfo : PacketInfoBase
    {
        #region Construction
        /// <summary>
        /// Constructs an WriteHoldModeActivityInfo for the specified packet
        /// </summary>
        /// <param name="packet">Packet to build the WriteHoldModeActivityInfo for</param>
        public WriteHoldModeActivityInfo(WriteHoldModeActivity packet) : base(packet)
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
            get { return "Write Hold Mode Activity"; }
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
            WriteHoldModeActivity comInfo = (WriteHoldModeActivity)packet;

            // Clearing first keeps repeated refreshes from duplicating the row.
            fieldInfoList.Clear();

            // Zero uses the default-activity lookup; the description and name depend on which
            // range the value falls in.
            if (comInfo.UserFields.HoldModeActivity == 0x00)
            {
                fieldInfoList.Add(new PacketFieldInfo("Hold Mode Activity", DefaultHoldModeActivityInfo.DefaultHoldModeActivityToDescription(), 8, FormatValue(comInfo.UserFields.HoldModeActivity, 8, false), DefaultHoldModeActivityInfo.DefaultHoldModeActivityToString(DefaultHoldModeActivityInfo.ValueToDefaultHoldModeActivity(comInfo.UserFields.HoldModeActivity)), "", "", true, false, false, DataEntryMode.DropDown));
            }
            else if (comInfo.UserFields.HoldModeActivity >= 0x01 && comInfo.UserFields.HoldModeActivity <= 0xFF)
            {
                // Values 0x01 to 0xFF take the suspend lookup for their description and name.
                fieldInfoList.Add(new PacketFieldInfo("Hold Mode Activity", SuspendHoldModeActivityInfo.SuspendHoldModeActivityToDescription(), 8, FormatValue(comInfo.UserFields.HoldModeActivity, 8, false), SuspendHoldModeActivityInfo.SuspendHoldModeActivityToString(SuspendHoldModeActivityInfo.ValueToSuspendHoldModeActivity(comInfo.UserFields.HoldModeActivity)), "", "", true, false, false, DataEntryMode.DropDown));
            }
            else
            {
                // Values above 0xFF are shown as raw hex with no name, since neither lookup
                // applies.
                fieldInfoList.Add(new PacketFieldInfo("Hold Mode Activity", "", 8, FormatValue(comInfo.UserFields.HoldModeActivity, 8, false), "", "", "", true, false, false, DataEntryMode.DropDown));
            }
        }

        /// <summary>
        /// Updates the packet following a validation of values in the containing collection
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteHoldModeActivity comInfo = (WriteHoldModeActivity)packet;

            // Starting at -1 makes the first pre-increment match index 0, the only row.
            int current = -1;

            // The entry is hex; after setting it, a refresh picks the lookup from the new value,
            // e.g. "00" selects the default branch.
            if (index == ++current) // "Hold Mode Activity"
            { comInfo.UserFields.HoldModeActivity = Convert.ToUInt32(value, 16); return; }

        }
        #endregion
    }
}
