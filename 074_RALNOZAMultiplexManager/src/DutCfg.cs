/*
 * Holds one DUT's settings as assembled by DutInformation: its group and DUT IDs, its multiplexer
 * type, and the multiplexer and path pairs it routes through.
 */
using System.Collections.Generic;

namespace RALNOZA.MultiplexManager
{
    public class DutCfg
    {
        /// <summary>
        /// Both IDs start at -1 until the config loader assigns the values read from the file.
        /// </summary>
        private int group_id = -1;
        public int GroupID
        {
            get { return group_id; }
            set { group_id = value; }
        }
        private int dut_id = -1;
        public int DutID
        {
            get { return dut_id; }
            set { dut_id = value; }
        }
        private int multiplexer_type;
        public int MultiplexerType
        {
            get { return multiplexer_type; }
            set { multiplexer_type = value; }
        }
        private List<MuxCfg> multiplexer_cfg_list;
        public List<MuxCfg> MultiplexerCfgList
        {
            get { return multiplexer_cfg_list; }
            set { multiplexer_cfg_list = value; }
        }
        private List<ROUTING_CONFIG> routing_cfg_list;
        public List<ROUTING_CONFIG> RoutingCfgList
        {
            get { return routing_cfg_list; }
            set { routing_cfg_list = value; }
        }
    }
}
