/*
 * Binds the USB base class to a four-switch assembly: indexes 1 to 4 map to the letters A to D,
 * and Header tags the exceptions raised by the base methods.
 */
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using System.Collections.Generic;
using mcl_RF_Switch_Controller64;

namespace RALNOZA.TILib.RFSwitch
{
    public class RFSW_RenvaTiaUsb4SpdtA18 : RFSW_RenvaTiaCommon
    {
        public override string Header
        {
            get
            {
                return ("RFSW_RenvaTiaUsb4SpdtA18");
            }
        }

        /// <summary>
        /// switchIndexDict returns this same instance, so its size of 4 sets the bit width used
        /// when reading status.
        /// </summary>
        public Dictionary<int, string> portMapping = new Dictionary<int, string>(4) { 
            {1, "A"},
            {2, "B"},
            {3, "C"},
            {4, "D"}         
        };

        public override Dictionary<int, string> switchIndexDict
        {
            get
            {
                return (portMapping);
            }
        }
    }
}
