using System;
using System.Text;
using System.Runtime.InteropServices;
using RALNOZA.TILib;

namespace RALNOZA.TILib.HWInterface
{
	/// <summary>
	/// The Visa32 class provides a wrapper for the National Instruments NI-VISA library.  It provides 
	/// .NET methods to open a connection to an instrument or device and allows for data to be written to and 
	/// read from the instrument.
	/// </summary>
	public class Visa32:IVisa32
	{
		#region VISA Definitions

		// *** VISA Status Codes
		// VISA call succeeded
		private const		int		VI_NULL						=0;
		private const		int		VI_SUCCESS					=(0);
		// The specified termination character was read
		private const		int		VI_SUCCESS_TERM_CHAR		=(0x3FFF0005);
		// Maximum number of bytes transferred (by read ucmd) )
		private const		int		VI_SUCCESS_MAX_CNT			=(0x3FFF0006);

		// Specified session is invalid, but in this case it is ok ...
		private const		int		VI_WARN_NULL_OBJECT			=(0x3FFF0082);

		// *** Buffer Operations 
		private const		int		VI_READ_BUF				=1;
		private const		int		VI_WRITE_BUF			=2;
		private const		int		VI_READ_BUF_DISCARD		=4;
		private const		int		VI_WRITE_BUF_DISCARD	=8;
		private const		int		VI_IO_IN_BUF			=16;
		private const		int		VI_IO_OUT_BUF			=32;
		private const		int		VI_IO_IN_BUF_DISCARD	=64;
		private const		int		VI_IO_OUT_BUF_DISCARD	=128;

		// *** Attributes
		private const		int		VI_ATTR_TMO_VALUE		=0x3FFF001A;
		private const		uint	VI_ATTR_RD_BUF_OPER_MODE=0x3FFF002A;
		private const		uint	VI_ATTR_WR_BUF_OPER_MODE=0x3FFF002D;

		private const		int		VI_FLUSH_ON_ACCESS		=1;
		private const		int		VI_FLUSH_WHEN_FULL		=2;
		private const		int		VI_FLUSH_DISABLE		=3;

		#endregion VISA Definitions

		private uint resourceManagerSession;
		private uint instrumentSession;
		private string resource;
		// Do not set the timeout to anything more than Int32(2147483647) because VISA will 
		// not recognize and throw an exception.
		private int timeoutMilliseconds=10000;

		#region DLL Import

		[DllImport("Visa32.dll", EntryPoint = "viClose")]
		private static extern int viClose(uint session);

		[DllImport("Visa32.dll", EntryPoint = "viGetAttribute")]
		private static extern int viGetAttribute(uint instrumentSession, uint attributeName, ref uint attributeValue);

		[DllImport("Visa32.dll", EntryPoint = "viOpen")]
		private static extern int viOpen(uint resourceManagerSession, string resourceName, uint accessMode, uint openTimeout, ref uint instrumentSession);

		[DllImport("Visa32.dll", EntryPoint = "viOpenDefaultRM")]
		private static extern int viOpenDefaultRM(ref uint resourceManagerSession);

		[DllImport("Visa32.dll", EntryPoint = "viRead")]
		private static extern int viRead(uint instrumentSession, [Out] byte[] dataRead, uint numberOfBytesToRead, ref uint numberOfBytesRead);

		[DllImport("Visa32.dll", EntryPoint = "viSetAttribute")]
		private static extern int viSetAttribute(uint instrumentSession, uint attributeName, uint attributeValue);

		[DllImport("Visa32.dll", EntryPoint = "viWrite")]
		private static extern int viWrite(uint instrumentSession, byte[] dataToWrite, uint numberOfBytesToWrite, ref uint numberOfBytesWritten);

		[DllImport("Visa32.dll", EntryPoint = "viStatusDesc")]
		private static extern int viStatusDesc(uint instrumentSession, uint statusCode, [Out] byte[] statusCodeDescription);

		#endregion DLL Import

