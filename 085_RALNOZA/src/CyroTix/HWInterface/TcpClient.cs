/*
 * Wraps a socket connection to a configured host and port as a device channel that reads and
 * writes bytes or text lines within a shared timeout. Every read and write first calls Open when
 * IsOpen reports no connection, and Open closes any earlier connection before reconnecting, so
 * Host and Port must be set before the first I/O call. Reads poll DataAvailable with 1 ms sleeps
 * until enough data arrives or the timeout elapses. String reads drop ignored characters, stop at
 * the read line ending and turn CR/LF into visible backslash text. Writes first discard unread
 * incoming bytes; each operation logs entry, data and exceptions, tags the exception Source with
 * its name and rethrows.
 */
namespace RALNOZA.CyroTix.HWInterface
{
	using System;
	using RALNOZA.TILib.Logger;
	using RALNOZA.TILib.HWInterface;
	using System.Net.Sockets;
	using System.Threading;
	using System.Text;

	public class TcpClient : ITcpClient, IDisposable
	{
		#region Private Data

		/// <summary>
		/// Null until the first Open and replaced on every Open; Close does not reset it to null,
		/// so after a Close, IsOpen falls through to the Connected check.
		/// </summary>
		private System.Net.Sockets.TcpClient tcpClient = null;
		/// <summary>
		/// Stream taken from tcpClient in Open; every read and write uses it, so it is only usable
		/// after a successful Open.
		/// </summary>
		private NetworkStream networkStream = null;

		private string host;
		private int port;

		/// <summary>
		/// Appended by WriteString to every string before escape replacement, so it is sent as CR
		/// LF by default.
		/// </summary>
		private string writeStringLineEnding = "\r\n";
		/// <summary>
		/// Each character of this string is matched on its own, so a value of CR LF would drop both
		/// characters; if it contains a character of readStringLineEnding, ReadString can only end
		/// by timeout.
		/// </summary>
		private string readStringIgnoreList = "\r";// typically a string like "\r";
		/// <summary>
		/// ReadString compares this against the text after ignored characters are removed, and
		/// before escape conversion.
		/// </summary>
		private string readStringLineEnding = "\n";
		/// <summary>
		/// Used both by the polling loops in every read and as the socket send/receive timeout,
		/// which is only applied in Open.
		/// </summary>
		private int timeoutMilliseconds = 10000;

		#endregion

		#region Public Properties

		public string Host
		{
			get
			{
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Host get", this.host));
				return this.host;
			}
			set
			{
				this.host = value;
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Host set", this.host));
			}
		}

		public int Port
		{
			get
			{
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Port get", port));
				return port;
			}
			set
			{
				port = value;
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Port set", port));
			}
		}

		public string WriteStringLineEnding
		{
			get
			{
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteStringLineEnding get", writeStringLineEnding));
				return writeStringLineEnding;
			}
			set
			{
				writeStringLineEnding = value;
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteStringLineEnding set", writeStringLineEnding));
			}
		}

		/// <summary>
		/// Gets/sets string to ignore during ReadString().
		/// typically a string like "\r"
		/// </summary> 
		public string ReadStringIgnoreList
		{
		    get
		    {
		        Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE ,  "TcpClient.ReadStringIgnoreList get" ,  readStringIgnoreList ));
		        return readStringIgnoreList;
		    }
		
