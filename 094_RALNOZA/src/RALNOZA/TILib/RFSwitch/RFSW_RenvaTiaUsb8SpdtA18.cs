/*
 * Binds the USB base class to an eight-switch assembly, mapping indexes 1 to 8 to the letters A to
 * H. It also supplies the Header text that the base class puts in front of exception sources.
 */
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using System.Collections.Generic;
using mcl_RF_Switch_Controller64;

namespace RALNOZA.TILib.RFSwitch
{
    public class RFSW_RenvaTiaUsb8SpdtA18 : RFSW_RenvaTiaCommon
    {
        public override string Header
        {
            get
            {
                return ("RFSW_RenvaTiaUsb8SpdtA18");
            }
        }

        /// <summary>
        /// Its eight entries make the base class pad the status bits to eight and choose the 1-to-8
        /// range message.
        /// </summary>
        public Dictionary<int, string> portMapping = new Dictionary<int, string>(8) { 
                    {1, "A"}, 
                    {2, "B"}, 
                    {3, "C"}, 
                    {4, "D"}, 
                    {5, "E"}, 
                    {6, "F"}, 
                    {7, "G"},
                    {8, "H"} };

        public override Dictionary<int, string> switchIndexDict
        {
            get
            {
                return (portMapping);
            }
        }
    }
}
