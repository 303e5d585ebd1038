namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum LogicalTransportTypeEnum
    {
        /// <summary>
        /// 0x00 = BR_EDR_ACL
        /// </summary>
        BR_EDR_ACL = 0x00,
        /// <summary>
        /// XSCO has value 0x01, between the ACL and LE transports.
        /// </summary>
        XSCO = 0x01,
        /// <summary>
        /// 0x02 = LE_CIS
        /// </summary>
        LE_CIS = 0x02,
        /// <summary>
        /// 0x03 = LE_BIS
        /// </summary>
        LE_BIS = 0x03,
        /// <summary>
        /// Marks a value that matches no entry. It is one past LE_BIS.
        /// </summary>
        InvalidLogicalTransportTypeValue = 0x04,
    }
}