		    set
		    {
		        readStringIgnoreList = value;
		        Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE ,  "TcpClient.ReadStringIgnoreList set" ,  readStringIgnoreList ));
		    }
		}
		
		public string ReadStringLineEnding
		{
		    get
		    {
		        Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE ,  "TcpClient.ReadStringLineEnding get" ,  readStringLineEnding ));
		        return readStringLineEnding;
		    }
		
		    set
		    {
		        readStringLineEnding = value;
		        Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE ,  "TcpClient.ReadStringLineEnding set" ,  readStringLineEnding ));
		    }
		}

		public TimeSpan IOTimeout
		{
			get
			{
				TimeSpan msg = new TimeSpan(0, 0, 0, 0, timeoutMilliseconds);
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.IOTimeout get", msg.ToString()));
				return msg;
			}
			set
			{
				// The cast truncates to whole milliseconds: 2.7 ms becomes 2. The socket timeouts
				// change only at the next Open.
				timeoutMilliseconds = (int)value.TotalMilliseconds;
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.IOTimeout set", value.ToString()));
			}
		}

		#endregion

		#region  Public Methods

		/// <summary>
		/// Collects up to count bytes within one timeout window measured from the call start, not
		/// from the last byte. If some bytes arrived it returns them even when fewer than count:
		/// with count 10 and 4 bytes followed by silence, 4 bytes come back after the timeout. A
		/// TimeoutException is thrown only when no byte arrived.
		/// </summary>
		public byte[] Read(int count)
		{
			byte[] data, readData;
			int readDataIndex;
			DateTime startTime;
			
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Read(int count)", string.Format("Entry, count = {0}", count)));
			try
			{
				// A negative count makes this allocation throw an OverflowException, so the branch
				// below only handles zero.
				data = new byte[count];
				readDataIndex = 0;
				if (count < 1)
				{
					readData = new byte[0];
					Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.Read(int count)", readData));
					Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Read(int count)", "Exit, count < 1"));
					return readData;
				}

				if (!IsOpen())
				{
					Open();
				}

				startTime = DateTime.Now;
				do
				{
					// Polling DataAvailable keeps Read from blocking, so the loop can keep
					// checking the elapsed time; NetworkStream.Read may return fewer bytes than
					// asked, hence the running index.
					if (networkStream.DataAvailable)
					{
						readDataIndex += networkStream.Read(data, readDataIndex, count - readDataIndex);
						if (readDataIndex >= count)
						{
							break;
						}
					}
					else
					{
						Thread.Sleep(1);
					}
				}
				while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMilliseconds);
				if (readDataIndex == 0)
				{
					throw new TimeoutException("Timeout");
				}

				readData = new byte[readDataIndex];
				Array.Copy(data, readData, readDataIndex);

				Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.Read(int count)", readData));
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Read(int count)", "Exit, read expected amount of data"));
				return readData;
			}
			catch (Exception ex)
			{
				ex.Source = "Read " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.Read(int count)", ex));
				throw ex;
			}
		}

		/// <summary>
		/// Returns the first byte that becomes available within the timeout; otherwise throws a
		/// TimeoutException.
		/// </summary>
		public byte ReadByte()
		{
			DateTime startTime;

			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadByte()", "Entry"));
			try
			{
				if (!IsOpen())
				{
					Open();
				}

				startTime = DateTime.Now;
				do
				{
					if (networkStream.DataAvailable)
					{
						byte data = (byte)networkStream.ReadByte();
						Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadByte()", data));
						Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadByte()", "Exit"));
						return data;
					}
					else
					{
						Thread.Sleep(1);
					}
				}
				while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMilliseconds);
				throw new TimeoutException("Timeout");
			}
			catch (Exception ex)
			{
				ex.Source = "ReadByte " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.ReadByte()", ex));
				throw ex;
			}
		}

		/// <summary>
		/// Read chars from the port until readStringLineEnding has been found.
		/// Complete string, including readStringLineEnding, is returned.
		/// Note that a read timeout will occur if readStringLineEnding does not occur.
		/// If there is no readStringLineEnding, call ReadString( count ) instead.
		/// </summary>
		/// <returns>
		/// Returns complete string, including readStringLineEnding
		/// </returns>
		public string ReadString()
		{
			string str = "";
			DateTime startTime;

			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadString()", "Entry"));
			try
			{
				if (!IsOpen())
				{
					Open();
				}

				startTime = DateTime.Now;
				do
				{
					if (networkStream.DataAvailable)
					{
					    char readCh = (char)networkStream.ReadByte();
					    if (! readStringIgnoreList.Contains(new string(readCh , 1)))
					    {
					        str += readCh;
					    }
						// Checked even when the last character was ignored, which is harmless
						// since the text did not change.
						if (str.EndsWith(readStringLineEnding))
						{
							// Conversion runs after the match, so the returned text ends in the
							// escaped form, not the raw line ending.
							str = InsertCommonEscapeSequences(str);
							Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadString()", str));
							Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadString()", "Exit"));
							return str;
						}
					}
					else
					{
						Thread.Sleep(1);
					}

				}
				while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMilliseconds);
				throw new TimeoutException("Timeout");
			}
			catch (Exception ex)
			{
				ex.Source = "ReadString " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.ReadString()", ex));
				throw ex;
			}
		}

		/// <summary>
		/// Read chars from the port until readStringLineEnding has been found or count chars have been read.
		/// Complete string, including readStringLineEnding, is returned.
		/// </summary>
		/// <returns>
		/// Returns complete string, including readStringLineEnding
		/// </returns>
		public string ReadString( int count )
		{
			int charsRead = 0;
			string str = "";
			DateTime startTime;

			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadString(int count)", string.Format("Entry, count = {0}", count)));
			try
			{
				if (!IsOpen())
				{
					Open();
				}

				startTime = DateTime.Now;
				do
				{
					if (networkStream.DataAvailable)
					{
						char readCh = (char)networkStream.ReadByte();
						charsRead++;
					    if (! readStringIgnoreList.Contains(new string(readCh , 1)))
					    {
					        str += readCh;
					    }
						if (str.EndsWith(readStringLineEnding))
						{
							str = InsertCommonEscapeSequences(str);
							Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadString(int count)", str));
							Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadString(int count)", "Exit, got line ending"));
							return str;
						}
						// This exit returns the text without escape conversion, unlike the
						// line-ending exit above.
						if (charsRead == count)
						{
							Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadString(int count)", str));
							Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadString(int count)", "Exit, got count"));
							return str;
						}
					}
					else
					{
						Thread.Sleep(1);
					}

				}
				while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMilliseconds);
				throw new TimeoutException("Timeout");
			}
			catch (Exception ex)
			{
				ex.Source = "ReadString " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.ReadString(int count)", ex));
				throw ex;
			}
		}

		/// <summary>
		/// Read chars from the port after a timeout, or until count characters have been found.
		/// This function is useful to read complete strings that do not contain line endings.
		/// </summary>
		public string ReadStringBlock( int count )
		{
			byte[] data, readData;
			int readDataIndex;
			DateTime startTime;
			string str = "";

			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadStringBlock(int count)", string.Format("Entry, count = {0}", count)));
			try
			{
				data = new byte[count];
				readDataIndex = 0;
				// For a count of zero this returns an empty string; a negative count has already
				// thrown at the allocation above.
				if (count < 1)
				{
					readData = new byte[0];
					Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadStringBlock(int count)", readData));
					Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadStringBlock(int count)", "Exit, count < 1"));
					str = Encoding.UTF8.GetString(readData);
					if (str.EndsWith(readStringLineEnding))
					{
						str = InsertCommonEscapeSequences(str);
					}
					return str;
				}

				if (!IsOpen())
				{
					Open();
				}

				startTime = DateTime.Now;
				do
				{
					if (networkStream.DataAvailable)
					{
						readDataIndex += networkStream.Read(data, readDataIndex, count - readDataIndex);
						// The short pause lets further bytes of the same reply arrive before the
						// drain loop tests DataAvailable.
						Thread.Sleep(1);
						break;
					}
					else
					{
						Thread.Sleep(1);
					}
				}
				while ((DateTime.Now - startTime).TotalMilliseconds < timeoutMilliseconds);

				// Skipped when nothing arrived, which leads to the timeout below, or when the
				// first read already filled the buffer.
				if (readDataIndex != 0 && readDataIndex < count)
				{
					while (networkStream.DataAvailable)
					{
						readDataIndex += networkStream.Read(data, readDataIndex, count - readDataIndex);

						if (readDataIndex >= count)
						{
							break;
						}
						Thread.Sleep(1);
					}
				}

				if (readDataIndex == 0)
				{
					throw new TimeoutException("Timeout");
				}

				readData = new byte[readDataIndex];
				Array.Copy(data, readData, readDataIndex);

				str = Encoding.UTF8.GetString(readData);
				if (str.EndsWith(readStringLineEnding))
				{
					str = InsertCommonEscapeSequences(str);
				}

				Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "TcpClient.ReadStringBlock(int count)", str));
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.ReadStringBlock(int count)", "Exit, readStringBlock expected amount of data"));
				return str;
			}
			catch (Exception ex)
			{
				ex.Source = "ReadStringBlock " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.ReadStringBlock(int count)", ex));
				throw ex;
			}
		}

		/// <summary>
		/// Reads Socket.Available directly, with no automatic Open, so it throws a
		/// NullReferenceException if no connection was ever opened.
		/// </summary>
		public int GetAvailableBytes()
		{
			return tcpClient.Client.Available;
		}
    
		/// <summary>
		/// Writes binary data
		/// </summary>
		/// <param name="data">Bytes to be written to the port</param>
		public void Write(byte[] data)
		{
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Write(byte[] data)", "Entry"));
			try
			{
				if (!IsOpen())
				{
					Open();
				}
				// Each pass reads up to 1024 bytes into a throwaway buffer until nothing is
				// pending.
				while (networkStream.DataAvailable)
				{
					networkStream.Read(new byte[1024], 0, 1024);
				}
				networkStream.Write(data, 0, data.Length);
			}

			catch (Exception ex)
			{
				ex.Source = "Write " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.Write(byte[] data)", ex));
				throw ex;
			}
			Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "TcpClient.Write(byte[] data)", data));
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Write(byte[] data)", "Exit"));
		}

		/// <summary>
		/// Write a byte to the port.
		/// </summary>
		public void WriteByte(byte data)
		{
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteByte(byte data)", "Entry"));
			try
			{
				if (!IsOpen())
				{
					Open();
				}
				while (networkStream.DataAvailable)
				{
					networkStream.Read(new byte[1024], 0, 1024);
				}
				networkStream.Write( new byte[] { data } , 0, 1);
			}
			catch (Exception ex)
			{
				ex.Source = "WriteByte " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.WriteByte(byte data)", ex));
				throw ex;
			}
			Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "TcpClient.WriteByte(byte data)", data));
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteByte(byte data)", "Exit"));
		}

		/// <summary>
		/// Write a string to the port.
		/// </summary>
		/// <param name="data">String to be written to the port, with "\r" or "\n" wherever a common escape sequence is desired</param>
		public void WriteString(string data)
		{
			string str = "";

			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteString(string data)", "Entry"));
			try
			{
				if (!IsOpen())
				{
					Open();
				}
				// Stale replies are dropped here so they are not mistaken for the answer to this
				// command.
				while (networkStream.DataAvailable)
				{
					networkStream.Read(new byte[1024], 0, 1024);
				}

				str = ReplaceCommonEscapeSequences(data + writeStringLineEnding);
				byte[] buff = Encoding.ASCII.GetBytes(str);
				networkStream.Write(buff, 0, buff.Length);
			}

			catch (Exception ex)
			{
				ex.Source = "WriteString " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.WriteString(string data)", ex));
				throw ex;
			}
			Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "TcpClient.WriteString(string data)", str));
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.WriteString(string data)", "Exit"));
		}

		/// <summary>
		/// Drives the automatic Open in every I/O method. Socket Connected reflects the last I/O
		/// operation, so true does not prove the peer is still reachable.
		/// </summary>
		public bool IsOpen()
		{
			bool retVal = false;
			if (tcpClient == null)
			{
				retVal = false;
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.IsOpen()", retVal.ToString() + ", tcpClient is null"));
				return retVal;
			}
			try
			{
				retVal = tcpClient.Connected;
			}
			catch (Exception ex)
			{
				ex.Source = "IsOpen " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.IsOpen()", ex));
				throw ex;
			}
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.IsOpen()", retVal + ", tcpClient is not null"));
			return retVal;
		}

		/// <summary>
		/// Closes the current client but keeps the reference. Unlike the other methods, a failure
		/// here is rethrown without an exception log entry.
		/// </summary>
		public void Close()
		{
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Close()", "Entry"));
			if (tcpClient == null)
			{
				Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Close()", "Exit, tcpClient is null"));
				return;
			}
			try
			{
				tcpClient.Close();
			}
			catch (Exception ex)
			{
				ex.Source = "Close " + ex.Source;
				throw ex;
			}
			Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "TcpClient.Close()", string.Format("Closed host {0} port {1}", host, port)));
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Close()", "Exit, tcpClient is not null"));
		}

		/// <summary>
		/// Calling Close first releases any previous socket before a new one is made. The
		/// constructor resolves the host and connects synchronously, throwing on failure; Nagle
		/// buffering is turned off so short commands go out at once.
		/// </summary>
		public void Open()
		{
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Open()", "Entry"));
			try
			{
				Close();
				tcpClient = new System.Net.Sockets.TcpClient(host, port);
                tcpClient.NoDelay = true;
                // The timeout is copied here, so a later IOTimeout change reaches the socket only
                // on the next Open.
                tcpClient.ReceiveTimeout = timeoutMilliseconds;
                tcpClient.SendTimeout = timeoutMilliseconds;
				networkStream = tcpClient.GetStream();
			}

			catch (Exception ex)
			{
				ex.Source = "Open " + ex.Source;
				Log.Add(new Message(MessageType.HW_INTERFACE_EXCEPTION, "TcpClient.Open()", ex));
				throw ex;
			}

			Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "TcpClient.Open()", string.Format("Opened host {0} port {1}", host, port)));
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Open()", "Exit"));
		}

		/// <summary>
		/// Only closes the connection; any later read or write reopens it, since Open creates a new
		/// client.
		/// </summary>
		public void Dispose()
		{
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Dispose()", "Entry"));
			Close();
			Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "TcpClient.Dispose()", "Exit"));
		}
	
		#endregion

		#region Private Methods

		/// <summary>
		/// Turns the two-character text backslash n and backslash r into real LF and CR, so A,
		/// backslash, n, B becomes A LF B; this is the inverse of InsertCommonEscapeSequences.
		/// </summary>
		private string ReplaceCommonEscapeSequences( string str )
		{
			return str.Replace("\\n", "\n").Replace("\\r", "\r");
		}

		/// <summary>
		/// Escapes LF first and then CR; the inserted text holds no CR or LF, so the order does not
		/// change the result.
		/// </summary>
		private string InsertCommonEscapeSequences( string str )
		{
			return str.Replace("\n", "\\n").Replace("\r", "\\r");
		}

		#endregion
	}
}
