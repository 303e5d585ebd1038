/*
 * Drives a switch unit over VISA by turning a routing string into relay-close commands. Setting
 * RoutingConfiguration strips whitespace and splits the string on semicolons into path groups.
 * EnablePath takes group path-1, splits it on colons into entries, sends a status clear and one
 * close command per entry, then drains the error queue. In simulation mode the instrument is not
 * written or read, but every command and reply is still logged.
 */
using System;
using RALNOZA.VISA;

namespace RALNOZA.MCI
{
	public class RS_OSP : MultiplexControlInterface
	{
		/// <summary>
		/// Field order within each comma-separated entry. Each value is also the array index of its
		/// field, and the member count, four, is the field count an entry must have.
		/// </summary>
		private enum RS_OSP_CMD
 		{
		  INSTRUMENT = 0,
		  MODULE,
		  CONDITION,
		  RELAY
 		};
		
		private bool simulation_mode = false;
		private String[] channel_list_groups;
		
		private Visa32 visaHandle;
		
		private String visaResource = "";
		private String cfg = "";
		
		public RS_OSP()
		{
			//Do nothing.
		}  
		
		public override String BusConfiguration
   		{
   			set { visaResource = value; }
   			get { return visaResource; }
   		}
			  
  		public override String RoutingConfiguration
  		{
			set 
			{
				// Removing whitespace makes an entry such as "1, 2" parse the same as "1,2".
				cfg = value.Replace(" ", String.Empty);
				cfg = cfg.Replace("\r", String.Empty);
				cfg = cfg.Replace("\n", String.Empty);
				cfg = cfg.Replace("\t", String.Empty);
				ChannelListGroups = cfg.Split(';');
			}
			get { return cfg; }
  		}
  		
  		public override bool Configure()
		{
			return true;
		}
		
		public override bool SimulationMode
		{
			set { simulation_mode = value ; }
			get { return simulation_mode; }
		}
						
		public override void EnablePath(int path, string tech)
		{
			// With no routing set, ChannelListGroups is null here, so call EnablePath only after
			// setting RoutingConfiguration.
			int m_pathCount = ChannelListGroups.Length;
			if(m_pathCount<1)
			{
				throw new Exception("ChannelListGroups.Length is an invalid " +
				    "number: " + m_pathCount);
			}
			
			if((path > m_pathCount) || (path < 1))
			{
				throw new Exception("Invalid path number '" + path +
				    "' requested. Valid path numbers are 1 - " + m_pathCount);
			}
			
			string[] cmds = ChannelListGroups[path - 1].Split(':');
			// Clearing status first means the later error query reports only errors raised by this
			// path.
			SendCmd("*CLS");
			for(int c = 0; c < cmds.Length; c++)
			{
				string[] fields = cmds[c].Split(',');
				if(fields.Length == Enum.GetValues(typeof(RS_OSP_CMD)).Length )
				{
					// Each field is padded to two characters. For example, the entry "1,2,3,14"
					// becomes "ROUTe:CLOSe (@F01A02(0314))".
					string cmd = "ROUTe:CLOSe (@F" +
				    	fields[Convert.ToInt16(RS_OSP_CMD.INSTRUMENT)].PadLeft(2,'0') +
				   		"A" + fields[Convert.ToInt16(RS_OSP_CMD.MODULE)].PadLeft(2,'0') +
				   		"(" + fields[Convert.ToInt16(RS_OSP_CMD.CONDITION)].PadLeft(2,'0') +
				    	fields[Convert.ToInt16(RS_OSP_CMD.RELAY)].PadLeft(2,'0') + "))";
				    SendCmd(cmd);
				}
				else
				{
					throw new Exception("Bad command: " + ChannelListGroups[path - 1]);
				}
			}
			CheckForErrors();
		}	
		
		private void CheckForErrors()
		{
			string errRsp;
			string allMsgs = "";
			// Reads one queued error per query until the reply is empty or contains "No error",
			// then throws all of them together. In simulation mode the reply is empty, so the loop
			// runs once.
			do
			{
				SendCmd("SYST:ERR?");
				errRsp = ReadResp();
				if(errRsp.Length > 0 && !errRsp.Contains("No error"))
				{
					allMsgs += errRsp;
					allMsgs += "\n";
				}
			}while(errRsp.Length > 0 && !errRsp.Contains("No error"));
			
			if(allMsgs.Length > 0)
    		{
				throw new Exception("RS OSP reported the following errors: " +
					"\n" + allMsgs);
  			}
		}
		
		private void SendCmd(String cmd)
		{
			try
			{
				if(!SimulationMode)
				  VisaHandle.WriteString(cmd);
				
				WriteTPLMessage("IEEE488_WR", BusConfiguration + 
					";" + cmd);
			}
			catch(Exception e)
			{
				if(!VisaHandle.IsOpen())
				{
					throw new Exception("Cannot communicate with RS_OSP. " +
						e.Message);
				}
                else
                {
                    throw new Exception(e.Message);
                }
			}
		}
		
		private String ReadResp()
		{
			string rsp = "";
			try
			{
				if(!SimulationMode)
					rsp = VisaHandle.ReadString();
					
				WriteTPLMessage("IEEE488_RD", BusConfiguration + 
					";" + rsp);
			}
			catch(Exception e)
			{
				if(!VisaHandle.IsOpen())
				{
					throw new Exception("Cannot communicate with RS_OSP");
				}
                else
                {
                    throw new Exception(e.Message);
                }
			}
			
			return rsp;
		}
		
		private String[] ChannelListGroups
		{
			set { channel_list_groups = value; }
			get { return channel_list_groups; }
		}
		
		private Visa32 VisaHandle
		{
			get
			{
				// The handle is created on first use from BusConfiguration, so set the bus address
				// before the first command.
				if(visaHandle == null && !SimulationMode)
				{
					visaHandle = new Visa32();
					visaHandle.Resource = BusConfiguration;
				}
				return visaHandle;
			}
		}
	}
}
