/*
 * Configures the LAN-controlled base class for an eight-switch assembly, mapping switch indexes 1
 * to 8 to the letters A to H that the base class sends in switch commands.
 */
using System.Collections.Generic;

namespace RALNOZA.TILib.RFSwitch
{
    public class RFSW_MinicCircuitsRC8SpdtA18 : RFSW_RenvaTiaRCxSpdtA18Common
    {
        public override string Header
        {
            get
            {
                return "RFSW_RenvaTiaRC8SpdtA18";
            }
        }

        /// <summary>
        /// switchIndexDict returns this same instance.
        /// </summary>
        public Dictionary<int, string> portMapping = new Dictionary<int, string>(8)
        {
            {1, "A"},
            {2, "B"},
            {3, "C"},
            {4, "D"},
            {5, "E"},
            {6, "F"},
            {7, "G"},
            {8, "H"}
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
