namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Struct to hold the LT Address and BD Address for 1 Receiver Device.
    /// </summary>
    public struct ListModeRxBD_LTAddress
    {
        /// <summary>
        /// LT Address
        /// </summary>
        public byte LTAddress;

        /// <summary>
        /// BD Address
        /// </summary>
        public byte[] BDAddress;
    }
}
