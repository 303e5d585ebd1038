/*
 * Keeps a list that pairs each LE CIS channel ID with its handle, with lookups in both directions
 * and removal by handle. Each lookup scans the list in order and uses the first match.
 */
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// LECisInfo
    /// </summary>
    public class LECisInfo
    {
        public struct LECisData
        {
            public uint icoChannelID;
            public uint cisHandle;
        }

        // LECis
        public int pendingCisId;
        public List<LECisData> leCisInfoList = new List<LECisData>();

        public LECisInfo()
        {
            leCisInfoList.Clear();
            // -1 means no CIS ID is pending.
            pendingCisId = -1;
        }

        /// <summary>
        /// LeGetIcoHandlePerIcoChannelId
        /// </summary>
        public uint LeGetIcoHandlePerIcoChannelId(uint chId)
        {
            foreach (LECisData data in this.leCisInfoList)
            {
                if (data.icoChannelID == chId)
                {
                    return data.cisHandle;
                }
            }
            // 0 is returned when no entry has the given channel ID.
            return 0;
        }

        /// <summary>
        /// LeGetCisChannelIdPerCisHandle
        /// </summary>
        public int LeGetCisChannelIdPerCisHandle(uint icoHandle)
        {
            foreach (LECisData data in this.leCisInfoList)
            {
                if (data.cisHandle == icoHandle)
                {
                    return (int)data.icoChannelID;
                }
            }

            // -1 is returned when no entry has the handle.
            return (-1);
        }

        /// <summary>
        /// LeIcoRemoveItemPerIcoHandle
        /// </summary>
        public void LeIcoRemoveItemPerIcoHandle(uint icoHandle)
        {
            int Id = this.LeGetCisChannelIdPerCisHandle(icoHandle);
            if (Id != (-1))
            {
                // Rebuilds the first matching entry so List.Remove can find it through struct
                // field equality; only one equal entry is removed.
                LECisData LECisData = new LECisData();
                LECisData.icoChannelID = (uint)Id;
                LECisData.cisHandle = icoHandle;
                leCisInfoList.Remove(LECisData);
            }
        }
    }
}
