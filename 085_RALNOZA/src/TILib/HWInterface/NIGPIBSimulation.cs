using System;
using System.Linq;

using RALNOZA.TILib.Logger;

namespace RALNOZA.TILib.HWInterface
{
    /// <summary>
    /// Class that simulates an NI GPIB card.
    /// </summary>
    public class NIGPIBSimulation : IGPIB, ISimulation
    {
        /// <summary>
        /// The board id for the card.
        /// </summary>        
        private int boardID;

        /// <summary>
        /// The primary GPIB address of the card.
        /// </summary>
        /// <remarks>
        /// GPIB stands for General Purpose Interface Bus.
        /// </remarks>
        private Byte primAddress;

        /// <summary>
        /// The secondary GPIB address of the card.
        /// </summary>
        /// <remarks>
        /// GPIB stands for General Purpose Interface Bus.
        /// </remarks>
        private Byte scndAddress;

        /// <summary>
        /// The length of time to wait for a GPIB read/write before throwing an exception.
        /// </summary>
        private TimeSpan ioTimeout;

        /// <summary>
        /// Constructor.
        /// </summary>
        public NIGPIBSimulation()
        {
            // Setting through the properties rather than the fields means construction itself logs
            // three "set" messages. ioTimeout is not set here, so it starts at TimeSpan.Zero.
            BoardID = 0;
            PrimAddress = 0;
            ScndAddress = 0;
        }

        /// <summary>
        /// Gets or sets the board id for the card.
        /// </summary>        
        public Int32 BoardID
        {
            get
            {                
                // Every read of this property adds a log entry, so reading it in a loop adds one
                // entry per pass.
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.BoardID get", boardID));
                return boardID;
            }
            set
            {
                // The field is stored before logging, so the logged value is the one now held.
                boardID = value;               
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.BoardID set", boardID));
            }
        }

        /// <summary>
        /// Gets or sets the primary GPIB address of the card.
        /// </summary>
        /// <remarks>
        /// GPIB stands for General Purpose Interface Bus.
        /// </remarks>
        public Byte PrimAddress
        {
            get
            {                
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.PrimAddress get", primAddress));
                return primAddress;
            }
            set
            {
                primAddress = value;                
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.PrimAddress set", primAddress));
            }
        }

        /// <summary>
        /// Gets or sets the secondary GPIB address of the card.
        /// </summary>
        /// <remarks>
        /// GPIB stands for General Purpose Interface Bus.
        /// </remarks>
        public Byte ScndAddress
        {
            get
            {                
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ScndAddress get", scndAddress));
                return scndAddress;
            }
            set
            {
                scndAddress = value;               
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ScndAddress set", scndAddress));
            }
        }

        /// <summary>
        /// Clears the GPIB device.
        /// </summary>
        public void ClearDevice()
        {
            // Nothing is cleared; only the entry and exit are logged, so callers see no state
            // change.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ClearDevice()", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ClearDevice()", "Exit"));
        }

