/*
 * Connects to an embedded target over TCP and exchanges XML messages that are each wrapped in a
 * Root element. Each message carries a numeric Msg type, and the messages load or unload modules,
 * fetch parameter info and run tests. Each request is built either by XmlForMsg or inline in
 * RunTest, written by SendMessage, and answered through GetDataFromScoket, which runs ReceiveData
 * on a worker thread while the UI thread keeps pumping events. RunTest only waits for an
 * acknowledgement and then hands the socket to MonitorTestResult on a thread-pool thread.
 * MonitorTestResult forwards debug messages through OnTextOut and reports the final outcome
 * through OnTestDone or OnScriptDone. The connection, the connected flag, the last run's inputs
 * and results, and the Aborted flag are shared across these calls. Settings round-trip through
 * Configuration as "Option#Value" strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Runtime.InteropServices;
using RALNOZA.QTMTargetHelper;
using System.Xml;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RALNOZA.QTMScriptKernel;

namespace RALNOZA.QTMApplication
{
	/// <summary>
	/// Embedded target client that talks to the test server over TCP.
	/// </summary>
	public class EmbeddedClient : RALNOZA.QTMTargetHelper.IEmbeddedClient
	{
		/// <summary>
		/// Each value is sent as its integer text inside the Msg element (RUN_TEST becomes "4"),
		/// and replies are parsed back into this enum by IsDebugMessage and ConvertXmlDataToParam.
		/// </summary>
		public enum MESSAGE_TYPE
		{
			LOAD_MODULE		= 1,
			UNLOAD_MODULE	= 2,
			GET_ALL_PARAM_INFO = 3,
			RUN_TEST		= 4,
			TEST_RESULT		= 5,
			DEBUG_MESSAGE	= 6
		};

		//-------------------------------------
		//XML CONSTANTS
		private const char DELIM					= '#';

		/// <summary>
		/// Keys for Configuration entries; a port entry looks like "PortNumber#5000".
		/// </summary>
		private const string IPADDRESS_STRING		= "IpAddress";
		private const string PORT_NUMBER_STRING		= "PortNumber";
		private const string DEFAULT_PATH_STRING	= "DefaultPath";
		private const string TIMEOUT_STRING			= "Timeout";
		private const string TARGET_NAME_STRING		= "TargetName";

		/// <summary>
		/// RunTest compares its sender argument to these two values and writes the sender into
		/// TestType; MonitorTestResult dispatches on the TestType it reads back from the reply.
		/// </summary>
		private const string CTS_TEST				= "RALNOZA.QTMApplication.CTSTest";
		private const string SCRIPT_TEST			= "RALNOZA.QTMApplication.ScriptTest";
		
		/// <summary>
		/// ReceiveData returns TIMEOUT_ERROR when the peer closes or a read throws. Callers test
		/// replies against these strings with exact equality, so only a reply that is exactly, for
		/// example, "Load Failed" counts as that failure.
		/// </summary>
		private const string TIMEOUT_ERROR			= "TimedOut"; 
		private const string LOADFAILED				= "Load Failed";
		private const string FAILED					= "Failed";
		private const string UNLOAD_FAILED			= "Unload Failed";

		/// <summary>
		/// Element names read from DEBUG_MESSAGE replies and passed to OnTextOut.
		/// </summary>
		private const string WINDOW_NAME			= "WindowName";
		private const string WINDOW_TEXT			= "WindowText";

		//CTS Test Constants
		private const string PARAM_NAME				= "Name";
		/// <summary>
		/// Parameter field element names; ConvertXmlDataToParam reads them into rows 0 to 11 of its
		/// output array.
		/// </summary>
		private const string PARAM_TYPE				= "Type";
		private const string PARAM_VALUE			= "Value";
		private const string PARAM_IOTYPE			= "IOTYPE";
		private const string PARAM_UL				= "UL";
		private const string PARAM_LL				= "LL";
		private const string PARAM_DESC				= "Desc";
		private const string PARAM_CONSTRAINT		= "Constraint";
		private const string PARAM_HINT				= "Hint";
		private const string PARAM_USERUNTIME_LIMITS	= "UseLimits";
		private const string PARAM_UOM				= "UOM";
		private const string PARAM_NO_ELTS			= "NoElts";

		private const string DESC_NAME				= "DescName";
		private const string TARGET_NAME			= "Target";

		private const string TEST_NAME				= "TestName";
		private const string TEST_RESULT			= "TestResult";
		private const string TEST_INFO				= "TestInfo";
		private const string TEST_TYPE				= "TestType";

		/// <summary>
		/// Codes that MonitorTestResult reports in place of a device result when the read fails,
		/// times out or was aborted.
		/// </summary>
		private const int  iEXCEPTION				= -1;	// An exception occured
		private const int  iTIMED_OUT				= -5;	// Test was aborted because of a fixed timeout
		private const int  iABORTED					= -99999; // Test was aborted

		//Script Test Constants
		private const string STD_OUTPUT				= "StandardOutput";
		private const string STD_ERROR				= "StandardError";
		public const string REDIRECT_STD_OUTPUT		= "RedirectStandardOutput";

		public const string CREATE_NO_WINDOW		= "CreateNoWindow";

		public const string USE_SHELL_EXECUTE		= "UseShellExecute";

		public const string VERB					= "Verb";

		public const string WORKING_DIRECTORY		= "WorkingDirectory";

		/// <summary>
		/// Positions inside the objDetails array of a script test; RunTest reads temp[2] to temp[7]
		/// with literal indices that match these values.
		/// </summary>
		public const int REDIRECT_STD_OUTPUT_INDEX	= 2;

		public const int CREATE_NO_WINDOW_INDEX		= 3;

		public const int USE_SHELL_EXECUTE_INDEX	= 4;

		public const int VERB_INDEX					= 5;

		public const int WORKING_DIRECTORY_INDEX	= 6;

		public const int SCRIPT_WINDOW_NAME			= 7;

		/// <summary>
		/// Bytes per stream.Read call; ReceiveData assembles longer replies across several reads.
		/// </summary>
		public const int MAX_MSG_SIZE = 10240;

		/// <summary>
		/// Rebuilt from the fields on every get of Configuration, so it always reflects the current
		/// settings.
		/// </summary>
		ArrayList configuration = new ArrayList();
		private string IPAddress = "";
		private string defaultPath = "";
		private bool connectOnCreation = true;

		TcpClient	 m_socClient;
		NetworkStream stream;

		string targetName;
		int PortNo;
		/// <summary>
		/// Seconds; ReceiveData multiplies it by 1000 for the socket timeout, so the default 10800
		/// waits up to three hours.
		/// </summary>
		int timeoutPeriod = 10800;

		/// <summary>
		/// Set by Connect and Disconnect; SendMessage and every request method check it before
		/// touching the stream.
		/// </summary>
		bool connected;

		/// <summary>
		/// Set by the worker thread once receivedData holds the reply; GetDataFromScoket polls it.
		/// </summary>
		bool dataReceived;

        /// <summary>
        /// Filled by MonitorTestResult from a CTS result message and handed out by
        /// GetResultsParamInfo.
        /// </summary>
        private object[,] LastTestParamResults;

        /// <summary>
        /// RunTest keeps the input array here so MonitorTestResult can map a script's reported
        /// outputs back onto the user's parameters.
        /// </summary>
        private object LastTestInputParameters;

		/// <summary>
		/// Set by RunTest and used when reporting timeouts, aborts and exceptions, where no reply
		/// supplies a name or type.
		/// </summary>
		string currentRunningTestName = "";
		string currentRunningTestType = CTS_TEST;

		public event Embedded_TestDoneEventHandler OnTestDone;
		public event Embedded_TextOutEventHandler OnTextOut;
		public event RALNOZA.QTMTargetHelper.ScriptDoneEventHandler OnScriptDone;
		
		string receivedData = "";
		// What a run's reply held after its acknowledgement: the test's first messages, when the
		// device sent them before the acknowledgement was read. MonitorTestResult takes them first.
		string receivedAfterAck = "";

		/// <summary>
		/// Passed to OnScriptDone; RunTest replaces it with temp[7] when the details array has that
		/// entry.
		/// </summary>
		string ScriptWindowName = "Script Log";

		/// <summary>
		/// Set by MenuMessage and cleared by Connect; it only changes which code a failed result
		/// read reports.
		/// </summary>
		private bool Aborted = false;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EmbeddedClient()
		{
		}

		/// <summary>
		/// Constructor to be called when a new target is to be created
		/// Usually called by the target browser
		/// </summary>
		/// <param name="targetOptions"></param>
		public EmbeddedClient( object targetOptions )
		{
		}

		/// <summary>
		/// This constructor is called when the user clicks on the New Target Menu item
		/// </summary>
		public EmbeddedClient( out bool created )
		{
			// Stays false unless the dialog closes with OK, and then the fields are copied over.
			created = false;
			Options opfrm = new Options();

			opfrm.TargetCreation = true; //a flag that enables controls on Options form

			// The dialog is modal. No connection is made here; the caller can read
			// ConnectOnCreation to decide whether to connect.
			DialogResult res = opfrm.ShowDialog();
			if( res == DialogResult.OK )
			{
				IPAddress = opfrm.IPAddress;
				PortNo = opfrm.PortNumber;
				targetName = opfrm.TargetName;
				defaultPath = opfrm.DefaultPath;
				TimeoutPeriod = opfrm.Timeout;
				connectOnCreation = opfrm.ConnectOnCreation;
				created = true;
			}
		}

		/// <summary>
		/// Configuration is a ArrayList of strings
		/// each string is of the form "Option#Value"
		/// </summary>
		public System.Collections.ArrayList Configuration
		{
			get 
			{ 

				// Rebuilds the list first so that values changed through the Options dialog or the
				// properties are included.
				UpdateConfiguration(); 
				return configuration;
			}
			set
			{
				configuration = value;
				// The new list is kept as given and then parsed into the individual fields.
				ProcessConfiguration();
			}
		}

		public int TimeoutPeriod
		{
			get
			{
				return timeoutPeriod;
			}
			set
			{
				timeoutPeriod = value;
			}
		}

		public bool Connected
		{
			get
			{
				return connected;
			}
			set
			{
				connected = value;
			}
		}

		public string TargetName
		{
			get
			{
				return targetName;
			}
			set
			{
				targetName = value;
			}
		}

		public bool ConnectOnCreation
		{
			get
			{
				return connectOnCreation;
			}
		}

		/// <summary>
		/// Parses the configuration.
		/// </summary>
		private void ProcessConfiguration()
		{
			foreach( string s in configuration )
			{
				// An entry must split into exactly two parts. A value that contains '#', such as a
				// path, splits into three and is ignored, and unknown keys are skipped. int.Parse
				// throws on a non-numeric port or timeout, and that exception leaves the
				// Configuration setter.
				string[] param = s.Split( DELIM );
				if(param.Length == 2)
				{
					switch( param[0] )
					{
						case IPADDRESS_STRING:
							IPAddress = param[1];
							break;
						case PORT_NUMBER_STRING:
							PortNo = int.Parse(param[1]);
							break;
						case DEFAULT_PATH_STRING:
							defaultPath = param[1];
							break;
						case TIMEOUT_STRING:
							timeoutPeriod = int.Parse(param[1]);
							break;
						case TARGET_NAME_STRING:
							targetName = param[1];
							break;
					}
				}
			}
		}


		/// <summary>
		/// Update Configuration
		/// </summary>
		private void UpdateConfiguration()
		{
			try
			{
				// A fresh list in fixed order: address, port, path, timeout, name.
				configuration = new ArrayList();

				configuration.Add(IPADDRESS_STRING +DELIM+IPAddress);
				configuration.Add(PORT_NUMBER_STRING + DELIM + PortNo);
				configuration.Add(DEFAULT_PATH_STRING + DELIM + defaultPath);
				configuration.Add(TIMEOUT_STRING +DELIM+ timeoutPeriod);
				configuration.Add(TARGET_NAME_STRING + DELIM + targetName );

			}
			catch
			{
			}
		}

		/// <summary>
		/// AddDll
		/// 
		/// Asks the user for the name of a dll to add
		/// </summary>
		/// <param name="dllName"></param>
		/// <returns></returns>
		public bool AddDll( out string[] dllName )
		{
			// Stays null when the dialog is cancelled or throws; OK yields a one-element array.
			dllName = null;
			try
			{
				AddDllUI dllui = new AddDllUI();
				if( dllui.ShowDialog() == DialogResult.OK )
				{
					string[] temp = new string[1];
					temp[0] = dllui.DLLName;
					dllName = temp;
					return true;
				}
			}
			catch
			{
			}
			
			return false;
		}

		/// <summary>
		/// Asks the user for the name of a script to add
		/// </summary>
		/// <param name="scripts"></param>
		/// <returns></returns>
		public bool AddScript( out string[] scripts )
		{
			scripts = null;
			try
			{
				AddScriptDialog addscript = new AddScriptDialog();
				if( addscript.ShowDialog() == DialogResult.OK )
				{
					string[] script = new string[1];
					script[0] = addscript.ScriptName;
					scripts = script;
					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Connects to the port no specified using the specified IP
		/// 
		/// if succesfull, stream is a valid network stream
		/// </summary>
		/// <returns></returns>
		public bool Connect()		
		{ 
			try
			{
				// The TcpClient constructor connects synchronously; any failure lands in the catch
				// and leaves connected false.
				m_socClient = new System.Net.Sockets.TcpClient(IPAddress, PortNo);
				stream =  m_socClient.GetStream();

				connected = true;
                // Cleared so an abort requested during an earlier session does not turn the next
                // timeout into an abort report.
                Aborted = false;

				return true;
			}
			catch( Exception e )
			{
				connected = false;
				return false;
			}
		}

		/// <summary>
		/// Closes the connection to the server
		/// </summary>
		/// <returns></returns>
		public bool Disconnect()	
		{
			try
			{
				// Cleared before closing, so SendMessage refuses to write even if Close throws.
				// Calling this with no open stream throws inside the try and returns false.
				connected = false;
				stream.Close();

				stream = null;
				
				m_socClient.Close();

				m_socClient = null;

				return true;
			}
			catch
			{
			}
			return false;
		}

		public void MenuMessage( string key )
		{
			try
			{
                // Any key marks the run as aborted. The blocking read in MonitorTestResult keeps
                // running; when it ends without a message, the result is reported as iABORTED.
                Aborted = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sends the data over the network
		/// 
		/// The data is converted to ascii encoding.
		/// Any pending incoming data is read and discarded first.
		/// </summary>
		/// <param name="Msg"></param>
		public bool SendMessage(string Msg)	
		{ 
			
			try
			{
				// Returns false when not connected, and callers report that as TIMEOUT_ERROR.
				if( connected )
				{
					// Translate the passed message into ASCII and store it as a Byte array.
					Byte[] data = System.Text.Encoding.ASCII.GetBytes(Msg);

					// Stale incoming bytes are read and dropped before writing, so they are not
					// taken as the reply. Only one read of up to MAX_MSG_SIZE bytes is done;
					// anything beyond that stays buffered.
					if(stream.DataAvailable)
					{
						byte[] tempdata = new Byte[MAX_MSG_SIZE];
						stream.Read(tempdata,0,tempdata.Length);
					}

					// Send the message to the connected TcpServer.
					stream.Write(data, 0, data.Length);

					return true;
				}
				else
				{
					return false;
				}
			}
			catch( ArgumentNullException e )
			{
				System.Console.WriteLine( "ArgumentNullException: {0}", e );
				return false;
			}
			catch( SocketException e )
			{
				System.Console.WriteLine( "SocketException: {0}", e );
				return false;
			}
			catch( Exception e )
			{
				System.Console.WriteLine( "Exception: {0}", e );
				return false;
			}

		}

		#region Sockets Functions

		/// <summary>
		/// Runs ReceiveData on a new thread while this thread sleeps 30 ms at a time and calls
		/// Application.DoEvents, so the form keeps repainting. Other UI events can be handled
		/// during the wait.
		/// </summary>
		private string GetDataFromScoket()
		{
			// Start a thread for receving data and then go to sleep
			dataReceived = false;
			Thread obj = new Thread( new ThreadStart( this.ReceiveDataThread ) );
			obj.Start();
			
			while( !dataReceived )
			{
				Thread.Sleep( 30 );
				Application.DoEvents();
			}

			return receivedData;
		}

		private void ReceiveDataThread()
		{
			receivedData = ReceiveData();
			// receivedData is assigned before the flag is raised, so the polling loop reads the
			// complete reply.
			dataReceived = true;
		}

		/// <summary>
		/// Waits to receive data from the network
		/// 
		/// Waits up to the timeout period.  the calls upon return will decode the data received.
		/// </summary>
		/// <returns></returns>
		private string ReceiveData()
		{
			try
			{
				string recvdData = String.Empty;

				bool dataAvailable = true;
				while( dataAvailable )
				{
					// The timeout is in milliseconds (10800 s gives 10,800,000 ms). When it
					// expires, the read throws, and the general catch returns TIMEOUT_ERROR.
					m_socClient.ReceiveTimeout = TimeoutPeriod*1000;

					Byte[] data = new Byte[MAX_MSG_SIZE];
					int bytes = stream.Read(data, 0, data.Length);

					// Zero bytes means the peer closed the connection. This discards anything
					// already gathered and returns TIMEOUT_ERROR.
					if( bytes == 0 )
					{
						recvdData = TIMEOUT_ERROR;
						break;
					}

					// Translate data bytes to a ASCII string.
					recvdData += System.Text.Encoding.ASCII.GetString(data, 0, bytes);
					
					// Reading continues while bytes are already buffered, or while a Root
					// message has started but its closing tag has not yet arrived.
					if( stream.DataAvailable ||
						( recvdData.TrimStart().StartsWith( "<Root" ) && !recvdData.TrimEnd().EndsWith( "</Root>" ) ) )
					{
						dataAvailable = true;
					}
					else
					{
						dataAvailable = false;
					}
				}

				return recvdData;
			}
			catch( SocketException e )
			{
				System.Console.WriteLine( e.Message );
				return TIMEOUT_ERROR; // Meaning that the socket has closed - hence the result time out
			}
			catch( Exception e )
			{
				System.Console.WriteLine( e );
				return TIMEOUT_ERROR;
			}
		}

		#endregion

		#region Load/UnLoad Dll

		/// <summary>
		/// ListOfTests receives the raw reply even on failure, and result is written only on
		/// failure. This method throws when not connected instead of setting result.
		/// </summary>
		public void LoadTestDLL( string DllName, ref string ListOfTests, ref string result )
		{
			if( connected )
			{
				
				string xmlString;
				// Produces <Root><Msg>1</Msg><Arg><DLL>name</DLL></Arg></Root>.
				XmlForMsg( MESSAGE_TYPE.LOAD_MODULE, "DLL", DllName, out xmlString );

				if( SendMessage( xmlString ) )
				{
					ListOfTests = GetDataFromScoket();
					if( ( ListOfTests != TIMEOUT_ERROR ) &&
						( ListOfTests != LOADFAILED ) )
					{
						return;
					}
					else if( ListOfTests == TIMEOUT_ERROR )
					{
						result = TIMEOUT_ERROR; // Timed-Out;
						return;
					}
					else if( ListOfTests == LOADFAILED )
					{
						result = LOADFAILED;	// Load Failed;
						return;
					}
				}
				else
				{
					result = TIMEOUT_ERROR; // Timed Out;
					return;
				}
			}
			else
			{
				throw new Exception( "DLL Load Failed." );
			}
		}

		/// <summary>
		/// Any failure, including an "Unload Failed" reply, is reported as TIMEOUT_ERROR. When not
		/// connected, nothing is sent and result is unchanged.
		/// </summary>
		public void UnLoadTestDLL( string dllName, ref string result )
		{
			if( Connected )
			{
			
				string xmlString;
				XmlForMsg( MESSAGE_TYPE.UNLOAD_MODULE, "DLL", dllName, out xmlString );

				if( SendMessage( xmlString ) )
				{
					string rcvdString =  GetDataFromScoket();
					if( ( rcvdString != TIMEOUT_ERROR ) &&
						( rcvdString != UNLOAD_FAILED ) )
					{
						return;
					}
					else
					{
						result = TIMEOUT_ERROR; // Timed-Out;
						return;
					}
				}
				else
				{
					result = TIMEOUT_ERROR; // Timed Out;
					return;
				}
			}
		}
		#endregion

		#region GetAllParamInfo

        /// <summary>
        /// On success, obj becomes the 12-row array from ConvertXmlDataToParam, or null when the
        /// reply has no ParamInfo. Failures set result to TIMEOUT_ERROR.
        /// </summary>
        public void GetAllParamInfo(string TestName, ref object obj, ref string result)
		{
			if( connected )
			{
				string xmlString;
				XmlForMsg( MESSAGE_TYPE.GET_ALL_PARAM_INFO, TEST_NAME , TestName, out xmlString );

				if( SendMessage( xmlString ) )
				{
					string rcvdString =  GetDataFromScoket();
					if( ( rcvdString != TIMEOUT_ERROR ) &&
						( rcvdString != FAILED ) )
					{
						string str;
						int intVal;
						object[,] pinfolist;
						ConvertXmlDataToParam( rcvdString, out pinfolist, out str, out intVal );
						obj = pinfolist;

						return;
					}
					else
					{
						result = TIMEOUT_ERROR; // Timed-Out;
						return;
					}
				}
				else
				{
					result = TIMEOUT_ERROR; // Timed Out;
					return;
				}
			}
		}

		#endregion

		#region Run Test
		/// <summary>
		/// Builds the run request, sends it and waits only for the acknowledgement. It then starts
		/// MonitorTestResult and returns, so the outcome arrives later through OnTestDone or
		/// OnScriptDone; result is written only when sending or acknowledging fails.
		/// </summary>
		public void RunTest( string sender, string containerName, string TestName, ref object ObjectInput, ref object objDetails, ref string result )
		{
			if( connected )
			{
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					XmlNode xmlNode = xmlDoc.CreateNode( XmlNodeType.Element, "Root", "" );
					xmlDoc.AppendChild( xmlNode ); //This is the ROOT of the XML Document we are constructing.

					xmlNode.AppendChild( CreateElement( xmlDoc, "Msg", ((int)MESSAGE_TYPE.RUN_TEST).ToString() ) );

					// AppendChild returns the node it appended. Appending a node that is already
					// in the tree moves it, so argInfo, testInfo, paraminfo and detailsList end up
					// under Arg and not under Root.
					XmlNode argInfo = xmlNode.AppendChild( CreateElement( xmlDoc, "Arg", "" ) );

					xmlNode.AppendChild( argInfo );

					XmlNode testInfo = xmlNode.AppendChild( CreateElement( xmlDoc, TEST_INFO, "" ) );
					argInfo.AppendChild( testInfo );

					if( sender == SCRIPT_TEST )
					{
						// Path and container name are joined directly with no separator, so
						// "C:\Scripts\" plus "run.bat" gives "C:\Scripts\run.bat".
						TestName = defaultPath + containerName;
					}

					if( sender == CTS_TEST )
					{
						testInfo.AppendChild( CreateElement( xmlDoc, TEST_NAME, TestName ) );
					}
					else if( sender == SCRIPT_TEST )
					{
						testInfo.AppendChild( CreateElement( xmlDoc, TEST_NAME, TestName ) );
					}

					testInfo.AppendChild( CreateElement( xmlDoc, TEST_TYPE, sender ) );
					
					//paraminfo

					LastTestInputParameters = ObjectInput;

					XmlNode paraminfo = xmlNode.AppendChild( CreateElement( xmlDoc, "ParamInfo", "" ) );
					argInfo.AppendChild( paraminfo );

					// Each row is one parameter, and columns 0 to 4 (and column 5 for scripts) are
					// read. A failed cast or a null cell throws into the outer catch, which
					// reports TIMEOUT_ERROR.
					object[,] param_ = ( object[,] )ObjectInput;

					string paramval, paramiotype, ul, ll, no_elts_Val;

					for( int i = 0; i < param_.GetLength( 0 ); i++ )
					{
						// See if this parameter represents an output from the user's script
						if( ( sender == SCRIPT_TEST ) &&
							( param_[i, 5].ToString() == "Output" ) )
						{
							continue;
						}

						XmlNode param = xmlDoc.CreateNode( XmlNodeType.Element, "Param", "" );
						// Column 0 goes to Name, column 1 to Value, column 3 to UL, column 2 to LL
						// and column 4 to NoElts.
						paramval = param_[i,0].ToString();
						ll = param_[i,2].ToString();
						no_elts_Val = param_[i,4].ToString();
						paramiotype = param_[i,1].ToString();
						ul = param_[i,3].ToString();

						param.AppendChild( CreateElement( xmlDoc, PARAM_NAME, paramval ) );
						param.AppendChild( CreateElement( xmlDoc, PARAM_VALUE, paramiotype ) );
						param.AppendChild( CreateElement( xmlDoc, PARAM_UL, ul ) );
						param.AppendChild( CreateElement( xmlDoc, PARAM_LL, ll ) );
						param.AppendChild( CreateElement( xmlDoc, PARAM_NO_ELTS, no_elts_Val ) );

						paraminfo.AppendChild( param );
					}

					//details..
					
					XmlNode detailsList = xmlNode.AppendChild( CreateElement( xmlDoc, "DetailsList", "" ) );

					argInfo.AppendChild( detailsList );

					if( sender == CTS_TEST )
					{
						this.currentRunningTestType = CTS_TEST;

						//CTSTest - Description and TargetName;
						object[] temp = ( object[] )objDetails;

						// Needs at least a description and a target name; with fewer entries no
						// Details element is written and currentRunningTestName keeps the previous
						// run's value.
						if( temp.Length > 1 )
						{
							XmlNode details = xmlDoc.CreateNode( XmlNodeType.Element, "Details", "" );
							details.AppendChild( CreateElement( xmlDoc, DESC_NAME, temp[0].ToString() ) );
							details.AppendChild( CreateElement( xmlDoc, TARGET_NAME, temp[1].ToString() ) );
						
							detailsList.AppendChild( details );
							currentRunningTestName = temp[0].ToString();
						}
					}
					else if( sender == SCRIPT_TEST )
					{
						this.currentRunningTestType = SCRIPT_TEST;

						// Any cast or index error here is swallowed. DetailsList is then sent
						// empty and currentRunningTestName is left unchanged, while temp[7] is
						// optional on its own.
						try
						{
							//ScriptTest - OutputRedirect, CreateNoWindow,UseShellExecute,Verb,WorkingDirectory;
							XmlNode details = xmlDoc.CreateNode( XmlNodeType.Element, "Details", "" );
							object[] temp = ( object[] )objDetails;

							string str_0 = ( ( bool )temp[2] ).ToString();
							details.AppendChild( CreateElement( xmlDoc, REDIRECT_STD_OUTPUT, str_0 ) );

							string str_1 = ( ( bool )temp[3] ).ToString();
							details.AppendChild( CreateElement( xmlDoc, CREATE_NO_WINDOW, str_1 ) );

							details.AppendChild( CreateElement( xmlDoc, VERB, temp[5].ToString() ) );

							string str_2 = (( bool )temp[4]).ToString();
							details.AppendChild( CreateElement( xmlDoc, USE_SHELL_EXECUTE, str_2 ) );
						
							details.AppendChild( CreateElement( xmlDoc, WORKING_DIRECTORY, temp[6].ToString() ) );

							try
							{
								ScriptWindowName = temp[7].ToString();
							}
							catch
							{
							}

							detailsList.AppendChild( details );
							currentRunningTestName = temp[0].ToString();
						}
						catch
						{
						}
					}

					if( SendMessage( xmlDoc.InnerXml ) )
					{
						//Give the server the time to Execute the Test
						//Wait for the results
						string rcvdString = GetDataFromScoket();
						// Any reply other than the two failure strings counts as the
						// acknowledgement.
						if( (rcvdString != TIMEOUT_ERROR) &&
							(rcvdString != FAILED) )
						{
							// Text after the first closing Root tag is kept for MonitorTestResult.
							// For example, "<Root>ack</Root><Root><Msg>6</Msg>…</Root>" leaves the
							// second message in receivedAfterAck.
							int ackEnd = rcvdString.IndexOf( "</Root>" );
							receivedAfterAck = ackEnd < 0 ? "" : rcvdString.Substring( ackEnd + "</Root>".Length );
							// The monitor reads the stream directly on a thread-pool thread, so
							// the events it raises run on that thread.
							ThreadPool.QueueUserWorkItem( new WaitCallback(this.MonitorTestResult), null );
						}
						else
						{
							// Passes the raw failure string back, either "TimedOut" or "Failed".
							result = rcvdString; // Timed-Out;
							return;
						}
					}
					else
					{
						result = TIMEOUT_ERROR; // Timed Out;
						return;
					}
				}
				catch
				{
					result = TIMEOUT_ERROR; //Timed-Out;
					return;
				}
				
			}
			else
			{
				result = TIMEOUT_ERROR; // Timed Out;
				return;
			}
			
		}
        
		/// <summary>
		/// Loops until a read yields a non-debug message, times out or comes back empty. One read
		/// may hold several Root messages, and each debug message is forwarded to OnTextOut by
		/// IsDebugMessage.
		/// </summary>
		public void MonitorTestResult( object stateInfo )
		{
			try
			{
				bool abort = false;
				while( !abort )
				{
					// Buffered text from RunTest is used once and then cleared, so the following
					// passes read from the socket.
					string commandString = receivedAfterAck.Trim() != "" ? receivedAfterAck : this.ReceiveData();
					receivedAfterAck = "";
	
					Trace.WriteLine( commandString );
					Trace.Flush();

					if( (commandString != TIMEOUT_ERROR) && ( commandString.Trim() != "" ) )
					{
						// The foreach does not stop at the result, so messages later in the same
						// read are still handled.
						ArrayList msgList = GetMessages( commandString );
						foreach( string commandStr in msgList )
						{
							if( !IsDebugMessage( commandStr ) )
							{
								//We still need to read the result message so that we are in sync
								//with the client

								abort = true;
								
								Trace.WriteLine( "Results Received." );

								// GetTestType falls back to CTS_TEST when the reply has no
								// TestType.
								if( GetTestType( commandStr ) == CTS_TEST )
								{
									string TestName;
									int iTestResult;
									// Stores the parameters for a later GetResultsParamInfo call
									// and reports the name and code taken from TestResultInfo.
									ConvertXmlDataToParam( commandStr, out LastTestParamResults, out TestName, out iTestResult );
									if( this.OnTestDone != null )
									{
										this.OnTestDone( TestName, iTestResult );
									}
								}
								else if( GetTestType( commandStr ) == SCRIPT_TEST )
								{
									object outputParams = null;

									string TestName;
									int iTestResult;
									string outputstring;
									string stdError;
									ConvertXmlScriptResults( commandStr, out TestName, out iTestResult,out outputstring, out stdError );

									try
									{
										ArrayList userParameters;
										// Rebuilds the user's parameters from the stored inputs
										// and parses standard output. On success the cleaned
										// output and updated outputs are used; otherwise
										// outputParams stays null and the raw output is kept.
										ParameterHandler.CreateParameters( this.LastTestInputParameters, out userParameters );

										ScriptParser s = new ScriptParser( outputstring );
										if( s.Parse() )
										{
											outputstring = s.OutputString;
											ParameterHandler.UpdateParameters( userParameters, s.ParameterList );
											outputParams = ParameterHandler.GetParameterObject( userParameters );
										}
									}
									catch
									{
									}


									Trace.WriteLine( "Script name done: " + TestName );
									if( this.OnScriptDone != null )
									{
										if( defaultPath.Length != 0 )
										{
											TestName = TestName.Replace( defaultPath, "" );
										}

										// A script result of 0 is reported as 1; every other
										// value, including -1 from a failed parse, passes through
										// unchanged.
										if( iTestResult == 0 )
										{
											iTestResult = 1;
										}

										this.OnScriptDone( currentRunningTestName,
											iTestResult,
											outputstring,
											stdError,outputParams,this.ScriptWindowName );
									}
								}
							}
						}
					}
					else
					{
						//Time Out
						if( currentRunningTestType == CTS_TEST )
						{
							// A read that timed out, closed or held only whitespace is reported as
							// iABORTED (-99999) if MenuMessage ran since the last Connect, and
							// otherwise as iTIMED_OUT (-5).
							if( !Aborted)
							{
								if( this.OnTestDone != null )
								{
									this.OnTestDone( currentRunningTestName, iTIMED_OUT);
								}
							}
							else
							{
								if( this.OnTestDone != null )
								{
									this.OnTestDone( currentRunningTestName, iABORTED );
								}
							}
						}
						else if( currentRunningTestType == SCRIPT_TEST )
						{
							if( !Aborted)
							{
								if( this.OnScriptDone != null )
								{
									this.OnScriptDone( currentRunningTestName,
										iTIMED_OUT,
										"","",null,this.ScriptWindowName );
								}
							}
							else
							{
								if( this.OnScriptDone != null )
								{
									this.OnScriptDone( currentRunningTestName,
										iABORTED,
										"","",null,this.ScriptWindowName );
								}
							}
						}

						abort = true;
					}
				}
			}
			catch
			{
				// Any exception is reported as iEXCEPTION (-1) for the current test type,
				// including malformed XML from GetMessages or IsDebugMessage and an exception
				// thrown by an event handler.
				if( currentRunningTestType == CTS_TEST )
				{
					if( this.OnTestDone != null )
					{
						this.OnTestDone( currentRunningTestName, iEXCEPTION);
					}
				}
				else if( currentRunningTestType == SCRIPT_TEST )
				{
					if( this.OnScriptDone != null )
					{
						this.OnScriptDone( currentRunningTestName,
							iEXCEPTION,
							"","",null,this.ScriptWindowName );
					}
				}
			}
		}

		/// <summary>
		/// Wraps the received text in a QTMMessage element so that several concatenated Root
		/// messages parse as one fragment. It returns each Root's XML, including any Root nested
		/// inside another; truncated text makes the InnerXml assignment throw.
		/// </summary>
		private ArrayList GetMessages( string xmlString )
		{
			XmlDocument commandDoc = new XmlDocument();
			XmlNode node = commandDoc.CreateNode( XmlNodeType.Element, "QTMMessage", "" );
			commandDoc.AppendChild( node );

			node.InnerXml = xmlString;
            
			//Get the root elements
			XmlNodeList rootList = commandDoc.GetElementsByTagName( "Root");
			
			ArrayList msgList = new ArrayList();

			foreach( XmlNode root in rootList )
			{
				msgList.Add( root.OuterXml );
			}
			
			return msgList;
		}

		/// <summary>
		/// Returns false only for TEST_RESULT. DEBUG_MESSAGE raises OnTextOut with CRLF appended,
		/// and every other type also returns true, so the monitor skips it. Failures are rethrown
		/// keeping only the message text.
		/// </summary>
		private bool IsDebugMessage( string xmlString )
		{
			try
			{
				XmlDocument commandDoc = new XmlDocument();
				commandDoc.XmlResolver = null;
				commandDoc.LoadXml( xmlString );
			
				XmlNodeList nodeList = commandDoc.GetElementsByTagName( "Msg" );
				MESSAGE_TYPE msgType = (MESSAGE_TYPE)int.Parse( nodeList[0].InnerText );

				if( msgType ==  MESSAGE_TYPE.TEST_RESULT )
				{
					return false;
				}

				if( msgType == MESSAGE_TYPE.DEBUG_MESSAGE )
				{
					string windowName = commandDoc.GetElementsByTagName( WINDOW_NAME )[0].InnerText;
					string windowText = commandDoc.GetElementsByTagName( WINDOW_TEXT )[0].InnerText;

					if( this.OnTextOut != null )
					{
						this.OnTextOut( windowName, windowText + "\r\n" );
					}
				}

				return true;
			}
			catch( Exception e )
			{
				throw new Exception( e.Message );
			}
		}

		/// <summary>
		/// Reads the first TestType element at any depth and returns CTS_TEST when the XML or the
		/// element is missing.
		/// </summary>
		private string GetTestType( string xmlString )
		{
			try
			{
				XmlDocument commandDoc = new XmlDocument();
				commandDoc.XmlResolver = null;
				commandDoc.LoadXml( xmlString );

				return commandDoc.GetElementsByTagName( TEST_TYPE )[0].InnerText;
			}
			catch
			{
			}

			return CTS_TEST;
		}

		/// <summary>
		/// update last test result
		/// </summary>
		/// <param name="objResult"></param>
		public void GetResultsParamInfo( ref object objResult )
		{
			// Hands out the same array the last CTS result produced; it is null before any result
			// has arrived.
			objResult = LastTestParamResults;
		}

		/// <summary>
		/// ConvertXmlDataToParam
		/// 
		/// Reads the test name, test result and parameter info from a message
		/// </summary>
		/// <param name="XmlString">Message received from the client</param>
		/// <param name="ObjOutput">Resultant Object</param>
		public bool ConvertXmlDataToParam( string XmlString, out object[,] ObjOutput, out string TestName, out int iTestResult )
		{
			TestName = "";
			iTestResult = 0;
			ObjOutput = null;
			try
			{
				XmlDocument commandDoc = new XmlDocument();
				commandDoc.XmlResolver = null;
				commandDoc.LoadXml( XmlString );
			
				XmlNodeList nodeList = commandDoc.GetElementsByTagName( "Msg" );
				MESSAGE_TYPE msgType = (MESSAGE_TYPE)int.Parse( nodeList[0].InnerText );

				if( msgType ==  MESSAGE_TYPE.TEST_RESULT )
				{
					nodeList = commandDoc.GetElementsByTagName( "TestResultInfo" );
					foreach( XmlNode xmlNode in nodeList[0] )
					{
						try
						{
							TestName = xmlNode[TEST_NAME].InnerText;
							iTestResult = int.Parse( xmlNode[TEST_RESULT].InnerText );
						}
						catch
						{}
					}
				}
					// ParamInfo is read for every message type, which is how GET_ALL_PARAM_INFO
					// replies fill the array.
					nodeList = commandDoc.GetElementsByTagName( "ParamInfo" );
				if( nodeList.Count > 0 )
				{
					XmlNodeList paramList = nodeList[0].ChildNodes;
					int i = 0;


					// The output is transposed relative to RunTest's input: one row per field and
					// one column per parameter. For example, three Param children give
					// object[12,3], and ObjOutput[0,1] holds the second name. A missing field
					// stops that column early and leaves its later rows null.
					ObjOutput = new object[ 12,paramList.Count	];

					foreach( XmlNode xmlNode in paramList )
					{
						try
						{
							ObjOutput[0,i] = xmlNode[PARAM_NAME].InnerText;
							ObjOutput[1,i] = xmlNode[PARAM_TYPE].InnerText;
							ObjOutput[2,i] = int.Parse( xmlNode[PARAM_NO_ELTS].InnerText );
							ObjOutput[3,i] = xmlNode[PARAM_VALUE].InnerText;
							ObjOutput[4,i] = xmlNode[PARAM_IOTYPE].InnerText;
							ObjOutput[5,i] = xmlNode[PARAM_UL].InnerText;
							ObjOutput[6,i] = xmlNode[PARAM_LL].InnerText;
							ObjOutput[7,i] = xmlNode[PARAM_UOM].InnerText;
							ObjOutput[8,i] = xmlNode[PARAM_DESC].InnerText;
							ObjOutput[9,i] = xmlNode[PARAM_CONSTRAINT].InnerText;
							ObjOutput[10,i] = int.Parse( xmlNode[PARAM_HINT].InnerText );
							ObjOutput[11,i] = bool.Parse( xmlNode[PARAM_USERUNTIME_LIMITS].InnerText );
						}
						catch( Exception e )
						{
							Console.WriteLine( e.Message );
						}
						i++;
					}
				}
				return true;
			}
			catch
			{
			}
			return false;
			
		}

		/// <summary>
		/// ConvertXmlScriptResults
		/// 
		/// Reads the script name, result, standard output and standard error from a message
		/// </summary>
		/// <param name="xmlString">Message received from the client</param>
		private bool ConvertXmlScriptResults( string xmlString, out string TestName, out int iTestResult, out string stdOut, out string stdError )
		{
			iTestResult = -1;
			stdOut = "";
			stdError = "";
			TestName = "";
			try
			{
				XmlDocument commandDoc = new XmlDocument();
				commandDoc.XmlResolver = null;
				commandDoc.LoadXml( xmlString );
			
				TestName = commandDoc.GetElementsByTagName( TEST_NAME )[0].InnerText;
				string res = commandDoc.GetElementsByTagName( TEST_RESULT )[0].InnerText;
				iTestResult = int.Parse( res );
				stdOut = commandDoc.GetElementsByTagName( STD_OUTPUT )[0].InnerText;
				stdError = commandDoc.GetElementsByTagName( STD_ERROR )[0].InnerText;
				return true;
			}
			catch
			{
			}
			return false;
			
		}
		#endregion

        #region Xml Functions

        /// <summary>
        /// XmlForMsg
        /// 
        /// Xml formation for the following messages:
        /// 
        /// LOAD_MODULE
        /// UNLOAD_MODULE
        /// 
        /// GET ALL PARAM INFO
        /// </summary>
        /// <param name="XmlString">formed xml data</param>
        /// <returns>returns true on success</returns>
        public bool XmlForMsg(MESSAGE_TYPE msgType, string ArgName, string ArgValue, out string XmlString)
        {
            XmlString = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Root", "");
                xmlDoc.AppendChild(xmlNode); //This is the ROOT of the XML Document we are constructing.

                xmlNode.AppendChild(CreateElement(xmlDoc, "Msg", ((int)msgType).ToString()));

                XmlNode argInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Arg", "");
                argInfo.AppendChild(CreateElement(xmlDoc, ArgName, ArgValue));

                xmlNode.AppendChild(argInfo);

                XmlString = xmlDoc.InnerXml;
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Produces a Root holding only Msg set to "3", with no test name.
        /// </summary>
        public bool XmlForAllParamInfoMsg(string TestName, out string XmlString)
        {
            XmlString = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "Root", "");
                xmlDoc.AppendChild(xmlNode); //This is the ROOT of the XML Document we are constructing.

                xmlNode.AppendChild(CreateElement(xmlDoc, "Msg", ((int)MESSAGE_TYPE.GET_ALL_PARAM_INFO).ToString()));

                XmlString = xmlDoc.InnerXml;
                return true;
            }
            catch
            {
            }

            return false;
        }


        public System.Xml.XmlElement CreateElement(XmlDocument xmlDoc, string ElementName, string Text)
        {
            // The text is trimmed, and XML escaping happens when the document is serialized; a
            // null Text throws at Trim.
            XmlElement xmlElement = xmlDoc.CreateElement("", ElementName, "");
            System.Xml.XmlText xmlText = xmlDoc.CreateTextNode(Text.Trim());
            xmlElement.AppendChild(xmlText);

            return xmlElement;
        }


        #endregion

        #region Implementation of IEmbeddedClient

        /// <summary>
        /// Pre-fills the dialog from the current fields and copies them back only on OK. An open
        /// connection is left as it is, so a new address or port takes effect at the next Connect.
        /// </summary>
        DialogResult IEmbeddedClient.Options()
		{
			
			Options opfrm = new Options();
			opfrm.TargetName = this.TargetName;
			opfrm.IPAddress = this.IPAddress;
			opfrm.PortNumber = this.PortNo;
			opfrm.DefaultPath = this.defaultPath;
			opfrm.Timeout = this.timeoutPeriod;
			opfrm.TargetConnected = this.Connected;

			if( opfrm.ShowDialog() == DialogResult.OK )
			{
				TargetName = opfrm.TargetName;
				IPAddress = opfrm.IPAddress;
				PortNo = opfrm.PortNumber;
				defaultPath = opfrm.DefaultPath;
				timeoutPeriod = opfrm.Timeout;

				return DialogResult.OK;
			}

			return DialogResult.Cancel;
		}

		public bool ProcessTargetMessage( RALNOZA.QTMTargetHelper.TargetMessageEventsArg e )
		{
			// Accepts every target message without inspecting it.
			return true;
		}

		#endregion
	}
}
