/*
 * Drives a GPIB instrument through the NationalInstruments.NI4882 Device class, which it finds and
 * calls entirely through reflection rather than a compile-time reference. Every constructor
 * locates and loads the newest driver assembly and records the board and address values, but no
 * device object exists until an Open overload runs or a read, write or serial poll opens one on
 * demand. The held device object is the shared state: non-null means open, and Close disposes it
 * and clears it. Driver calls unwrap reflection's wrapper exception so callers see the driver's
 * own exception, and the I/O methods also prefix its Source with their name, log it and rethrow.
 * String writes turn typed backslash escapes into control characters, and string reads do the
 * reverse.
 */
using System;
using System.IO;
using RALNOZA.TILib.Logger;

namespace RALNOZA.TILib.HWInterface
{
    /// <summary>
    /// Every public member logs its entry, exit or value at verbose level, so even property reads
    /// such as PrimAddress inside Open add log lines.
    /// </summary>
    public class NIGPIB : IGPIB, IHWStream, IHWInterface, IDisposable
    {
        /// <summary>
        /// Board and addresses used when a device is created; changing them has no effect on a
        /// device that is already open until it is reopened.
        /// </summary>
        private int boardID;
        private byte primAddress;
        private byte scndAddress;
        /// <summary>
        /// Last timeout set, or last value read back from an open device; it stays TimeSpan.Zero
        /// until one of those happens.
        /// </summary>
        private TimeSpan ioTimeout;
        /// <summary>
        /// Reflected NationalInstruments.NI4882.Device type from the loaded assembly; every device
        /// creation and member call goes through it.
        /// </summary>
        private Type gpibType;
        /// <summary>
        /// Driver device instance; IsOpen is simply a null test on this field, so it must be set to
        /// null only after the driver has been disposed.
        /// </summary>
        private Object gpibDevice;
        /// <summary>
        /// Full path of the assembly file actually loaded, kept for diagnostics.
        /// </summary>
        private string gpibFilenameLoaded = "";
        public string GPIBFilenameLoaded
        {
            get
            {
                Log.Add(
                    new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.GPIBFilenameLoaded get",
                    this .gpibFilenameLoaded) );
                return this.gpibFilenameLoaded;
            }
        }