		// -----------------------------------------------------------------
		/// <summary>
		/// The Resource is the NI-VISA resource to open.
		/// </summary>
		public string Resource
		{
			get
			{
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Resource get", resource));
				return resource;
			}
			set
			{
				resource			=value;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Resource set", resource));
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Sets a device attribute to the specified value. Refer to the Visa library for more information.
		/// </summary>
		/// <param name="attributeName">Attribute name to set.</param>
		/// <param name="attributeValue">Value to set the attribute to.</param>
		public void SetAttribute(UInt32 attributeName, UInt32 attributeValue)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.SetAttribute(uint attributeName, uint attributeValue)", string.Format("Entry, attributeName = {0}, attributeValue = {1}", attributeName, attributeValue)));
			int viStatus=viSetAttribute(instrumentSession, attributeName, attributeValue);
			if(viStatus!=VI_SUCCESS)
			{
				Exception ex=new Exception("viSetAttribute() error: "+GetStatusCodeDescription(viStatus));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.SetAttribute()", ex));
				throw ex;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.SetAttribute(uint attributeName, uint attributeValue)", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Gets a device attribute to the specified value. Refer to the Visa library for more information.
		/// </summary>
		/// <param name="attributeName">Attribute name to get.</param>
		/// <param name="attributeValue">The returned value of the attribute.</param>
		public void GetAttribute(UInt32 attributeName, ref UInt32 attributeValue)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.GetAttribute(uint attributeName, ref uint attributeValue)", string.Format("Entry, attributeName = {0}, attributeValue = {1}", attributeName, attributeValue)));
			int viStatus=viGetAttribute(instrumentSession, attributeName, ref attributeValue);
			if(viStatus!=VI_SUCCESS)
			{
				Exception ex=new Exception("viGetAttribute() error: "+GetStatusCodeDescription(viStatus));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.GetAttribute()", ex));
				throw ex;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.GetAttribute(uint attributeName, uint attributeValue)", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// The IOTimeout is the maximum time to wait for a read operation before returning.  If 
		/// the instruments returns data sooner, the method returns immediately with that many bytes.
		/// </summary>
		public TimeSpan IOTimeout
		{
			get
			{
				if(instrumentSession!=0)
				{
					UInt32 attributeValue=0;
					int viStatus=viGetAttribute(instrumentSession, VI_ATTR_TMO_VALUE, ref attributeValue);
					if(viStatus!=VI_SUCCESS)
					{
						Exception ex=new Exception("viGetAttribute() error: "+GetStatusCodeDescription(viStatus));
						Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.IOTimeout get", ex));
						throw ex;
					}
					// While a session exists the device value wins and overwrites the cached
					// value; with no session the cached value set earlier, or 10000 ms by default,
					// is returned.
					this.timeoutMilliseconds=(int)attributeValue;
				}
				TimeSpan timeout=new TimeSpan(0, 0, 0, 0, this.timeoutMilliseconds);
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.IOTimeout get", timeout.ToString()));
				return timeout;
			}
			set
			{
				// TotalMilliseconds is cast to int, so fractions of a millisecond are dropped; 1.5
				// ms becomes 1.
				this.timeoutMilliseconds=(int)value.TotalMilliseconds;
				if(instrumentSession!=0)
				{
					// Only applied to the device when a session exists; otherwise Open applies it
					// later.
					int viStatus=viSetAttribute(instrumentSession, VI_ATTR_TMO_VALUE, (uint)timeoutMilliseconds);
					if(viStatus!=VI_SUCCESS)
					{
						Exception ex=new Exception("viSetAttribute() error: "+GetStatusCodeDescription(viStatus));
						Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.IOTimeout set", ex));
						throw ex;
					}
				}
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.IOTimeout set", value.ToString()));
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Read count bytes from the device.  This API returns the bytes after a certain number of bytes have been read
		/// or once a time-out has occurred.  If fewer bytes than count have been read, this method will return fewer bytes
		/// then count in the array without throwing an exception.  See the IOTimeout property.
		/// </summary>
		/// <param name="count">The number of bytest to read, at an absolute maximum.  Normally, this API will return fewer bytes.</param>
		/// <returns>An array of bytes read from the device of up to count bytes.</returns>
		public byte[] Read(int count)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Read(int count)", string.Format("Entry, count = {0}", count)));

			// Math.Max keeps a negative count from throwing here, so the count<1 branch below can
			// return an empty array; no session is opened for that case.
			byte[] dataReadTemp=new byte[Math.Max(count, 0)];
			byte[] dataRead;
			uint numBytesRead=0;
			try
			{ 
				if(count<1)
				{
					dataRead=new byte[0];
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.Read(int count)", dataRead));
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Read(int count)", "Exit, count < 1"));
					return dataRead;
				}

				// Each I/O method opens lazily on first use, so callers only need to set Resource
				// before reading or writing.
				if(IsOpen()==false) Open();

				// Treats three success codes alike; VI_SUCCESS_MAX_CNT means the buffer filled
				// (count bytes) and VI_SUCCESS_TERM_CHAR means the instrument ended the reply
				// early, so numBytesRead may be less than count.
				int viStatus=viRead(instrumentSession, dataReadTemp, (uint)count, ref numBytesRead);
				switch(viStatus)
				{
					case Visa32.VI_SUCCESS:
						break;
					case Visa32.VI_SUCCESS_MAX_CNT:
						break;
					case Visa32.VI_SUCCESS_TERM_CHAR:
						break;
					default:
						throw new Exception("viRead() error: "+GetStatusCodeDescription(viStatus));
				}

				dataRead=new byte[numBytesRead];
				Array.Copy(dataReadTemp, dataRead, numBytesRead);
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.Read(int count)", dataRead));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Read(int count)", "Exit, read "+numBytesRead+" bytes"));
				return dataRead;
			}
			catch(Exception exc)
			{
				// A failure with no data closes both sessions so the next call reopens from
				// scratch. If some bytes arrived before the error, they are returned instead and
				// the sessions stay open.
				if(numBytesRead==0)
				{
					viClose(instrumentSession);
					instrumentSession=0;
					viClose(resourceManagerSession);
					resourceManagerSession=0;
					exc.Source="Read " + exc.Source;
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Read(int count)", exc));
					throw exc;
				}
				else
				{
					dataRead=new byte[numBytesRead];
					Array.Copy(dataReadTemp, dataRead, numBytesRead);
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.Read(int count)", dataRead));
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Read(int count)", "Exit, got exception, but read "+numBytesRead+" bytes"));
					return dataRead;
				}
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Number of bytes waiting to be read (VI_ATTR_ASRL_AVAIL_NUM).
		/// </summary>
		public int GetAvailableBytes()
		{
			if(IsOpen()==false) Open();
			uint count=0;
			GetAttribute(0x3FFF00AC, ref count);
			return (int)count;
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Read Byte from GPIB and return it as a byte.
		/// </summary>
		/// <returns>The device response as a byte type.</returns>
		public byte ReadByte()
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadByte()", "Entry"));
			try
			{
				if(IsOpen()==false) Open();

				byte[] dataRead=new byte[1];
				uint numBytesRead=0;
				int viStatus=viRead(instrumentSession, dataRead, 1, ref numBytesRead);
				switch(viStatus)
				{
					case Visa32.VI_SUCCESS:
						break;
					case Visa32.VI_SUCCESS_MAX_CNT:
						break;
					case Visa32.VI_SUCCESS_TERM_CHAR:
						break;
					default:
						throw new Exception("viRead() error: "+GetStatusCodeDescription(viStatus));
				}
				// Only dataRead[0] is taken, so if nothing was read this returns the zero the
				// array was created with.
				byte byteRead=dataRead[0];
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.ReadByte()", byteRead));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadByte()", "Exit"));
				return byteRead;
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;

				exc.Source="ReadByte " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.ReadByte()", exc));
				throw exc;
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Read a string of any length
		/// </summary>
		/// <returns>All data returned by the instrument.</returns>
		public string ReadString()
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadString()", "Entry"));
			try
			{
				if(IsOpen()==false) Open();

				string response="";
				int viStatus=0;
				do
				{
					const int CHUNKSIZE=256;
					byte[] dataRead=new byte[CHUNKSIZE];
					uint numBytesRead=0;
					viStatus=viRead(instrumentSession, dataRead, CHUNKSIZE, ref numBytesRead);
					switch(viStatus)
					{
						case Visa32.VI_SUCCESS:
							break;
						case Visa32.VI_SUCCESS_MAX_CNT:
							break;
						case Visa32.VI_SUCCESS_TERM_CHAR:
							break;
						default:
							throw new Exception("viRead() error: "+GetStatusCodeDescription(viStatus));
					}
					byte[] dataReadPortion=new byte[numBytesRead];
					Array.Copy(dataRead, dataReadPortion, numBytesRead);
					response+=System.Text.Encoding.ASCII.GetString(dataReadPortion);
				}
				while(viStatus==Visa32.VI_SUCCESS_MAX_CNT);
				// Real CR and LF bytes become the two-character text \r and \n, so a reply
				// "1.23\r\n" comes back as "1.23\\r\\n"; callers parsing numbers must strip these.
				response=InsertCommonEscapeSequences(response);
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.ReadString()", response));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadString()", "Exit"));
				return response;
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;

				exc.Source="ReadString " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.ReadString()", exc));
				throw exc;
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Read up to 'count' bytes from rx buffer.
		/// </summary>
		/// <param name="count">Maximum number of bytes to return in the string.</param>
		/// <returns>Up to 'count' bytes returned in the string.</returns>
		public string ReadString(int count)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadString(int count)", string.Format("Entry, count = {0}", count)));
			try
			{
				if(IsOpen()==false) Open();

				// A count of zero or less is not guarded here: a negative value throws while the
				// array is created, which lands in the catch and closes the sessions.
				byte[] dataRead=new byte[count];
				uint numBytesRead=0;
				int viStatus=viRead(instrumentSession, dataRead, (uint)count, ref numBytesRead);

				switch(viStatus)
				{
					case Visa32.VI_SUCCESS:
						break;
					case Visa32.VI_SUCCESS_MAX_CNT:
						break;
					case Visa32.VI_SUCCESS_TERM_CHAR:
						break;
					default:
						throw new Exception("viRead() error: "+GetStatusCodeDescription(viStatus));
				}
				byte[] dataRetVal=new byte[numBytesRead];
				Array.Copy(dataRead, dataRetVal, numBytesRead);
				string returnString=InsertCommonEscapeSequences(System.Text.Encoding.ASCII.GetString(dataRetVal));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_READ, "Visa32.ReadString(int count)", returnString));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.ReadString(int count)", "Exit"));
				return returnString;
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;

				exc.Source="ReadString " + exc.Source;
				throw exc;
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Reads results returned in the block form from the device
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		public string ReadStringBlock(int count)
		{
			// Block replies are read as a single plain string read of up to count bytes.
			return this.ReadString(count);
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Write bytes to the instrument
		/// </summary>
		/// <param name="data">Bytes to write.</param>
		public void Write(byte[] data)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Write(byte[] data)", "Entry"));
			try
			{
				if(IsOpen()==false) Open();

				uint numBytesWritten=0;
				int viStatus=viWrite(instrumentSession, data, (uint)data.Length, ref numBytesWritten);
				if(viStatus!=VI_SUCCESS)
				{
					throw new Exception("viWrite() error: "+GetStatusCodeDescription(viStatus));
				}
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;
				exc.Source="Write " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Write(byte[] data)", exc));
				throw exc;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_WRITE, "Visa32.Write(byte[] data)", data));
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Write(byte[] data)", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Write byte to GPIB.
		/// </summary>
		/// <param name="data">Byte argument to write.</param>
		public void WriteByte(byte data)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.WriteByte(byte data)", "Entry"));
			try
			{
				if(IsOpen()==false) Open();
	
				uint numBytesWritten=0;
				byte[] dataArray=new byte[1];
				dataArray[0]=data;
				int viStatus=viWrite(instrumentSession, dataArray, (uint)dataArray.Length, ref numBytesWritten);
				if(viStatus!=VI_SUCCESS)
				{
					throw new Exception("viWrite() error: "+GetStatusCodeDescription(viStatus));
				}
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;

				exc.Source="WriteByte " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.WriteByte(byte data)", exc));
				throw exc;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_WRITE, "Visa32.WriteByte(byte data)", data));
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.WriteByte(byte data)", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Write string to GPIB.
		/// </summary>
		/// <param name="data">Command string to write.</param>
		public void WriteString(string data)
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.WriteString(string data)", "Entry"));
			try
			{
				if(IsOpen()==false) Open();
	
				uint numBytesWritten=0;
				// Text "\n" and "\r" typed as two characters are turned into real LF and CR before
				// sending, so a configuration string such as "*IDN?\\n" is sent with a line feed.
				// Characters outside ASCII are encoded by Encoding.ASCII.
				byte[] dataArray=System.Text.Encoding.ASCII.GetBytes(ReplaceCommonEscapeSequences(data));
				int viStatus=viWrite(instrumentSession, dataArray, (uint)dataArray.Length, ref numBytesWritten);
				if(viStatus!=VI_SUCCESS)
				{
					throw new Exception("viWrite() error: "+GetStatusCodeDescription(viStatus));
				}
			}
			catch(Exception exc)
			{
				viClose(instrumentSession);
				instrumentSession=0;
				viClose(resourceManagerSession);
				resourceManagerSession=0;
				exc.Source="WriteString " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.WriteString(string data)", exc));
				throw exc;
			}
			// The logged value is the caller's string before escape replacement, not the exact
			// bytes sent.
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_WRITE, "Visa32.WriteString(string data)", data));
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.WriteString(string data)", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Check if GPIB is open or not.
		/// </summary>
		public bool IsOpen()
		{
			bool isOpen=false;
			try
			{
				// Open state is judged only by a non-zero instrument session handle.
				if(instrumentSession!=0) isOpen=true;
			}
			catch(Exception exc)
			{
				exc.Source="IsOpen " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.IsOpen()", exc));
				throw exc;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.IsOpen()", isOpen.ToString()));
			return isOpen;
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Close the GPIB connection. Not Designed to be called by clients.
		/// </summary>
		public void Close()
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Close()", "Entry"));
			uint instrumentSessionToClose=0;
			uint resourceManagerSessionToClose=0;
			try
			{
				if(instrumentSession!=0)
				{
					// Each handle is copied and the field is zeroed before viClose, so IsOpen
					// reports closed even if viClose fails and throws.
					instrumentSessionToClose=instrumentSession;
					instrumentSession=0;
					int viStatus=viClose(instrumentSessionToClose);
					switch(viStatus)
					{
						case Visa32.VI_SUCCESS:
							break;
						// VI_WARN_NULL_OBJECT is accepted so closing a handle that is no longer
						// valid does not abort the close sequence.
						case Visa32.VI_WARN_NULL_OBJECT:
							break;
						default:
							throw new Exception("viClose(instrumentSessionToClose) error: "+GetStatusCodeDescription(viStatus));
					}
				}
				if(resourceManagerSession!=0)
				{
					resourceManagerSessionToClose=resourceManagerSession;
					resourceManagerSession=0;
					int viStatus=viClose(resourceManagerSessionToClose);
					switch(viStatus)
					{
						case Visa32.VI_SUCCESS:
							break;
						case Visa32.VI_WARN_NULL_OBJECT:
							break;
						default:
							throw new Exception("viClose(resourceManagerSessionToClose) error: "+GetStatusCodeDescription(viStatus));
					}
					Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_USER_MESSAGE, "Visa32.Close()", string.Format("Closed resource manager session {0}", resourceManagerSessionToClose)));
				}
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_USER_MESSAGE, "Visa32.Close()", string.Format("Closed instrument session {0} resource manager session {1}", instrumentSessionToClose, resourceManagerSessionToClose)));
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Close()", "Exit"));
			}
			catch(Exception exc)
			{
				exc.Source="Close " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Close()", exc));
				throw exc;
			}
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Open the GPIB connection. Not designed to be called by clients.
		/// </summary>
		public void Open()
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Open()", "Entry"));
			int viStatus;
			// Open always starts with Close, so calling it on an open instance drops the current
			// sessions and both are recreated.
			try{Close();}
			catch(Exception exc)
			{
				exc.Source="Open " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Open()", exc));
				throw exc;
			}
			try
			{
				if(resourceManagerSession==0)
				{
					// Open default resource manager session.
					viStatus=viOpenDefaultRM(ref resourceManagerSession);
					if(viStatus!=VI_SUCCESS)
					{
						resourceManagerSession=0;
						throw new Exception("viOpenDefaultRM() error: "+GetStatusCodeDescription(viStatus));
					}
				}
			}
			catch(Exception exc)
			{
				resourceManagerSession=0;
				exc.Source="Open " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Open()", exc));
				throw exc;
			}
			try
			{
				// Access mode 0 and open timeout 0 are passed as is; the I/O timeout is applied
				// separately after the session exists.
				viStatus=viOpen(resourceManagerSession, this.resource, 0, 0, ref instrumentSession);
				if(viStatus!=VI_SUCCESS)
				{
					throw new Exception("viOpen() error: "+GetStatusCodeDescription(viStatus));
				}
			}
			catch(Exception exc)
			{
				instrumentSession=0;
				exc.Source="Open " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Open()", exc));
				throw exc;
			}
			// Set timeout
			try
			{
				// The stored timeout is pushed to the new session here, because a value set
				// through IOTimeout while closed is only kept in timeoutMilliseconds.
				viStatus=viSetAttribute(instrumentSession, Visa32.VI_ATTR_TMO_VALUE, (uint)timeoutMilliseconds);
				if(viStatus!=Visa32.VI_SUCCESS)
				{
					throw new Exception("viSetAttribute() error: "+GetStatusCodeDescription(viStatus));
				}
				// Set Read buffer operation mode to flush on every access.
				viStatus=viSetAttribute(instrumentSession, Visa32.VI_ATTR_RD_BUF_OPER_MODE, Visa32.VI_FLUSH_ON_ACCESS);
				if(viStatus!=Visa32.VI_SUCCESS)
				{
					throw new Exception("viSetAttribute() error: "+GetStatusCodeDescription(viStatus));
				}
				// Set Write buffer operation mode to flush on every access.
				viStatus=viSetAttribute(instrumentSession, Visa32.VI_ATTR_WR_BUF_OPER_MODE, Visa32.VI_FLUSH_ON_ACCESS);
				if(viStatus!=Visa32.VI_SUCCESS)
				{
					throw new Exception("viSetAttribute() error: "+GetStatusCodeDescription(viStatus));
				}
			}
			catch(Exception exc)
			{
				exc.Source="Open " + exc.Source;
				Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_EXCEPTION, "Visa32.Open()", exc));
				throw exc;
			}
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_RAW_DATA_WRITE, "Visa32.Open()", string.Format("Closed instrument session {0} resource manager session {1}", instrumentSession, resourceManagerSession)));
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Open()", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Disposes this isntance of the Visa32 class.
		/// </summary>
		public void Dispose()
		{
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Dispose()", "Entry"));
			Close();
			Logger.Log.Add(new Logger.Message(Logger.MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "Visa32.Dispose()", "Exit"));
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Replaces common escape sequences with their correct values.  \n to actual newline, \r to actual carriage return.
		/// </summary>
		/// <param name="str">The string to parse to replace common escape sequences.</param>
		/// <returns>The string with the replaced escape sequences.</returns>
		private string ReplaceCommonEscapeSequences(string str)
		{
			return str.Replace("\\n", "\n").Replace("\\r", "\r");
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Inserts common escape sequences into strings to enhance readability.  Inverse of ReplaceCommonEscapeSequences().
		/// </summary>
		/// <param name="str">The string to parse and insert escape sequences.</param>
		/// <returns>The parsed string.</returns>
		private string InsertCommonEscapeSequences(string str)
		{
			return str.Replace("\n", "\\n").Replace("\r", "\\r");
		}
		// -----------------------------------------------------------------
		/// <summary>
		/// Takes a status code integer returned by a VISA API and returns a human readable string that describes it.
		/// </summary>
		/// <param name="statusCode">The status code returned by a VISA API.</param>
		/// <returns>The human readable status code description.</returns>
		private string GetStatusCodeDescription(int statusCode)
		{
			string statusCodeDescription="I didn't get changed!";

			try {
				byte[] statusCodeDescriptionBytes=new byte[256];
				// The 256-byte buffer is filled by the library; trailing NUL bytes are removed
				// below so the text ends at the message.
				viStatusDesc(instrumentSession, (uint)statusCode, statusCodeDescriptionBytes);
				statusCodeDescription=System.Text.Encoding.ASCII.GetString(statusCodeDescriptionBytes).Replace("\0", "");
			} catch(Exception) {
				// A failing native call, for instance when Visa32.dll cannot be loaded, is
				// reported with the numeric code instead.
				statusCodeDescription="Unknown, status code: "+statusCode;
			}

			return statusCodeDescription;
		}
	}
}