        /// <summary>
        /// Opens the device ready for communication given a board id and the primary and secondary address.
        /// </summary>
        /// <param name="bdID">The board id.</param>
        /// <param name="primAddr">The primary GPIB address.</param>
        /// <param name="scndAddr">The secondary GPIB address.</param>
        /// <remarks>
        /// GPIB stands for General Purpose Interface Bus.
        /// </remarks>
        public void Open(Int32 bdID, Byte primAddr, Byte scndAddr)
        {            
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Open(int bdID, byte primAddr, byte scndAddr)", String.Format("Entry, bdID = {0}, primAddr = {1}, scndAddr = {2}", bdID, primAddr, scndAddr)));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "NIGPIBSimulation.Open(int bdID, byte primAddr, byte scndAddr)", String.Format("Opened, boardID = {0}, primAddress = {1}, scndAddress = {2}", boardID, primAddress, scndAddress)));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Open(int bdID, byte primAddr, byte scndAddr)", "Exit"));
        }

        /// <summary>
        /// Performs a serial poll of the device.
        /// </summary>
        /// <returns>The serial poll response.</returns>
        public Int16 SerialPoll()
        {
            // Always 0, whatever has been written before, so code that waits on a status bit never
            // sees it set.
            Int16 retval = 0;
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.SerialPoll()", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "NIGPIBSimulation.SerialPoll()", retval));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.SerialPoll()", "Exit"));
            return retval;
        }

        /// <summary>
        /// Gets or sets the length of time to wait for a GPIB read/write before throwing an exception.
        /// </summary>
        public TimeSpan IOTimeout
        {
            get
            {                
                // Logged as total milliseconds, for example 2.5 seconds appears as "2500ms". The
                // value is only stored and logged; no read or write here ever times out.
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.IOTimeout get", ioTimeout.TotalMilliseconds + "ms"));
                return ioTimeout;
            }
            set
            {
                ioTimeout = value;               
                Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.IOTimeout set", ioTimeout.TotalMilliseconds + "ms"));
            }
        }

        /// <summary>
        /// Forms a read from the device.
        /// </summary>
        /// <param name="count">The length of the read.</param>
        /// <returns>The data given in the read.</returns>
        public Byte[] Read(Int32 count)
        {            
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Read(int count)", String.Format("Entry, count = {0}", count)));
            // A new array is all zeros, so every read returns count zero bytes. A count of 0 gives
            // an empty array, and a negative count throws OverflowException before anything is
            // logged.
            Byte[] retval = new Byte[count];            
            // The data is logged before it is returned, so the log holds the exact dummy bytes the
            // caller received.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "NIGPIBSimulation.Read(int count)", retval));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Read(int count)", "Exit"));
            return retval;
        }

        /// <summary>
        /// No data is ever waiting on the simulated card.
        /// </summary>
        public int GetAvailableBytes()
        {
            return 0;
        }

        /// <summary>
        /// Forms a read of a byte from the device.
        /// </summary>
        /// <returns>The data given in the read.</returns>
        public Byte ReadByte() 
        {
            // Always 0, matching the zero bytes that Read returns.
            Byte retval = 0;
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadByte()", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "NIGPIBSimulation.ReadByte()", retval));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadByte()", "Exit"));
            return retval;
        }

        /// <summary>
        /// Forms a read of a string from the device.
        /// </summary>
        /// <returns>The string given in the read.</returns>
        public String ReadString()
        {
            // The same fixed text is returned on every call.
            String retval = "Super awesome string";
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadString()", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "NIGPIBSimulation.ReadString()", retval));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadString()", "Exit"));
            return retval;
        }

        /// <summary>
        /// Forms a read of a string of specified length from the device.
        /// </summary>
        /// <param name="count">The length of the read.</param>
        /// <returns>The string of specified length as data.</returns>
        public String ReadString(Int32 count) 
        {
            // count is only logged; the fixed text is returned at its own length whatever count
            // asks for.
            String retval = "Super awesome string";
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadString(int count)", String.Format("Entry, count = {0}", count)));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_READ, "NIGPIBSimulation.ReadString()", retval));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.ReadString()", "Exit"));
            return retval;
        }

        /// <summary>
        /// Forms a read of a string of specified length from the device.
        /// </summary>
        /// <param name="count">The length of the read.</param>
        /// <returns>The string of specified length as data.</returns>
        public String ReadStringBlock(Int32 count)
        {            
            // Its log entries come from ReadString(count), so they carry that method's names
            // rather than this one's.
            return ReadString(count);
        }

        /// <summary>
        /// Sends data to the device.
        /// </summary>
        /// <param name="data">The data for the send.</param>
        public void Write(Byte[] data)
        {            
            // Nothing is sent anywhere; the data only reaches the log.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Write(byte[] data)", "Entry"));
            // The array is passed to the logger as given, including when it is null or empty.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "NIGPIBSimulation.Write(byte[] data)", data));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Write(byte[] data)", "Exit"));
        }

        /// <summary>
        /// Sends a byte to the device.
        /// </summary>
        /// <param name="data">The byte data for the send.</param>
        public void WriteByte(Byte data)
        {            
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.WriteByte(byte data)", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "NIGPIBSimulation.WriteByte(byte data)", data));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.WriteByte(byte data)", "Exit"));
        }

        /// <summary>
        /// Sends a string to the device.
        /// </summary>
        /// <param name="data">The string data for the send.</param>
        public void WriteString(String data)
        {            
            // The string is logged as given, including when it is null or empty.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.WriteString(string data)", "Entry"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_RAW_DATA_WRITE, "NIGPIBSimulation.WriteString(string data)", data));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.WriteString(string data)", "Exit"));
        }

        /// <summary>
        /// Returns true if the device is open.
        /// </summary>
        /// <returns>True if the device is open, that is, ready for communication.</returns>
        public Boolean IsOpen()
        {
            // Always true, even before Open or after Close, because no open state is kept.
            Boolean retval = true;
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.IsOpen()", "retval = " + retval));
            return retval;
        }

        /// <summary>
        /// Opens the device ready for communication using the given board id and primary and secondary address properties.
        /// </summary>
        public void Open()
        {
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Open()", "Entry"));
            // The fields are read directly rather than through the properties, so opening adds no
            // property "get" log entries.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "NIGPIBSimulation.Open()", String.Format("Opened, boardID = {0}, primAddress = {1}, scndAddress = {2}", boardID, primAddress, scndAddress)));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Open()", "Exit"));
        }

        /// <summary>
        /// Closes the device.
        /// </summary>
        public void Close()
        {
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Close()", "Entry"));
            // No state is reset, so later reads and writes behave as before and IsOpen still
            // returns true.
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_USER_MESSAGE, "NIGPIBSimulation.Close()", "Closed"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Close()", "Exit"));
        }

        /// <summary>
        /// Disposes of the device as part of the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Dispose()", "Entry"));
            // Close runs inside Dispose, so its entry, "Closed" and exit messages appear between
            // Dispose's entry and "Disposed". Calling Dispose again just logs the same sequence
            // again.
            Close();
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Dispose()", "Disposed"));
            Logger.Log.Add(new Message(MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE, "NIGPIBSimulation.Dispose()", "Exit"));
        }
    }
}