        /// <summary>
        /// Like the other constructors, it loads the driver assembly but does not open the device;
        /// the first I/O call or an Open overload does that.
        /// </summary>
        public NIGPIB()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB()",
                "Entry") );

            // Loading must come first: it sets gpibType, which every later Open relies on, and it
            // throws if no driver file is found, so no instance exists without a driver type.
            LoadNI4882Assembly();
            BoardID = 0;
            PrimAddress = 31;
            ScndAddress = 0;

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB()",
                String.Format( "Exit, gpibFilenameLoaded = {0}",
                this.gpibFilenameLoaded) ) );
        }

        public NIGPIB( byte primAddress )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(byte primAddress)",
                String.Format( "Entry, primAddress = {0}",
                primAddress) ) );

            LoadNI4882Assembly();
            BoardID = 0;
            PrimAddress = primAddress;
            ScndAddress = 0;

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(byte primAddress)",
                String.Format( "Exit, gpibFilenameLoaded = {0}",
                this.gpibFilenameLoaded) ) );
        }

        public NIGPIB( int boardID, byte primAddress )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(int boardID, byte primAddress)",
                String.Format( "Entry, boardID = {0}, primAddress = {1}",
                boardID, primAddress) ) );

            LoadNI4882Assembly();
            BoardID = boardID;
            PrimAddress = primAddress;
            ScndAddress = 0;

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(int boardID, byte primAddress)",
                String.Format( "Exit, gpibFilenameLoaded = {0}",
                this.gpibFilenameLoaded) ) );
        }

        public NIGPIB( int boardID, byte primAddress, byte scndAddress )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(int boardID, byte primAddress, byte scndAddress)",
                String.Format( "Entry, boardID = {0}, primAddress = {1}, scndAddress = {2}",
                boardID, primAddress, scndAddress) ) );

            LoadNI4882Assembly();
            BoardID = boardID;
            PrimAddress = primAddress;
            ScndAddress = scndAddress;

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB(int boardID, byte primAddress, byte scndAddress)",
                String.Format( "Exit, gpibFilenameLoaded = {0}",
                this.gpibFilenameLoaded) ) );
        }

        /// <summary>
        /// Chooses the driver file in three steps: an existing file named by the
        /// NIGPIB_FILENAME_OVERRIDE variable wins outright; otherwise the GAC_32 and GAC_MSIL
        /// folders under the classic assembly cache are scanned; only if that finds nothing are the
        /// same folders under the newer Microsoft.NET cache scanned. Within a scan the DLL with the
        /// highest assembly version is kept.
        /// </summary>
        private void LoadNI4882Assembly()
        {
            System.Reflection.Assembly gpibAssembly;
            string filepath = "";

            string overrideFilepath = Environment.GetEnvironmentVariable( "NIGPIB_FILENAME_OVERRIDE" );
            // File.Exists returns false for a null path, so an unset variable falls through to the
            // cache search.
            if( File.Exists( overrideFilepath ))
            {
                filepath = overrideFilepath;
            }
            else
            {
                string windir = Environment.GetEnvironmentVariable( "windir" );
                string[] gacs = new string[] { "GAC_32", "GAC_MSIL" };
                // Starts at version 0.0 and only a strictly greater version replaces the choice,
                // so among equal versions the first file found is kept. The value carries over
                // from the first scan into the second, but the second runs only when the first
                // chose nothing.
                Version prevVersion = new Version();
                foreach( string gac in gacs )
                {
                    // The search covers all subfolders, where the cache keeps one folder per
                    // version and key.
                    string dirPath = windir + "\\assembly\\" + gac + "\\NationalInstruments.NI4882\\";
                    string[] filenames = null;
                    try
                    {
                        filenames = Directory.GetFiles( dirPath,
                            "*.dll", SearchOption.AllDirectories );
                    }
                    catch( Exception )
                    {
                        continue;
                    }

                    foreach( string filename in filenames )
                    {
                        try
                        {
                            // Each candidate is loaded just to read its version; files that fail
                            // to load are silently passed over.
                            gpibAssembly = System.Reflection.Assembly.LoadFile( filename );

                            if( gpibAssembly.GetName().Version > prevVersion )
                            {
                                prevVersion = gpibAssembly.GetName().Version;
                                filepath = filename;
                            }
                        }
                        catch( Exception )
                        {
                        }
                    }
                }
                // This second scan mirrors the first but under the newer cache location.
                if( filepath == null || filepath == "" )
                {
                    foreach( string gac in gacs )
                    {
                        string dirPath = windir + "\\Microsoft.NET\\assembly\\" + gac + "\\NationalInstruments.NI4882\\";
                        string[] filenames = null;
                        try
                        {
                            filenames = Directory.GetFiles( dirPath,
                                "*.dll", SearchOption.AllDirectories );
                        }
                        catch( Exception )
                        {
                            continue;
                        }

                        foreach( string filename in filenames )
                        {
                            try
                            {
                                gpibAssembly = System.Reflection.Assembly.LoadFile( filename );

                                if( gpibAssembly.GetName().Version > prevVersion )
                                {
                                    prevVersion = gpibAssembly.GetName().Version;
                                    filepath = filename;
                                }
                            }
                            catch( Exception )
                            {
                            }
                        }
                    }
                }
            }

            // Reached with an empty path when the override file does not exist and both cache
            // scans found no loadable DLL.
            if( filepath == null || filepath == "" )
            {
                string message = "Couldn't find a NationalInstruments.NI4882 driver file to load.  ";
                message += "A common cause of this is a failure to install the NI drivers with .NET support.";
                throw new Exception( message );
            }
            else
            {
                // The chosen file is loaded again; the type lookup by full name returns null if
                // the assembly has no such type.
                gpibAssembly = System.Reflection.Assembly.LoadFile( filepath );
                gpibType = gpibAssembly.GetType( "NationalInstruments.NI4882.Device" );
                this.gpibFilenameLoaded = filepath;
            }
        }

        /// <summary>
        /// Board number passed as the first argument when the device object is created.
        /// </summary>
        public int BoardID
        {
            get
            {
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.BoardID get",
                    this.boardID) );
                return this.boardID;
            }
            set
            {
                this.boardID = value;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.BoardID set",
                    this.boardID) );
            }
        }

        public byte PrimAddress
        {
            get
            {
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.PrimAddress get",
                    this.primAddress) );
                return this.primAddress;
            }

            set
            {
                this.primAddress = value;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.PrimAddress set",
                    this.primAddress) );
            }
        }

        public byte ScndAddress
        {
            get
            {
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.ScndAddress get",
                    this.scndAddress) );
                return this.scndAddress;
            }
            set
            {
                this.scndAddress = value;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.ScndAddress set",
                    this.scndAddress) );
            }
        }

        /// <summary>
        /// Sends the driver's Clear call only when a device is open; on a closed instance it does
        /// nothing and does not open one.
        /// </summary>
        public void ClearDevice()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.ClearDevice()",
                "Entry") );

            try
            {
                if( gpibDevice != null )
                {
                    try
                    {
                        gpibType.InvokeMember( "Clear",
                            System.Reflection.BindingFlags.InvokeMethod,
                            null, gpibDevice, null );
                    }
                    catch( Exception ex )
                    {
                        // Reflection wraps an exception thrown inside the called member in a
                        // TargetInvocationException with this message; matching it rethrows the
                        // driver's own exception instead. The same test recurs in every reflected
                        // call below.
                        if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                            ex.InnerException != null )
                        {
                            throw ex.InnerException;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // Prefixes the exception's Source with this method's name so the log and the
                // caller can tell which operation failed, e.g. a driver Source of "NI4882" becomes
                // "ClearDevice NI4882".
                ex.Source = "ClearDevice " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.ClearDevice()",
                    ex) );
                throw ex;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.ClearDevice()",
                "Exit") );
        }

        /// <summary>
        /// Stores the new board and addresses before opening, so the properties reflect them even
        /// if creation then fails. A device that is already open is closed first, so only one
        /// driver object is held at a time.
        /// </summary>
        public void Open( int bdID, byte primAddr, byte scndAddr )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open(int bdID, byte primAddr, byte scndAddr)",
                String.Format( "Entry, bdID = {0}, primAddr = {1}, scndAddr = {2}",
                bdID, primAddr, scndAddr) ) );

            BoardID = bdID;
            PrimAddress = primAddr;
            ScndAddress = scndAddr;

            if( IsOpen() )
            {
                Close();
            }

            // Constructs the driver device with board, primary and secondary address as
            // constructor arguments; a constructor failure surfaces from Activator as its own
            // wrapper exception, not unwrapped here.
            gpibDevice = Activator.CreateInstance( gpibType, new object[] {
                bdID, primAddr, scndAddr} );

            if( gpibDevice == null )
            {
                Exception ex = new Exception( "Open GPIB device("
                    + BoardID + "," + PrimAddress + "," + ScndAddress + ") failed." );
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.Open(int bdID, byte primAddr, byte scndAddr)",
                    ex) );
                throw ex;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_USER_MESSAGE,
                "NIGPIB.Open(int bdID, byte primAddr, byte scndAddr)",
                String.Format( "Opened, boardID = {0}, primAddress = {1}, scndAddress = {2}",
                boardID, primAddress, scndAddress) ) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open(int bdID, byte primAddr, byte scndAddr)",
                "Exit") );
        }

        /// <summary>
        /// Opens on demand, then returns the status value from the driver's SerialPoll, cast to
        /// Int16.
        /// </summary>
        public Int16 SerialPoll()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.SerialPoll()",
                "Entry") );

            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                try
                {
                    Int16 val = ( Int16 )gpibType.InvokeMember( "SerialPoll",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, null );

                    Log.Add( new Message(
                        MessageType.HW_INTERFACE_RAW_DATA_READ,
                        "NIGPIB.SerialPoll()",
                        val) );

                    Log.Add( new Message(
                        MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                        "NIGPIB.SerialPoll()",
                        "Exit") );

                    return val;
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch( Exception ex )
            {
                ex.Source = "SerialPoll " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.SerialPoll()",
                    ex) );
                throw ex;
            }
        }

        /// <summary>
        /// When a device is open, the getter reads the driver's integer timeout code and converts
        /// it back, so the result is the upper bound of the code's range (250 ms set becomes 300 ms
        /// read). When closed, it returns the cached value.
        /// </summary>
        public TimeSpan IOTimeout
        {
            get
            {
                if( IsOpen() )
                {
                    try
                    {
                        System.Reflection.PropertyInfo ioInfo = gpibType.GetProperty( "IOTimeout" );

                        this.ioTimeout = ConvertTimeout(( int )ioInfo.GetValue( gpibDevice, null ) );
                    }
                    catch( Exception ex )
                    {
                        if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                            ex.InnerException != null )
                        {
                            Log.Add( new Message(
                                MessageType.HW_INTERFACE_EXCEPTION,
                                "NIGPIB.IOTimeout",
                                ex.InnerException) );
                            throw ex.InnerException;
                        }
                        else
                        {
                            Log.Add( new Message(
                                MessageType.HW_INTERFACE_EXCEPTION,
                                "NIGPIB.IOTimeout",
                                ex) );
                            throw ex;
                        }
                    }
                }

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.IOTimeout get",
                    this.ioTimeout.TotalMilliseconds + "ms") );

                return this.ioTimeout;
            }
            set
            {
                // The value is cached first, so on a closed device it is kept; Open(object) pushes
                // its own timeout through this setter once the device exists, while Open() and
                // Open(int, byte, byte) do not apply the cached value.
                this.ioTimeout = value;

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.IOTimeout set",
                    this.ioTimeout.TotalMilliseconds + "ms") );

                if( IsOpen() )
                {
                    try
                    {
                        System.Reflection.PropertyInfo ioInfo = gpibType.GetProperty( "IOTimeout" );

                        // The driver property is set with the integer code, not the TimeSpan, e.g.
                        // 2 s becomes code 12.
                        ioInfo.SetValue( gpibDevice, ConvertTimeout( this.ioTimeout ), null );
                    }
                    catch( Exception ex )
                    {
                        if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                            ex.InnerException != null )
                        {
                            Log.Add( new Message(
                                MessageType.HW_INTERFACE_EXCEPTION,
                                "NIGPIB.IOTimeout",
                                ex.InnerException) );
                            throw ex.InnerException;
                        }
                        else
                        {
                            Log.Add( new Message(
                                MessageType.HW_INTERFACE_EXCEPTION,
                                "NIGPIB.IOTimeout",
                                ex) );
                            throw ex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to count bytes through the driver's ReadByteArray, opening the device first if
        /// needed; the returned array is logged as raw data only when the call succeeds.
        /// </summary>
        public byte[] Read( int count )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Read(int count)",
                String.Format( "Entry, count = {0}", count) ) );

            byte[] data = null;
            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                try
                {
                    data = ( byte[] )gpibType.InvokeMember( "ReadByteArray",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null, gpibDevice, new object[] {
                        count} );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_RAW_DATA_READ,
                    "NIGPIB.Read(int count)",
                    data ) );

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.Read(int count)",
                    "Exit") );

                return data;
            }
            catch( Exception ex )
            {
                ex.Source = "Read " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.Read(int count)",
                    ex) );
                throw ex;
            }
        }

        /// <summary>
        /// GPIB has no count of waiting bytes.
        /// </summary>
        public int GetAvailableBytes()
        {
            throw new NotSupportedException("NIGPIB.GetAvailableBytes(): GPIB has no count of waiting bytes.");
        }

        /// <summary>
        /// Delegates to Read(1), which also logs the byte as raw data, so a successful call logs it
        /// twice. A failure inside Read gets both prefixes, e.g. Source "ReadByte Read NI4882".
        /// </summary>
        public byte ReadByte()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.ReadByte()",
                "Entry") );

            byte[] data = null;
            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                data = Read( 1 );
                if( data != null )
                {
                    Log.Add( new Message(
                        MessageType.HW_INTERFACE_RAW_DATA_READ,
                        "NIGPIB.ReadByte()",
                        data ) );

                    Log.Add( new Message(
                        MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                        "NIGPIB.ReadByte()",
                        "Exit") );

                    // An empty array from the driver makes this index throw, which the catch below
                    // tags and rethrows like any other failure.
                    return data[ 0 ];
                }
                else
                {
                    throw new Exception( "Null byte received." );
                }
            }
            catch( Exception ex )
            {
                ex.Source = "ReadByte " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.ReadByte()",
                    ex) );
                throw ex;
            }
        }

        /// <summary>
        /// Reads through the driver's parameterless ReadString, then rewrites CR and LF as the
        /// two-character texts \r and \n before logging and returning, so callers never receive raw
        /// line-end characters.
        /// </summary>
        public string ReadString()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.ReadString()",
                "Entry") );

            string data = null;
            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                try
                {
                    data = ( string )gpibType.InvokeMember( "ReadString",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, null );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }

                // A null string from the driver makes this replacement throw, which is then tagged
                // and logged by the outer catch.
                data = InsertCommonEscapeSequences( data );
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_RAW_DATA_READ,
                    "NIGPIB.ReadString()",
                    data ) );

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.ReadString()",
                    "Exit") );

                return data;
            }
            catch( Exception ex )
            {
                ex.Source = "ReadString " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.ReadString()",
                    ex) );
                throw ex;
            }
        }

        /// <summary>
        /// Same as ReadString() but passes count to the driver's ReadString overload that takes a
        /// length limit.
        /// </summary>
        public string ReadString( int count )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.ReadString(int count)",
                String.Format( "Entry, count = {0}",
                count) ) );

            string data = null;
            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                try
                {
                    data = ( string )gpibType.InvokeMember( "ReadString",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, new object[] {
                            count} );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }

                data = InsertCommonEscapeSequences( data );
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_RAW_DATA_READ,
                    "NIGPIB.ReadString(int count)",
                    data ) );

                Log.Add( new Message(
                    MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                    "NIGPIB.ReadString(int count)",
                    "Exit") );

                return data;
            }
            catch( Exception ex )
            {
                ex.Source = "ReadString " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.ReadString(int count)",
                    ex) );
                throw ex;
            }
        }

        /// <summary>
        /// Behaves exactly like ReadString(int), including the escape conversion and the logging
        /// names.
        /// </summary>
        public string ReadStringBlock(int count)
        {
            return ReadString(count);
        }

        /// <summary>
        /// Sends the bytes unchanged through the driver's Write overload chosen by the byte-array
        /// argument; the raw-data log entry is written only after the write succeeded.
        /// </summary>
        public void Write( byte[] data )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Write(byte[] data)",
                "Entry") );

            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                try
                {
                    gpibType.InvokeMember( "Write",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, new object[] { data } );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch( Exception ex )
            {
                ex.Source = "Write " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.Write(byte[] data)",
                    ex) );
                throw ex;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_RAW_DATA_WRITE,
                "NIGPIB.Write(byte[] data)",
                data) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Write(byte[] data)",
                "Exit") );
        }

        /// <summary>
        /// Wraps the single byte in a one-element array so it goes through the same byte-array
        /// Write as Write(byte[]).
        /// </summary>
        public void WriteByte( byte data )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.WriteByte(byte data)",
                "Entry") );

            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                byte[] buffer = new byte[ 1 ];
                buffer[ 0 ] = data;

                try
                {
                    gpibType.InvokeMember( "Write",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, new object[] { 
                            buffer } );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch( Exception ex )
            {
                ex.Source = "WriteByte " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.WriteByte(byte data)",
                    ex) );
                throw ex;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_RAW_DATA_WRITE,
                "NIGPIB.WriteByte(byte data)",
                data) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.WriteByte(byte data)",
                "Exit") );
        }

        /// <summary>
        /// Converts the two-character texts \n and \r into LF and CR before sending, e.g. the typed
        /// text "*RST\n" is sent with a real line feed; the string overload of the driver's Write
        /// is picked by the argument type.
        /// </summary>
        public void WriteString( string data )
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.WriteString(string data)",
                "Entry") );

            try
            {
                if( !IsOpen() )
                {
                    Open();
                }

                string replacement = ReplaceCommonEscapeSequences( data );
                try
                {
                    gpibType.InvokeMember( "Write",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, new object[] { 
                            replacement } );
                }
                catch( Exception ex )
                {
                    if( ex.Message == "Exception has been thrown by the target of an invocation." &&
                        ex.InnerException != null )
                    {
                        throw ex.InnerException;
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch( Exception ex )
            {
                ex.Source = "WriteString " + ex.Source;
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.WriteString(string data)",
                    ex) );
                throw ex;
            }

            // Logs the caller's text as given, before escape replacement, so the log shows \n
            // rather than a line break.
            Log.Add( new Message(
                MessageType.HW_INTERFACE_RAW_DATA_WRITE,
                "NIGPIB.WriteString(string data)",
                data) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.WriteString(string data)",
                "Exit") );
        }

        public bool IsOpen()
        {
            bool retval = ( gpibDevice != null ) ;
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.IsOpen()",
                "retval = " + retval) );
            return retval;
        }

        /// <summary>
        /// Creates the device from the current BoardID, PrimAddress and ScndAddress. Unlike the
        /// other overloads it does not close a held device first; callers in this class reach it
        /// only after IsOpen returned false.
        /// </summary>
        public void Open()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open()",
                "Entry") );

            gpibDevice = Activator.CreateInstance( gpibType, new object[] {
                BoardID, PrimAddress, ScndAddress} );

            if( gpibDevice == null )
            {
                Exception ex = new Exception( "Open GPIB device("
                    + boardID + "," + PrimAddress + "," + ScndAddress + ") failed." );
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.Open()",
                    ex) );
                throw ex;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_USER_MESSAGE,
                "NIGPIB.Open()",
                String.Format( "Opened, boardID = {0}, primAddress = {1}, scndAddress = {2}",
                boardID, primAddress, scndAddress) ) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open()",
                "Exit") );
        }

        /// <summary>
        /// Disposes the driver device through reflection and then forgets it; calling it when
        /// nothing is open only logs.
        /// </summary>
        public void Close()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Close()",
                "Entry") );

            if( IsOpen() )
            {
                try
                {
                    gpibType.InvokeMember( "Dispose",
                        System.Reflection.BindingFlags.InvokeMethod,
                        null, gpibDevice, null );
                }
                catch( Exception e )
                {
                    if( e.Message == "Exception has been thrown by the target of an invocation." &&
                        e.InnerException != null )
                    {
                        Log.Add( new Message(
                            MessageType.HW_INTERFACE_EXCEPTION,
                            "NIGPIB.Close()",
                            e.InnerException) );
                        // Throwing here skips the null assignment below, so after a failed Dispose
                        // the instance still holds the device and IsOpen stays true.
                        throw e.InnerException;
                    }
                    else
                    {
                        Log.Add( new Message(
                            MessageType.HW_INTERFACE_EXCEPTION,
                            "NIGPIB.Close()",
                            e) );
                        throw e;
                    }
                }
                gpibDevice = null;
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_USER_MESSAGE,
                "NIGPIB.Close()",
                "Closed") );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Close()",
                "Exit") );
        }

        /// <summary>
        /// Disposal only closes the device; the loaded driver assembly stays loaded.
        /// </summary>
        public void Dispose()
        {
            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Dispose()",
                "Entry") );

            Close();

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Dispose()",
                "Disposed") );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Dispose()",
                "Exit") );
        }

        /// <summary>
        /// Accepts either a TimeSpan or a boxed int driver timeout code, e.g. 13 becomes 10 s; any
        /// other argument type makes the unboxing cast throw InvalidCastException before anything
        /// is logged or opened.
        /// </summary>
        public void Open( object timeoutValue )
        {
            TimeSpan timeout;
            if( timeoutValue is TimeSpan )
            {
                timeout = ( TimeSpan )timeoutValue;
            }
            else
            {
                timeout = ConvertTimeout( ( int )timeoutValue );
            }

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open(object timeoutValue)",
                String.Format( "Entry, timeout = {0}ms", timeout.TotalMilliseconds) ) );

            // Reopens from scratch with the current address properties, closing any device already
            // held.
            if( IsOpen() )
            {
                Close();
            }

            gpibDevice = Activator.CreateInstance( gpibType, new object[] {
                BoardID, PrimAddress, ScndAddress} );

            if( gpibDevice == null )
            {
                Exception ex = new Exception( "Open GPIB device("
                    + BoardID + "," + PrimAddress + "," + ScndAddress + ") failed." );
                Log.Add( new Message(
                    MessageType.HW_INTERFACE_EXCEPTION,
                    "NIGPIB.Open(object timeoutValue)",
                    ex) );
                throw ex;
            }

            // Set only after the device exists, so the setter passes the timeout on to the driver
            // and does not just cache it.
            IOTimeout = timeout;
            
            Log.Add( new Message(
                MessageType.HW_INTERFACE_USER_MESSAGE,
                "NIGPIB.Open(object timeoutValue)",
                String.Format( "Opened, boardID = {0}, primAddress = {1}, scndAddress = {2}",
                boardID, primAddress, scndAddress) ) );

            Log.Add( new Message(
                MessageType.HW_INTERFACE_VERBOSE_USER_MESSAGE,
                "NIGPIB.Open(object timeoutValue)",
                "Exit") );
        }

        /// <summary>
        /// Maps a duration onto the driver's 0 to 17 code scale by taking the first upper bound it
        /// does not exceed, bounds stepping 1, 3, 10 from 0.01 ms to 300000 ms. Examples: 250 ms
        /// gives 10, 0.5 ms gives 5, anything at or below zero gives 0, and anything above 300000
        /// ms gives 17.
        /// </summary>
        private int ConvertTimeout( TimeSpan timeout )
        {
            // Convert TimeSpan object to NI GPIB Timeout value
            int retval = 0;
            double milliseconds = timeout.TotalMilliseconds;
            if( milliseconds <= 0.0 )
            {
                retval = 0;
            }
            else if( milliseconds <= 0.01 )
            {
                retval = 1;
            }
            else if( milliseconds <= 0.03 )
            {
                retval = 2;
            }
            else if( milliseconds <= 0.1 )
            {
                retval = 3;
            }
            else if( milliseconds <= 0.3 )
            {
                retval = 4;
            }
            else if( milliseconds <= 1 )
            {
                retval = 5;
            }
            else if( milliseconds <= 3 )
            {
                retval = 6;
            }
            else if( milliseconds <= 10 )
            {
                retval = 7;
            }
            else if( milliseconds <= 30 )
            {
                retval = 8;
            }
            else if( milliseconds <= 100 )
            {
                retval = 9;
            }
            else if( milliseconds <= 300 )
            {
                retval = 10;
            }
            else if( milliseconds <= 1000 )
            {
                retval = 11;
            }
            else if( milliseconds <= 3000 )
            {
                retval = 12;
            }
            else if( milliseconds <= 10000 )
            {
                retval = 13;
            }
            else if( milliseconds <= 30000 )
            {
                retval = 14;
            }
            else if( milliseconds <= 100000 )
            {
                retval = 15;
            }
            else if( milliseconds <= 300000 )
            {
                retval = 16;
            }
            else
            {
                retval = 17;
            }
            return retval;
        }

        /// <summary>
        /// Inverse of the other overload: each code maps to the upper bound of its range, so a
        /// round trip rounds up, e.g. 250 ms to code 10 to 300 ms. Code 17 maps to 1000 s.
        /// </summary>
        private TimeSpan ConvertTimeout( int timeout )
        {
            // Convert NI GPIB Timeout value to TimeSpan object
            if( timeout == 17 )
            {
                return new TimeSpan( 0, 0, 1000 );
            }
            else if( timeout == 16 )
            {
                return new TimeSpan( 0, 0, 300 );
            }
            else if( timeout == 15 )
            {
                return new TimeSpan( 0, 0, 100 );
            }
            else if( timeout == 14 )
            {
                return new TimeSpan( 0, 0, 30 );
            }
            else if( timeout == 13 )
            {
                return new TimeSpan( 0, 0, 10 );
            }
            else if( timeout == 12 )
            {
                return new TimeSpan( 0, 0, 3 );
            }
            else if( timeout == 11 )
            {
                return new TimeSpan( 0, 0, 1 );
            }
            else if( timeout == 10 )
            {
                return new TimeSpan( 0, 0, 0, 0, 300 );
            }
            else if( timeout == 9 )
            {
                return new TimeSpan( 0, 0, 0, 0, 100 );
            }
            else if( timeout == 8 )
            {
                return new TimeSpan( 0, 0, 0, 0, 30 );
            }
            else if( timeout == 7 )
            {
                return new TimeSpan( 0, 0, 0, 0, 10 );
            }
            else if( timeout == 6 )
            {
                return new TimeSpan( 0, 0, 0, 0, 3 );
            }
            else if( timeout == 5 )
            {
                return new TimeSpan( 0, 0, 0, 0, 1 );
            }
            else if( timeout == 4 )
            {
                // These use the TimeSpan constructor that takes ticks of 100 ns: 3000 ticks is 0.3
                // ms, matching the 0.3 ms bound for code 4 above.
                return new TimeSpan( 3000 );
            }
            else if( timeout == 3 )
            {
                return new TimeSpan( 1000 );
            }
            else if( timeout == 2 )
            {
                return new TimeSpan( 300 );
            }
            else if( timeout == 1 )
            {
                return new TimeSpan( 100 );
            }
            else if( timeout == 0 )
            {
                return new TimeSpan( 0 );
            }
            else
            {
                // Any code outside 0 to 17, including negatives, is read as zero duration.
                return new TimeSpan( 0 );
            }
        }

        /// <summary>
        /// Turns the typed two-character sequences backslash-n and backslash-r into real LF and CR;
        /// other backslash sequences pass through unchanged. Throws on a null string.
        /// </summary>
        private string ReplaceCommonEscapeSequences( string str )
        {
            return str.Replace( "\\n", "\n" ).Replace( "\\r", "\r" );
        }

        private string InsertCommonEscapeSequences( string str )
        {
            // Exact reverse of ReplaceCommonEscapeSequences for LF and CR, so a reply ending in CR
            // LF comes back ending with the visible text \r\n.
            return str.Replace( "\n", "\\n" ).Replace( "\r", "\\r" );
        }
    }
}
