/*
 * Shows a production-test statistics request as a single read-only Command field. The constructor
 * builds the one-entry list, and UpdatePacketFromFieldInfo throws for index 0 and ignores every
 * other index.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ProdTestStatsInfo : PacketInfoBase
    {
        #region Constructors

        /// <summary>
        /// Building the list here makes the single field available as soon as the object exists.
        /// </summary>
        public ProdTestStatsInfo(ProdTestStats packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties

        public override string Name
        {
            get { return "Prod Test Stats"; }
        }

        /// <summary>
        /// Overrides the base to place this packet under its proper layer group.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method should be overridden in subclasses to update the list of PacketFieldInfo objects
        /// from the associated packet's current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // Clearing before adding keeps the list at exactly one entry, however often this
            // method runs.
            ProdTestStats prodTestStats = (ProdTestStats)packet;

            // Clear the current list
            fieldInfoList.Clear();

            // Define the fields
            fieldInfoList.Add(new PacketFieldInfo("Command", "", 8,
                FormatValue(prodTestStats.UserFields.Command, 8, false), "", "", "", false, false, false, DataEntryMode.None));
        }

        /// <summary>
        /// This method should be overridden in subclasses to update an associated packet's field
        /// based on the string passed in, in which the index refers to the the index of the field
        /// in fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ProdTestStats prodTestStats = (ProdTestStats)packet;

            int i = -1;
            // Index 0 is the only field and cannot be set, so any in-range edit throws. Any other
            // index falls through, and the packet is left unchanged.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field Command");
        }

        #endregion

    }
}
