/*
 * Drives the generator's real-time MSGPS mode by building SCPI-style command strings and sending
 * them through the inherited WriteString. Each method is independent: it builds one command, sends
 * it, and on any failure throws a new Exception whose message puts its own prefix before the
 * original message. Only the status query reads a reply, calling ReadString right after its write.
 */
using RALNOZA.TILib.InterfaceDefinitions;
using System;

namespace RALNOZA.TILib.SignalGenerator
{
	public class SignalGenerator_GPSHPE4438C : SignalGenerator_HPE4438C
		, ISignalGenerator_GPS
		, ISignalGenerator
	{
		#region HEADER
		const string Header = "HPE4438C(Option 409)";
		#endregion

		#region Factory/Constructor/Destructor

        public SignalGenerator_GPSHPE4438C(): base()
		{
		}
		#endregion

        #region Methods

        	# region ISignalGenerator_GPS Methods
			public void RunAGPSScenario(bool run)
			{
				try
				{
					string command;
					if (run)
					{
						command = "RADio:MSGPs:PMODe RUN";//Press Run
					}
					else
					{
						command = "RADio:MSGPs:PMODe PAUSe";//Press Pause
					}
					WriteString(command);

				}
				catch (Exception e)
				{
					throw new Exception("Play or Pause real-time MSGPS scenario failed: " + e.Message);
				}
			}

			public void EnableAGPSOutput(bool on)
			{
				try
				{
					string command;
					if (on)
					{
						command = "RADIO:MSGPS ON";
					}
					else
					{
						command = "RADIO:MSGPS OFF";
					}
					WriteString(command);
				}
				catch (Exception e)
				{
					throw new Exception("Enable or Disable real-time MSGPS Signal Failed: " + e.Message);
				}
			}

			public void SelectAGPScenario(string scenarioFile)
			{
				try
				{
					// A null name becomes empty, and each single quote is doubled so the name
					// stays inside the quoted argument; for example a'b is sent as RAD:MSGP:SCEN
					// 'a''b'.
					string command = String.Format("RAD:MSGP:SCEN '{0}'", (scenarioFile ?? string.Empty).Replace("'", "''"));
					WriteString(command);
				}
				catch (Exception e)
				{
					throw new Exception("Select AGPS Scenario Failed: " + e.Message);
				}
			}

			public void reStartAGPSScenario()
			{
				try
				{
					string command = string.Format("RAD:MSGP:REST");
					WriteString(command);
				}
				catch (Exception e)
				{
					throw new Exception("Restart AGPS Scenario Failed: " + e.Message);
				}
			}

			public void setAGPSSVNumber(int noSV)
			{
				try
				{
					// Accepts 2 to 8 inclusive. The range exception thrown here is caught by this
					// method's own catch and rewrapped with the satellite-count prefix, so callers
					// receive a plain Exception.
					if (noSV < 2 || noSV > 8)
					{
						throw new ArgumentOutOfRangeException("Number of SV", noSV, "Range of number of SV for MSGPS mode is 2 ~ 8");
					}

					string command = String.Format("RAD:MSGP:SCEN:SAT {0}", noSV);
					WriteString(command);
				}
				catch ( Exception e)
				{
					throw new Exception("Set AGPS number of Satellite Failed: " + e.Message);
				}
			}

			public string getScenarioStatus()
			{
				try
				{
					string command = String.Format("RAD:MSGP:SCEN:STATus?");
					WriteString(command);
					// The reply read here answers the query written just before, so the write must
					// come first.
					string ret = ReadString();

					return ret;
				}
				catch (Exception e)
				{
					throw new Exception("Failed to Get Scenario Status: " + e.Message);
				}
			}
			#endregion
        #endregion
	}
}
