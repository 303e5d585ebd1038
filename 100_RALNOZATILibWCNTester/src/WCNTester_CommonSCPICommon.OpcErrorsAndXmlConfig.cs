#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Instrument = RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.WCNTester
{
	public partial class WCNTester_CommonSCPICommon : Instrument.StreamInstrument
	{
		#region From _deviceControlSCPICommon.cs

		#region BlockReturnUntilOperationCompleted

		/// <summary>
		/// Sends the given command with an operation-complete query appended and polls until the
		/// instrument answers "1" or the timeout passes. Returns false on timeout or on any
		/// exception; a null or empty command still gets the query appended.
		/// </summary>
		protected bool BlockReturnUntilOperationCompleted(StringBuilder scpiCommand, long timeoutMsec = 5000, long intervalMsec = 250, string technology = ":WLAN")
		{
			//Restrict two integral arguments within acceptable integral range
			timeoutMsec = Math.Min(Math.Max(timeoutMsec, 250), 1800000);
			// Clamped ranges: the timeout is 250 ms to 30 minutes, the poll interval 10 ms to 5 s.
			// A request of 0 ms therefore still waits at least 250 ms.
			intervalMsec = Math.Min(Math.Max(intervalMsec, 10), 5000);

			bool operationCompleted;
			long elapsedStart = 0;
			long elapsedStop = 0;
			long elapsedSleep = 0;

			Stopwatch timer = Stopwatch.StartNew();

			// Any exception, including a query failure, is turned into a false return rather than
			// being propagated to the caller.
			try
			{
				//Add concatenation character to specified command (if needed)
				if (scpiCommand != null && scpiCommand.Length != 0 && (scpiCommand[scpiCommand.Length - 1] != _scpiConcatenationToken))
				{
					scpiCommand.Append(_scpiConcatenationToken);
				}

				//Prepare specified technology for WLAN opc query
				technology = technology == null ? "" : technology.Trim();

				// The technology is given a leading colon so it joins the prefix as a path
				// segment; "WLAN" becomes ":WLAN" and an empty technology adds nothing.
				if (technology.Length != 0 && technology[0] != ':')
				{
					technology = ":" + technology;
				}

				//Query specified technology opc status
				//QCOMWLAN:SCPI:EVM:SYST:OPC?

				string scpiReceiveCommand;

				// In CMW compatibility mode the generic "*OPC?" is used instead of the
				// technology-specific query.
				if (_scpi2Cmw)
				{
					scpiCommand.Append("*OPC?");
					operationCompleted = (SendReceiveQuery(scpiCommand, timeoutMsec).Trim() == "1");
					scpiReceiveCommand = "*OPC?";
				}
				else
				{
					scpiCommand.Append(_scpiForm ? ":OBVIRO" + technology + ":SYSTem:OPC?" : ":OBVIRO" + technology + ":SYST:OPC?");
					operationCompleted = (SendReceiveQuery(scpiCommand, timeoutMsec).Trim() == "1");
					// Repeat polls send only the query text, not the original command, so the
					// command is executed only once.
					scpiReceiveCommand = _scpiForm ? ":OBVIRO" + technology + ":SYSTem:OPC?" : ":OBVIRO" + technology + ":SYST:OPC?";
				}

				// The timeout is measured from the start of the method, so the first query's own
				// duration counts against it.
				while (operationCompleted == false)
				{
					//Calculate remaining timeout
					if ((elapsedStop = timer.ElapsedMilliseconds) >= timeoutMsec)
					{
						break;
					}

					//Calculate and delay timer
					if ((elapsedSleep = intervalMsec - (elapsedStop - elapsedStart)) > 0)
					{
						Thread.Sleep((int)elapsedSleep);
					}

					//Query instrument for operation complete
					elapsedStart = timer.ElapsedMilliseconds;
					operationCompleted = (SendReceiveQuery(scpiReceiveCommand, timeoutMsec).Trim() == "1");
				}
			}
			catch
			{
				timer.Stop();
				return false;
			}

			timer.Stop();

			return operationCompleted;
		}
		#endregion

		#region ClearErrorQueue
		/// <summary>
		/// Reads the instrument error queue until it reports code 0, stopping after at most 256
		/// reads. It does not report whether the queue was actually emptied.
		/// </summary>
		protected void ClearErrorQueue(string technology = ":WLAN")
		{
			if (_scpiTraceEnabled)
			{
				Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] ClearErrorQueue(): called");
			}

			//Prepare specified technology for WLAN error query
			technology = technology == null ? "" : technology.Trim();

			if (technology.Length != 0 && technology[0] != ':')
			{
				technology = ":" + technology;
			}

			//Query specified technology error queue
			//QCOMWLAN:SCPI:EVM:ERR?
			string scpiCommand = _scpiForm ? ":OBVIRO" + technology + ":ERRor?" : ":OBVIRO" + technology + ":ERR?";

			// CMW mode uses the standard system error query and ignores the technology.
			if (_scpi2Cmw)
			{
				scpiCommand = "SYST:ERR?";
			}

			//Loop through instrument error queue until cleared
			const int ArraySizeMax = 256;

			string scpiResult;

			// The 256 cap stops the loop from running forever if the instrument never reports an
			// empty queue.
			for (int loop = 0; loop < ArraySizeMax; loop++)
			{
				//#000,Command Queue Empty;
				//#-002,test for <CRLF> in return from STATus:QUEue[:NEXT]? and STATus:ERRor?;
				scpiResult = SendReceiveQuery(scpiCommand, 5000);

				// Only the numeric code before the first comma is compared; a reply with no comma
				// makes IndexOf return -1, and Substring then throws.
				if (scpiResult.Substring(0, scpiResult.IndexOf(',')).Trim() == "0")
				{
					return;
				}
			}
		}

		#endregion

		#region GetConfigOptionString

		/// <summary>
		/// Returns null when the option is absent, so callers must handle null.
		/// </summary>
		protected string GetConfigOptionString(string optionName)
		{
			if (!OptionalConfigureInfoList.ContainsKey(optionName))
				return null;

			return OptionalConfigureInfoList[optionName];
		}

		#endregion

		#region GetInstrumentSettingsXml

		/// <summary>
		/// Applies recognized instrument settings from the optional configuration list.
		/// Unrecognized keys are skipped, and empty or unparsable values are ignored without an
		/// error.
		/// </summary>
		protected void GetInstrumentSettingsXml()
		{
			//Bypass if the XML node is missing
			if (OptionalConfigureInfoList.Count == 0)
			{
				return;
			}

			//Find and store specified XML instrument configuration settings; do not throw execption if missing.
			//Enumerate through InstrumentSettings list
			string name;
			string value;

			// Keys are normalized by removing whitespace, hyphens and underscores and converting
			// to upper case, so "VSA Ref Level Head" and "vsa_reference_level_head" match the same
			// pattern.
			Regex regEx = new Regex(@"[\s\-_]+");
			Regex regExOption1 = new Regex(@"VSAREF(ERENCE)?LEV(EL)?HEAD");
			Regex regExOption2 = new Regex(@"VSATRIG(GER)?LEV(EL)?MAX");
			Regex regExOption3 = new Regex(@"WLAN80P80POW(ER)?OFFS(ET)?");

			double doubleValue;

			foreach (KeyValuePair<string, string> xmlItem in OptionalConfigureInfoList)
			{
				name = regEx.Replace(xmlItem.Key, "").ToUpper();

				// Any value other than exactly "CMW" turns compatibility mode off. If several keys
				// match, the last one read wins.
				if (!string.IsNullOrEmpty(name.ToString()) && name.Contains("SCPICONFIG"))
				{
					//SCPI Command specification option
					switch (value = xmlItem.Value)
					{
						case "CMW":
							//Note: some SCPI command were renamed to support CMW, enable compatibility mode
							_scpi2Cmw = true;

							RALNOZA.TILib.Logger.Log.Add(new Logger.Message(Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, "SCPI Config", "CMW"));

							break;
						default:
							_scpi2Cmw = false;

							break;
					}

					continue;
				}

				//Instrument settings:
				if (!string.IsNullOrEmpty(regExOption1.Match(name).ToString()))
				{
					switch (value = xmlItem.Value)
					{
						case null:
						case "":
							//ignore non values
							break;
						default:
							if (double.TryParse(value.Trim(), _numberStyleFloat, _formatProvider, out doubleValue))
							{
								WlanVsaRefLevelHeadspaceDbr(doubleValue);
							}

							break;
					}

					continue;
				}

				if (!string.IsNullOrEmpty(regExOption2.Match(name).ToString()))
				{
					switch (value = xmlItem.Value)
					{
						case null:
						case "":
							//ignore non values
							break;
						default:
							if (double.TryParse(value.Trim(), _numberStyleFloat, _formatProvider, out doubleValue))
							{
								WlanVsaTriggerLevelLimitMaxDbm(doubleValue);
							}

							break;
					}

					continue;
				}

				if (!string.IsNullOrEmpty(regExOption3.Match(name).ToString()))
				{
					switch (value = xmlItem.Value)
					{
						case null:
						case "":
							//ignore non values
							break;
						default:
							if (double.TryParse(value.Trim(), _numberStyleFloat, _formatProvider, out doubleValue))
							{
								Wlan80p80PowerOffsetDb(doubleValue);
							}

							break;
					}

					continue;
				}

				continue;
			}

			return;
		}
		#endregion

		#region GetMultiplexManagerXml
		/// <summary>
		/// Get test manager specific multiplex-manager-configuration-XML file
		/// </summary>
		protected void GetMultiplexManagerXml(ref List<InfoItem> dutTerminalInfo, string filePath, string[] technologies = null)
		{
			//Regular expressions
			string manReExPortNames = @"(?<technology>[A-Za-z]+)[_A-Za-z]+(?<portIndexes>[\d]+)";

			//Split terminal string into indices
			Regex regExTerminalNames = new Regex(@"(?<vsaTerminalIndexes>[\d,]+):(?<vsgTerminalIndexes>[\d,]+);?");

			//Replace string
			Regex regExReplace = new Regex(@"\s+");

			// A null list defaults to BT then WLAN. The order matters because a technology's
			// position sets the largest part of SortWeight.
			if (technologies == null)
			{
				technologies = new string[] { "BT", "WLAN" };
			}

			//Default MIMO configuration
			InfoItem.MimoTxCount = 32;
			InfoItem.MimoRxCount = 32;

			//Create XmlReaderSettings
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			xmlReaderSettings.IgnoreComments = true;
			xmlReaderSettings.IgnoreWhitespace = true;

			//Create XmlReader
			using (XmlReader reader = XmlReader.Create(filePath, xmlReaderSettings))
			{
				List<string> technologyList = new List<string>();
				List<int> portIndicesList = new List<int>();
				string portNames;
				string bands;
				string manDescription;
				string calDbTxPathId;
				string calDbRxPathId;
				int mode;
				string technology;
				int portIndex;
				int terminalIndex;
				string terminalIndices;
				string[] terminalIndexArray;
				string terminalText;

				//Move to the first multiplex manager test routing node, if there is none, bypass and use defaults
				while (reader.ReadToFollowing("MULTIPLEXERS"))
				{
					// Only the first MULTIPLEXER in each MULTIPLEXERS element is positioned to;
					// the following ROUTING_CONFIG search continues through the rest of the
					// document.
					reader.ReadToFollowing("MULTIPLEXER");

					while (reader.ReadToFollowing("ROUTING_CONFIG"))
					{
						//<ROUTING_CONFIG PORTS="BT_PORT1_RFMAIN,BT_PORT1_RFAUX,WLAN_PORT1_RFMAIN,WLAN_PORT1_RFAUX,WLAN_PORT1_RFAUX,WLAN_PORT2_CHOP,WLAN_PORT3_CHOP,WLAN_PORT4_CHOP" BANDS="BT_LOW,BT_HIGH,2G,4G" DESCRIPTION="Aux test port">

						//Retrieve all "PORTS" specified in the XML node "ROUTING_CONFIG"
						switch (portNames = reader["PORTS"])
						{
							case null:
								portNames = "";
								break;
							default:
								portNames = portNames.Trim();
								break;
						}

						switch (bands = reader["BANDS"])
						{
							case null:
								bands = "";
								break;
							default:
								bands = bands.Trim();
								break;
						}

						switch (manDescription = reader["DESCRIPTION"])
						{
							case null:
								manDescription = "";
								break;
							default:
								manDescription = manDescription.Trim();
								break;
						}

						switch (calDbTxPathId = reader["CALDB_TX_PATH_ID"])
						{
							case null:
								calDbTxPathId = "";
								break;
							default:
								calDbTxPathId = calDbTxPathId.Trim();
								break;
						}

						switch (calDbRxPathId = reader["CALDB_RX_PATH_ID"])
						{
							case null:
								calDbRxPathId = "";
								break;
							default:
								calDbRxPathId = calDbRxPathId.Trim();
								break;
						}

						//Retrieve port name and port index
						technologyList.Clear();
						portIndicesList.Clear();

						// Technology matching against the list is case-sensitive even though the
						// regex itself ignores case, so "wlan_port1" would be dropped.
						foreach (Match reMatch in Regex.Matches(portNames, manReExPortNames, RegexOptions.IgnoreCase)) //default is list, match and group
						{
							technology = reMatch.Groups["technology"].Value;

							if (Array.IndexOf(technologies, technology) != -1)
							{
								technologyList.Add(technology);
								portIndicesList.Add(Convert.ToInt32(reMatch.Groups["portIndexes"].Value));
							}
						}

						if (portIndicesList.Count != 0)
						{
							// Advances to the element's text content, expected in the form
							// "vsa:vsg;vsa:vsg". Each pair in the text is a successive DUT port,
							// numbered from 1.
							reader.Read();
							terminalText = reader.Value; //Should be string of "1,2,3:1;..."
							int dutPortIndex = 1;

							foreach (Match terminalMatch in regExTerminalNames.Matches(terminalText))
							{
								terminalIndices = terminalMatch.Value.Trim();
								mode = 1; //positive for analyzers
								terminalIndexArray = regExTerminalNames.Match(terminalIndices).Groups["vsaTerminalIndexes"].Value.Split(',');

								// Only one analyzer terminal and one generator terminal are
								// allowed per pair; a list such as "1,2:3" throws.
								if (terminalIndexArray.Length > 1)
								{
									throw new WCNCustomException("GetMultiplexManagerXml() failed: connecting a single DUT port to multiple ANALYZERS does NOT work with the BT/WLAN schema, portNames (" + portNames + ") , routingText(" + terminalIndices + ")");
								}

								for (int loop = 0; loop < terminalIndexArray.Length; loop++)
								{
									if (!int.TryParse(regExReplace.Replace(terminalIndexArray[loop], ""), out terminalIndex))
									{
										throw new WCNCustomException("GetMultiplexManagerXml() failed: terminal error (" + terminalIndexArray[loop] + ")");
									}

									for (int port = 0; port < portIndicesList.Count; port++)
									{
										portIndex = portIndicesList[port];
										dutTerminalInfo.Add(new InfoItem()
										{
											Mode = mode,
											DutIndex = dutPortIndex,
											PortIndex = Math.Min(Math.Max(portIndex, 1), 32),
											TerminalIndex = terminalIndex,
											TerminalLabel = manDescription,
											SortWeight = (((Array.IndexOf(technologies, technologyList[port]) + 1) * 10000000) + ((dutPortIndex) * 100000) + ((portIndex) * 1000) + terminalIndex) * mode,
											Technology = technologyList[port],
											PortNames = portNames,
											Bands= bands,
											ManagerDescription=manDescription,
											CalDbTxPathId= calDbTxPathId,
											CalDbRxPathId= calDbRxPathId
										});
									}
								}

								mode = -1; //negative for generators
								terminalIndexArray = regExTerminalNames.Match(terminalIndices).Groups["vsgTerminalIndexes"].Value.Split(',');

								if (terminalIndexArray.Length > 1)
								{
									throw new WCNCustomException("GetMultiplexManagerXml() failed: connecting a single DUT port to multiple GENERATORS does NOT work with the BT/WLAN schema, portNames (" + portNames + ") , routingText(" + terminalIndices + ")");
								}

								for (int loop = 0; loop < terminalIndexArray.Length; loop++)
								{
									if (!int.TryParse(regExReplace.Replace(terminalIndexArray[loop], ""), out terminalIndex))
									{
										throw new WCNCustomException("GetMultiplexManagerXml() failed: terminal error (" + terminalIndexArray[loop] + ")");
									}

									for (int port = 0; port < portIndicesList.Count; port++)
									{
										portIndex = portIndicesList[port];
										dutTerminalInfo.Add(new InfoItem()
										{
											Mode = mode,
											DutIndex = dutPortIndex,
											PortIndex = Math.Min(Math.Max(portIndex, 1), 32),
											TerminalIndex = terminalIndex,
											TerminalLabel = manDescription,
											SortWeight = (((Array.IndexOf(technologies, technologyList[port]) + 1) * 10000000) + ((dutPortIndex) * 100000) + ((portIndex) * 1000) + terminalIndex) * mode,
											Technology = technologyList[port],
											PortNames = portNames,
											Bands = bands,
											ManagerDescription = manDescription,
											CalDbTxPathId = calDbTxPathId,
											CalDbRxPathId = calDbRxPathId
										});
									}
								}

								dutPortIndex++;
							}
						}
					}
				}

				//Sort array unique by port names
				dutTerminalInfo.Sort();
			}
		}
		#endregion

		#region GetTerminalsXml
		/// <summary>
		/// Builds terminal rows from OptionalConfigInfoList keys shaped like
		/// DUT&lt;n&gt;...PORT&lt;n&gt;...TERM/CONN. An empty list throws. All rows get the single
		/// given technology.
		/// </summary>
		protected void GetTerminalsXml(ref List<InfoItem> dutTerminalInfo, string technology = "WLAN")
		{
			//Verify OptionalConfigureInfoList is valid
			if (OptionalConfigureInfoList.Count == 0)
			{
				throw new WCNCustomException("GetTerminalsXml() failed: the OptionalConfigInfoList is empty");
			}

			//Prepare specified technology for WLAN error query
			technology = technology == null ? "" : technology.Trim();

			// Here the leading colon is stripped, the reverse of the SCPI helpers, because the
			// value is compared with row Technology names.
			if (technology.Length != 0 && technology[0] == ':')
			{
				technology = technology.Substring(1);
			}

			//Regular expressions
			string regExTerminalInfo = @"(DUT|UUT)(?<dutIndex>[\d]+)[RTX]*PORT(?<portIndex>[\d]+)[VSAGRFTXB]*(ERM|CONN)";
			string regExTerminalScan = @"(DUT|UUT)[\d]*[RTX]*PORT[\d]*[VSAGRFTXB]*(ERM|CONN)";
			Regex regExDutIndex = new Regex(@"(DUT|UUT)(?<dutIndex>[\d]+)");
			Regex regExPortIndex = new Regex(@"PORT(?<portIndex>[\d]+)");

			//Replace with nothing regular expression
			Regex regEx1 = new Regex(@"\s+");
			Regex regEx2 = new Regex(@"[\s\-_,;:]+");

			//Default MIMO configuration
			InfoItem.MimoTxCount = 32;
			InfoItem.MimoRxCount = 32;

			//Other information for calibration and user values
			string thisTechnology = technology;
			List<string> technologyList = new List<string>() { technology };
			string manBands = "";
			string manDescription = "";
			string calDbTxPathId = "0";
			string calDbRxPathId = "0";

			//Scan list and store generator ports (on an analyzer) and analyzer ports (on a generator)
			string replaceText;
			int mode;
			int dutIndex;
			int portIndex;
			int terminalIndex;
			string terminalLabel;

			string[] portText = new string[] { }; //InfoItem.TerminalLabel

			foreach (KeyValuePair<string, string> xmlItem in OptionalConfigureInfoList)
			{
				replaceText = regEx2.Replace(xmlItem.Key, "").ToUpper();

				if (replaceText.Contains("MIMOCONFIG"))
				{
					//DUT+UUT WLAN capabilities
					string[] mimoText = (xmlItem.Value ?? "32x32").Trim().ToUpper().Split('X');

					// MIMO config is read as "TxxRx", for example "2x4" giving Tx 2 and Rx 4, each
					// clamped to 1..32. A value without "X" makes mimoText[1] throw.
					InfoItem.MimoTxCount = Math.Min(Math.Max(int.Parse(mimoText[0], _numberStyleInt, _formatProvider), 1), 32);
					InfoItem.MimoRxCount = Math.Min(Math.Max(int.Parse(mimoText[1], _numberStyleInt, _formatProvider), 1), 32);
				}
				else if (!string.IsNullOrEmpty(new Regex(regExTerminalScan).Match(replaceText).ToString()))
				{
					//terminal index string
					mode = replaceText.Contains("G") || replaceText.Contains("RX") ? -1 : 1;

					//DUT index integer
					if (!int.TryParse(regExDutIndex.Match(replaceText).Groups["dutIndex"].Value, _numberStyleInt, _formatProvider, out dutIndex))
					{
						dutIndex = 0;
					}

					//ResMax index integer
					if (!int.TryParse(regExPortIndex.Match(replaceText).Groups["portIndex"].Value, _numberStyleInt, _formatProvider, out portIndex))
					{
						portIndex = 1;
					}

					//If terminal is not an integer, find it from the sample labels
					if (!int.TryParse(xmlItem.Value.Trim(), _numberStyleInt, _formatProvider, out terminalIndex))
					{
						if (portText.Length == 0)
						{
							//Retrieve the RF labels from the DUT port connection terminal list.
							GetTerminalsRfLabels(out portText);

							for (int loop = portText.Length, loop2 = 0; loop2 < loop; loop2++)
							{
								portText[loop2] = regEx1.Replace(portText[loop2], "").ToUpper();
							}
						}

						//Retrieve the "SampleNumbers" [SampleHBRef1, SampleTx1, etc] position
						terminalIndex = 1 + Array.IndexOf(portText, regEx1.Replace(xmlItem.Value, "").ToUpper());

						//Retrieve user friendly text "SampleHBRef1", etc
						terminalLabel = xmlItem.Value.Trim();
					}
					else
					{
						terminalLabel = "";
					}

					dutTerminalInfo.Add(new InfoItem()
					{
						Mode = mode,
						DutIndex = dutIndex,
						PortIndex = Math.Min(Math.Max(portIndex, 1), 32),
						TerminalIndex = terminalIndex,
						TerminalLabel = terminalLabel,
						SortWeight = (((dutIndex) * 100000) + ((portIndex) * 1000) + terminalIndex) * mode,
						Technology = technologyList[0],
						PortNames = thisTechnology,
						Bands = manBands,
						ManagerDescription = manDescription,
						CalDbTxPathId = calDbTxPathId,
						CalDbRxPathId = calDbRxPathId
					});
				}
			}

			//Sort array unique by port names
			dutTerminalInfo.Sort();

		} //End GetTerminalsXml
		#endregion

		#region GetWavefileNameConfig
		/// <summary>
		/// Returns the configured file name with quotes removed. A missing or blank entry throws
		/// with instructions for adding it.
		/// </summary>
		protected string GetWavefileNameConfig(string rateName)
		{
			string result;

			//Get SCPI "WAVE:FILE:NAME n, "c:\wavedb\1516.wv7" for Wave Db file numbers 15 and 16.  If the file number doesn't exist, create a dynamic value
			switch (result = RemoveLeadingAndTrailingQuotes(GetConfigOptionString(rateName)).Trim())
			{
				case null:
				case "":
					//require a non zero length full path
					throw new WCNCustomException("GetWavefileNameConfig() failed: " + rateName + ", please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=" + "\"" + rateName + "\"" + " Value =" + "\"Wave File Name" + "\"/>");
				default:
					break;
			}

			return result;
		}

		protected string GetWavefilePathConfig()
		{
			string result;

			//Get SCPI "WAVE:FILE:NAME n, "c:\wavedb\1516.wv7" for Wave Db file numbers 15 and 16.  If the file number doesn't exist, create a dynamic value
			switch (result = RemoveLeadingAndTrailingQuotes(GetConfigOptionString("WaveFilePath")).Trim())
			{
				case null:
				case "":
					//require a non zero length full path
					throw new WCNCustomException("GetWavefilePathConfig() failed: please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=" + "\"WaveFilePath\"" + " Value =" + "\"Full Path Name" + "\"/>");
				default:
					break;
			}

			return result;
		}
		#endregion

		#region SendCommandCheckForError
		/// <summary>
		/// Appends an error query to the command, sends both together, and throws if the returned
		/// code is not 0. The stream timeout is raised for this call only.
		/// </summary>
		protected void SendCommandCheckForError(StringBuilder scpiCommand, long timeoutMsec = 5000, string technology = ":WLAN")
		{
			if (_scpiTraceEnabled)
			{
				Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendCommandCheckForError(): called");
			}

			if (_scpi2Cmw)
			{
				scpiCommand.Append(":SYST:ERR?");
			}
			else
			{
				//Add concatenation character to specified command (if needed)
				if (scpiCommand != null && scpiCommand.Length != 0 && (scpiCommand[scpiCommand.Length - 1] != _scpiConcatenationToken))
				{
					scpiCommand.Append(_scpiConcatenationToken);
				}

				//Prepare specified technology for validation
				technology = technology == null ? "" : technology.Trim();

				if (technology.Length != 0 && technology[0] != ':')
				{
					technology = ":" + technology;
				}

				//Specify SCPI error query
				//:QCOMWLAN:ERR?
				scpiCommand.Append(_scpiForm ? ":OBVIRO" + technology + ":ERRor?" : ":OBVIRO" + technology + ":ERR?");
			}

			// Clamped to 1 ms through 15 minutes so the value fits the int TimeSpan argument.
			timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900 * 1000); //15 minutes
			streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
			string error = SendReceiveQuery(scpiCommand, timeoutMsec);
			// If the query throws, this restore is skipped and the longer timeout stays in effect.
			streamInterface.IOTimeout = _ioTimeoutDefault;

			if (error.Substring(0, error.IndexOf(',')).Trim() != "0")
			{
				if (_scpiTraceEnabled)
				{
					Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendCommandCheckForError() failed: Instrument Error: " + error + ", '" + scpiCommand + "'");
				}

				throw new WCNCustomException(string.Format("SendCommandCheckForError() failed: Instrument Error: " + error + ", '" + scpiCommand + "'"));
			}
		}
		#endregion

		#region SendCommandGetErrorQueque
		/// <summary>
		/// Like SendCommandCheckForError, but collects the whole error queue, with up to 256
		/// entries and the final code-0 entry included, instead of throwing. Returns true only when
		/// the first reply was nonzero.
		/// </summary>
		protected bool SendCommandGetErrorQueue(StringBuilder scpiCommand, string errorPrefix, out string[] errorQueue, long timeoutMsec = 5000, string technology = ":WLAN")
		{
			if (_scpiTraceEnabled)
			{
				Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] SendCommandGetErrorQueue(): called");
			}

			string scpiErrCommand;

			if (_scpi2Cmw)
			{
				scpiErrCommand = ":SYST:ERR?";
			}
			else
			{
				//Add concatenation character to specified command (if needed)
				if (scpiCommand != null && scpiCommand.Length != 0 && (scpiCommand[scpiCommand.Length - 1] != _scpiConcatenationToken))
				{
					scpiCommand.Append(_scpiConcatenationToken);
				}

				//Prepare specified technology for validation
				technology = technology == null ? "" : technology.Trim();

				if (technology.Length != 0 && technology[0] != ':')
				{
					technology = ":" + technology;
				}

				//Specify SCPI error query
				//:QCOMWLAN:ERR?
				scpiErrCommand = _scpiForm ? ":OBVIRO" + technology + ":ERRor?" : ":OBVIRO" + technology + ":ERR?";

			}
			scpiCommand.Append(scpiErrCommand);

			timeoutMsec = Math.Min(Math.Max(timeoutMsec, 1), 900 * 1000); //15 minutes
			streamInterface.IOTimeout = new TimeSpan(0, 0, 0, 0, (int)timeoutMsec);
			// The first query uses a fixed 5000 ms; the caller's timeout affects only the stream
			// IOTimeout.
			string error = SendReceiveQuery(scpiCommand, 5000);
			List<string> errorList = new List<string>();
			int retryCount = 0;

			if (errorPrefix != null)
			{
				errorPrefix = errorPrefix.Trim();
			}

			if (!string.IsNullOrEmpty(errorPrefix))
			{
				string errorPrefixFull = errorPrefix + ": ";

				errorList.Add(errorPrefixFull + error);

				if (error.Substring(0, error.IndexOf(',')).Trim() != "0")
				{
					//Note: it is important to read all errors in the queue.
					for (retryCount = 1; retryCount < 256; retryCount++)
					{
						error = SendReceiveQuery(scpiErrCommand, 5000);
						errorList.Add(errorPrefixFull + error);

						if (error.Substring(0, error.IndexOf(',')).Trim() == "0")
						{
							break;
						}
					}
				}
			}
			else
			{
				//Note: it is important to read all errors in the queue.
				errorList.Add(error);

				if (error.Substring(0, error.IndexOf(',')).Trim() != "0")
				{
					for (retryCount = 1; retryCount < 256; retryCount++)
					{
						error = SendReceiveQuery(scpiErrCommand, 5000);
						errorList.Add(error);

						if (error.Substring(0, error.IndexOf(',')).Trim() == "0")
						{
							break;
						}
					}
				}
			}

			streamInterface.IOTimeout = _ioTimeoutDefault;

			errorQueue = errorList.ToArray();

			return retryCount != 0;
		}
		#endregion

		#region SetportMaskRoutingIndex
		/// <summary>
		/// Builds the VSA and VSG routing for each technology from the terminal rows and returns
		/// the widest mask of each kind. It throws if both masks end up zero.
		/// </summary>
		protected void SetPortMaskRoutingIndex(out uint dutPortMaskForVsa, out uint dutPortMaskForVsg, long timeoutMsec = 10000)
		{
			//Setup the DUT VSA, VSG port routing masks
			dutPortMaskForVsa = 0;
			dutPortMaskForVsg = 0;

			try
			{
				List<InfoItem> dutTerminalInfo = new List<InfoItem>();
				string[] technologyNames;

				switch (_scpiRfPortRouting)
				{
					case RFPortRouting.USE_CFG_FILE_OPTCONFIG:
						technologyNames = new string[] { "WLAN" };

						//Create terminals from OptionalConfigInfoList param store
						GetTerminalsXml(ref dutTerminalInfo, technologyNames[0]);
						break;
					case RFPortRouting.USE_EXTERNAL_ROUTING:

						technologyNames = new string[] { "BT", "WLAN" };

						//Create terminals from selected managers config
						GetMultiplexManagerXml(ref dutTerminalInfo, _scpiExternalRoutingConfigFile, technologyNames);

						break;
					default:
						throw new WCNCustomException("SetPortMaskRoutingIndex() failed: RFPortRouting not supported '" + _scpiRfPortRouting + "'");
				}

				//Enumeration variables
				string manTechnology;

				//Calculate port mask dutPortMask
				uint mimoBitMask = Convert.ToUInt32(0x01);
				// Holds one slot per port index 1..32. It is kept all zero and copied over
				// clearArray to reset it for each group.
				int[] distinctTerminals = new int[32];
				int distinctCount = dutTerminalInfo.Count;
				int distinctLength = distinctTerminals.Length;
				int[] clearArray = new int[distinctLength];
				int portRangeMax;
				uint dutPortMask;
				int portIndex;

				//Enumerate through each technology to determine external masks and unique external vsg/vsg mimo port indices
				StringBuilder resultsMessage = new StringBuilder();

				for (int loop = 0; loop < technologyNames.Length; loop++)
				{
					manTechnology = technologyNames[loop];

					//Reset variables
					dutPortMask = 0;
					portIndex = 0;
					resultsMessage.Clear();

					int loop2 = 0;

					// Rows are processed in runs of the same technology, mode and DUT index. This
					// relies on the Sort leaving those runs adjacent.
					while (loop2 < distinctCount)
					{
						//Only the specified technology for WLAN error query, otherwise ignore WCN port rows.
						if (dutTerminalInfo[loop2].Technology != manTechnology)
						{
							loop2++;
							continue;
						}

						//Get port specific mode generator/analyzer (VSG/VSA)
						int mode = dutTerminalInfo[loop2].Mode;

						//Get the current DUT block number (needed for the VSG DUT index)
						int dutGroup = dutTerminalInfo[loop2].DutIndex;

						//Reset temp terminal array (clear previous and copy to full array length)
						Array.Copy(distinctTerminals, clearArray, distinctLength);

						//Traverse all subsequent rows with the same technology, mode (VSG/VSA), dut block to determine unique mimo port ranges and mask
						portRangeMax = 0;
						do
						{
							//Rebuild the vsa/vsg port information and total ports to set
							portIndex = Math.Max(dutTerminalInfo[loop2].PortIndex, 1);
							portRangeMax = Math.Max(portIndex, portRangeMax);

							//Store the terminal at the position of its port index
							clearArray[portIndex - 1] = dutTerminalInfo[loop2].TerminalIndex;

						//Increment and repeat for next row if the port routing is the same manager, technology mode (VSG/VSA), dut block
						} while ((++loop2 < distinctCount) && (manTechnology == dutTerminalInfo[loop2].Technology) && (mode == dutTerminalInfo[loop2].Mode) && (dutGroup == dutTerminalInfo[loop2].DutIndex));

						//Set the current device mode DUT index
						//Note: we need to reset the DUT index in case we have hetrogenous DUTs
						SetDutIndex(dutTerminalInfo[loop2 - 1].DutIndex); //-1 due to the prior "do while" loop increment

						//Build generator (negative mode value) port routing mask
						if (Math.Sign(dutTerminalInfo[loop2 - 1].Mode) < 0)
						{
							//Limit the port range to the MIMO receive count
							portRangeMax = Math.Min(portRangeMax, InfoItem.MimoRxCount);

							//Set port mask to the number of MIMO ports (from dutTerminalInfo), default is 1 port, if 10 each port mimo index needs to be set for 1 to 10
							dutPortMask = (portRangeMax < 32) ? (mimoBitMask << portRangeMax) - 1 : 0xffffffff;

							//Send VSG port routing command if the port mask is nonzero (Note: failure if the VSG name aliased and not mutually exclusive)
							if (dutPortMask != 0)
							{
								//Port routing index order array
								SetVsgRoutingIndex(dutPortMask, clearArray, timeoutMsec, ":" + manTechnology);
							}

							//Cummulative DUT port mask
							dutPortMaskForVsg = Math.Max(dutPortMaskForVsg, dutPortMask);
						}
						else
						{
							//Build analyzer (positive mode value) port routing mask
							//Limit the port range to the MIMO transmit count
							portRangeMax = Math.Min(portRangeMax, InfoItem.MimoTxCount);

							//Set DUT port mask to the numberof MIMO ports (from dutTerminalInfo), default is 1 port, if 10 each port mimo index needs to be set for 1 to 10
							dutPortMask = (portRangeMax < 32) ? (mimoBitMask << portRangeMax) - 1 : 0xffffffff;

							//Send VSA port routing command if the port mask is nonzero (Note: failure if the VSA name aliased and not mutually exclusive)
							if (dutPortMask != 0)
							{
								//Port routing index order array
								SetVsaRoutingIndex(dutPortMask, clearArray, timeoutMsec, ":" + manTechnology);
							}

							//Cummulative DUT port mask
							dutPortMaskForVsa = Math.Max(dutPortMaskForVsa, dutPortMask);
						}
					}

					//Clear DUT index
					SetDutIndex(0);
				}
			}
			catch (Exception ex)
			{
				//Clear DUT index
				SetDutIndex(0);

				throw new WCNCustomException("SetPortMaskRoutingIndex() failed: " + ex);
			}

			//Checks: need to have a non zero port mask to fail
			if (dutPortMaskForVsa == 0 && dutPortMaskForVsg == 0)
			{
				throw new WCNCustomException("SetPortMaskRoutingIndex() failed: No chains");
			}

		}
		#endregion

		#region SetVsaPortMask
		/// <summary>
		/// Sends the analyzer port mask for the current DUT index and checks the error queue.
		/// </summary>
		protected void SetVsaPortMask(uint dutPortMask, string technology = ":WLAN")
		{
			//Prepare specified technology for WLAN opc query
			technology = technology == null ? "" : technology.Trim();

			if (technology.Length != 0 && technology[0] != ':')
			{
				technology = ":" + technology;
			}

			//Enable technology
			//QCOMWLAN:SENSe1:PMASk 0
			StringBuilder scpiCommand = new StringBuilder();

			if (_scpi2Cmw)
			{
				scpiCommand.Append(":ROUTe:GPRF:MEAS:SCENario:SALone ");

				// An empty DUT index is set to "1", and this change persists in the field.
				if (_scpiDutIndex.Length < 1)
				{	//default to 1
					_scpiDutIndex = "1";
				}

				int portMask = 0;
				// The CMW path uses only the lowest set bit of bits 0..7 to pick a table entry;
				// higher ports are ignored.
				switch (_cmwVsaIndices[(Convert.ToInt32(_scpiDutIndex) - 1)])
				{
					case 1:
						for (int i = 0, bit = 1; i < 8; i++, bit <<= 1)
						{
							if ((dutPortMask & bit) != 0)
							{
								portMask = _cmwVsaPortMask1[i];
								break;
							}
						}
						break;
					case 2:
						for (int i = 0, bit = 1; i < 8; i++, bit <<= 1)
						{
							if ((dutPortMask & bit) != 0)
							{
								portMask = _cmwVsaPortMask2[i];
								break;
							}
						}
						break;
					case 3:
						for (int i = 0, bit = 1; i < 8; i++, bit <<= 1)
						{
							if ((dutPortMask & bit) != 0)
							{
								portMask = _cmwVsaPortMask3[i];
								break;
							}
						}
						break;
				}
				switch (portMask)
				{
					// Table value 0, including the case where no bit matched, has no CMW port
					// name, so it throws.
					case 0: //Cmw does not support an "NO RF" virtual port name option
						throw new WCNCustomException("SetVsaPortMask failed: on _scpiDutIndex = 0");
					case 1:
						scpiCommand.Append(_cmw100 ? "R11,RX11" : "RF1C,RX1");
						break;
					case 2:
						scpiCommand.Append(_cmw100 ? "R12,RX11" : "RF2C,RX2");
						break;
					case 3:
						scpiCommand.Append(_cmw100 ? "R13,RX11" : "RF3C,RX3");
						break;
					case 4:
						scpiCommand.Append(_cmw100 ? "R14,RX11" : "RF4C,RX4");
						break;
					case 5:
						scpiCommand.Append(_cmw100 ? "R15,RX11" : "RF1C,RX1");
						break;
					case 6:
						scpiCommand.Append(_cmw100 ? "R16,RX11" : "RF2C,RX2");
						break;
					case 7:
						scpiCommand.Append(_cmw100 ? "R17,RX11" : "RF3C,RX3");
						break;
					case 8:
						scpiCommand.Append(_cmw100 ? "R18,RX11" : "RF4C,RX4");
						break;
				}
				scpiCommand.Append(_scpiConcatenationToken);
			}
			else {
				scpiCommand = new StringBuilder(_scpiForm ? ":OBVIRO" + technology + ":SENSe:PMASk" : ":OBVIRO" + technology + ":SENS:PMAS");
				scpiCommand.Append(_scpiDutIndex);
				scpiCommand.Append(" ");
				scpiCommand.Append(dutPortMask);
			}

			//Send and check SCPI error queue
			SendCommandCheckForError(scpiCommand, 5000, technology);
		}
		#endregion

		#endregion
	}
}
