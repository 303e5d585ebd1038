/*
 * Drives a GPIB instrument through the NationalInstruments.NI4882 Device class without a
 * compile-time reference: the constructor finds and loads the assembly, and each operation calls
 * Device members by reflection on gpibDevice. A null gpibDevice means closed, and reads, writes
 * and serial polls open the device on demand from the stored BoardID, PrimAddress and ScndAddress.
 * A timeout or buffer size set by a caller is cached with a flag, so the parameterless Open
 * reapplies it to each new Device. Text crossing the bus is translated between real CR/LF and the
 * two-character escapes \n and \r. Library exceptions are rethrown with the failing method's name
 * prefixed to Source.
 */
using System;
using System.Reflection;
using System.IO;

namespace RALNOZA.GPIB
{
  public class NIGPIB
  {
    /// <summary>
    /// Set once by LoadNI4884Assembly and used for every reflective call.
    /// </summary>
    private Type gpibType = null;
    /// <summary>
    /// The live Device instance, or null when closed; IsOpen tests only this field.
    /// </summary>
    private object gpibDevice = null;
    private int boardID;
    private byte primAddress;
    private byte scndAddress;
    private TimeSpan ioTimeout;
    private int nDefaultBufferSize;
    /// <summary>
    /// Record whether a caller has set a timeout or buffer size, so Open() reapplies only values
    /// actually chosen rather than field defaults.
    /// </summary>
    private bool ioTimeoutSet = false;
    private bool bufferSizeSet = false;
    /// <summary>
    /// Path of the assembly chosen by LoadNI4884Assembly, exposed through GPIBFilenameLoaded.
    /// </summary>
    private string gpibFilenameLoaded = "";

    public int BoardID
    {
      get { return boardID; }
      set { boardID = value; }
    }

    public byte PrimAddress
    {
      get { return primAddress; }
      set { primAddress = value;}
    }
        
    public byte ScndAddress
    {
      get { return scndAddress; }
      set { scndAddress = value; }
    }

    public string GPIBFilenameLoaded
    {
      get
      {
        return gpibFilenameLoaded;
      }
    }

    /// <summary>
    /// When open, the getter reads the device's integer IOTimeout code, converts it back with
    /// ConvertTimeout(int) and refreshes the cache; when closed it returns the last cached value.
    /// </summary>
    public TimeSpan IOTimeout
    {
      get
      {
        if (IsOpen())
        {
          PropertyInfo pInfo = gpibType.GetProperty("IOTimeout");
          ioTimeout = ConvertTimeout((int)pInfo.GetValue(gpibDevice, null));
        }
        return ioTimeout;
      }
      // The setter always caches and flags the value, and pushes the code from
      // ConvertTimeout(TimeSpan) only when a device exists; otherwise Open() applies it later.
      set
      {
        ioTimeout = value;
        ioTimeoutSet = true;
        if (IsOpen())
        {
          PropertyInfo pInfo = gpibType.GetProperty("IOTimeout");
          pInfo.SetValue(gpibDevice, ConvertTimeout(ioTimeout), null);
        }
      }
    }

    /// <summary>
    /// Works like IOTimeout but with no conversion: the integer is passed straight through to the
    /// device property.
    /// </summary>
    public int DefaultBufferSize
    {
       get
       {
         if (IsOpen())
         {
           PropertyInfo pInfo = gpibType.GetProperty("DefaultBufferSize");
           nDefaultBufferSize = (int)pInfo.GetValue(gpibDevice, null);
         }
         return nDefaultBufferSize;
       }
       set
       {
         nDefaultBufferSize = value;
         bufferSizeSet = true;
         if (IsOpen())
         {
           PropertyInfo pInfo = gpibType.GetProperty("DefaultBufferSize");
           pInfo.SetValue(gpibDevice, nDefaultBufferSize, null);
         }
       }
    }

    /// <summary>
    /// Every constructor loads the assembly first, so construction fails if it cannot be loaded;
    /// this one defaults to board 0, primary address 0x1f and secondary 0.
    /// </summary>
    public NIGPIB()
    {
      LoadNI4884Assembly();
      BoardID = 0;
      PrimAddress = 0x1f;
      ScndAddress = 0x00;
    }

    public NIGPIB(int boardID, byte primAddress, byte sndAddr)
    {
      LoadNI4884Assembly();
      BoardID = boardID;
      PrimAddress = primAddress;
      ScndAddress = sndAddr;
    }

    public NIGPIB(byte primAddress)
    {
      LoadNI4884Assembly();
      BoardID = 0;
      PrimAddress = primAddress;
      ScndAddress = 0x00;
    }

    public NIGPIB(int boardID, byte primAddress)
    {
      LoadNI4884Assembly();
      BoardID = boardID;
      PrimAddress = primAddress;
      ScndAddress = 0x00;
    }

    /// <summary>
    /// Chooses which NI4882 assembly to load: a file named by NIGPIB_FILENAME_OVERRIDE wins if it
    /// exists, otherwise the highest-versioned DLL found under the GAC_32 and GAC_MSIL folders of
    /// the Windows assembly directory.
    /// </summary>
    private void LoadNI4884Assembly()
    {
      Assembly assem;
      string filenameToLoad = "";
      string gpibFilenameOverride = Environment.GetEnvironmentVariable("NIGPIB_FILENAME_OVERRIDE");
      // File.Exists returns false for an unset variable (null), which sends the search to the GAC
      // folders.
      if (File.Exists(gpibFilenameOverride))
      {
        filenameToLoad = gpibFilenameOverride;
      }
      else
      {
        string windir = Environment.GetEnvironmentVariable("windir");
        string[] gacDirs = { "GAC_32", "GAC_MSIL" };
        // new Version() is 0.0, so the first DLL that loads with any real version replaces it.
        Version latest = new Version();

        foreach (string gacDir in gacDirs)
        {
          string fullPath = windir + @"\assembly\" + gacDir + @"\NationalInstruments.NI4882\";
          string[] gpibDLLs = null;
          try
          {
            // A missing folder makes GetFiles throw; that folder is skipped and the other one is
            // still searched.
            gpibDLLs = Directory.GetFiles(fullPath, "*.dll", SearchOption.AllDirectories);
          }
          catch (Exception)
          {
            continue;
          }

          foreach (string gpibDLL in gpibDLLs)
          {
            // DLLs that fail to load are ignored; with equal versions the first one found is kept
            // because the comparison is strict.
            try
            {
              assem = Assembly.LoadFile(gpibDLL);
              if (assem.GetName().Version > latest)
              {
                latest = assem.GetName().Version;
                filenameToLoad = gpibDLL;
              }
            }
            catch (Exception)
            { }
          }
        }
      }

      // If neither search found a file, filenameToLoad is still the empty string here.
      assem = Assembly.LoadFile(filenameToLoad);
      // The Device class looked up by its full name; every later reflective call depends on it.
      gpibType = assem.GetType("NationalInstruments.NI4882.Device");

      gpibFilenameLoaded = filenameToLoad;
    }

    /// <summary>
    /// Unlike the read and write methods this does not open on demand; it does nothing while
    /// closed.
    /// </summary>
    public void ClearDevice()
    {
      try
      {
        if (gpibDevice != null)
        {
          gpibType.InvokeMember("Clear",
                          BindingFlags.InvokeMethod,
                          null,
                          gpibDevice,
                          null);
        }
      }
      catch (Exception ex)
      {
        ex.Source = "ClearDevice " + ex.Source;
        throw ex;
      }
    }

    /// <summary>
    /// Replaces any open device, opens one at the given addresses with a timeout given as a 0-17
    /// code, and returns the instrument's *IDN? reply in DeviceName. The code passes through
    /// ConvertTimeout(int) to a TimeSpan and back through the IOTimeout setter, so code 11 becomes
    /// 1 s and is stored as code 11. It does not update BoardID, PrimAddress or ScndAddress, so a
    /// later on-demand Open() uses whatever those held before.
    /// </summary>
    public void OpenGPIB(byte boardID, byte primAddr, byte scndAddr, int timeoutValue, out string DeviceName)
    {
      if (IsOpen())
      {
        Close();
      }
      gpibDevice = Activator.CreateInstance(gpibType, boardID, primAddr, scndAddr);       
      if (gpibDevice == null)
      {
        throw new Exception("Open GPIB device(" + BoardID + "," + primAddr + "," + scndAddr + ") failed.");
      }
      TimeSpan ts = ConvertTimeout(timeoutValue);
      IOTimeout = ts;

      WriteString("*IDN?");
      string tmp = ReadString();
      DeviceName = tmp;
    }

    /// <summary>
    /// Stores the addresses first so later on-demand reopening targets the same device, then
    /// replaces any open one. Unlike Open() it does not reapply a cached timeout or buffer size, so
    /// those must be set after this call, as CallBox_Init does with DefaultBufferSize.
    /// </summary>
    public void Open(int bdID, byte primAddr, byte scndAddr)
    {
      BoardID = bdID;
      PrimAddress = primAddr;
      ScndAddress = scndAddr;
      if (IsOpen())
      {
        Close();
      }
      gpibDevice = Activator.CreateInstance(gpibType, bdID, primAddr, scndAddr);
      if (gpibType == null)
      {
        throw new Exception("Open GPIB device(" + BoardID + "," + PrimAddress + "," + ScndAddress + ") failed.");
      }
    }

    /// <summary>
    /// Rounds a timeout up to the smallest step of a 10/30/100/300 series from 10 µs to 1000 s and
    /// returns its code 0-17, in TimeoutValue order; 250 ms gives code 10 (300 ms), zero or
    /// negative gives 0, and anything over 300 s gives 17.
    /// </summary>
    private int ConvertTimeout(TimeSpan timeout)
    {
      int retVal = 0;
      double timeoutMs = timeout.TotalMilliseconds;
      if (timeoutMs <= 0) retVal = 0;
      else if (timeoutMs <= 0.01) retVal = 1;
      else if (timeoutMs <= 0.03) retVal = 2;
      else if (timeoutMs <= 0.1) retVal = 3;
      else if (timeoutMs <= 0.3) retVal = 4;
      else if (timeoutMs <= 1.0) retVal = 5;
      else if (timeoutMs <= 3.0) retVal = 6;
      else if (timeoutMs <= 10.0) retVal = 7;
      else if (timeoutMs <= 30.0) retVal = 8;
      else if (timeoutMs <= 100.0) retVal = 9;
      else if (timeoutMs <= 300.0) retVal = 10;
      else if (timeoutMs <= 1000.0) retVal = 11;
      else if (timeoutMs <= 3000.0) retVal = 12;
      else if (timeoutMs <= 10000.0) retVal = 13;
      else if (timeoutMs <= 30000.0) retVal = 14;
      else if (timeoutMs <= 100000.0) retVal = 15;
      else if (timeoutMs <= 300000.0) retVal = 16;
      else retVal = 17;

      return retVal;
    }

    /// <summary>
    /// Inverse of the code table; codes 1-4 use TimeSpan ticks of 100 ns, so new TimeSpan(100) is
    /// 10 µs and new TimeSpan(3000) is 300 µs. Codes outside 0-17 become a zero timeout.
    /// </summary>
    private TimeSpan ConvertTimeout(int timeout)
    {
      if (timeout == 17) return new TimeSpan(0, 0, 1000);
      if (timeout == 16) return new TimeSpan(0, 0, 300);
      if (timeout == 15) return new TimeSpan(0, 0, 100);
      if (timeout == 14) return new TimeSpan(0, 0, 30);
      if (timeout == 13) return new TimeSpan(0, 0, 10);
      if (timeout == 12) return new TimeSpan(0, 0, 3);
      if (timeout == 11) return new TimeSpan(0, 0, 1);
      if (timeout == 10) return new TimeSpan(0, 0, 0, 0, 300);
      if (timeout == 9) return new TimeSpan(0, 0, 0, 0, 100);
      if (timeout == 8) return new TimeSpan(0, 0, 0, 0, 30);
      if (timeout == 7) return new TimeSpan(0, 0, 0, 0, 10);
      if (timeout == 6) return new TimeSpan(0, 0, 0, 0, 3);
      if (timeout == 5) return new TimeSpan(0, 0, 0, 0, 1);
      if (timeout == 4) return new TimeSpan(3000);
      if (timeout == 3) return new TimeSpan(1000);
      if (timeout == 2) return new TimeSpan(300);
      if (timeout == 1) return new TimeSpan(100);
      if (timeout == 0) return new TimeSpan(0);
      return new TimeSpan(0);
    }

    /// <summary>
    /// Turns the two-character text \n and \r into a real newline and carriage return, so
    /// WriteString callers can write terminators as escape text.
    /// </summary>
    private string ReplaceCommonEscapeSequences (string str)
    {
      return str.Replace("\\n", "\n").Replace("\\r", "\r");
    }

    /// <summary>
    /// Reverse of ReplaceCommonEscapeSequences, applied to replies so terminators show up as
    /// visible \n and \r text.
    /// </summary>
    private string InsertCommonEscapeSequences (string str)
    {
      return str.Replace("\n", "\\n").Replace("\r", "\\r");
    }

    /// <summary>
    /// Asks Device.ReadByteArray for count bytes, opening on demand first.
    /// </summary>
    public byte[] Read(int count)
    {
      byte[] retArr = null;
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        retArr = (byte[])gpibType.InvokeMember("ReadByteArray",
                                           BindingFlags.InvokeMethod,
                                           null,
                                           gpibDevice,
                                           new object[] { (int)count });
      }
      catch (Exception ex)
      {
        ex.Source = "Read " + ex.Source;
        throw ex;
      }

      return retArr;
    }

    /// <summary>
    /// Reads one byte through Read(1); because Read also catches and relabels, a failure there
    /// reaches the caller with Source starting "ReadByte Read ".
    /// </summary>
    public byte ReadByte()
    {
      byte[] data = null;
      try
      {
        if (!IsOpen())
        {
          Open();
        }        
        data = Read(1);
        if (data != null)
        {
          return data[0];
        }
        else
        {
          throw new Exception("Null byte received.");
        }
      }
      catch (Exception ex)
      {
        ex.Source = "ReadByte " + ex.Source;
        throw ex;
      }
    }

    /// <summary>
    /// A reply ending in a newline comes back ending in the two characters backslash and n instead
    /// of the control character.
    /// </summary>
    public string ReadString()
    {
      string str = null;
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        str = (string)gpibType.InvokeMember("ReadString",
                                        BindingFlags.InvokeMethod,
                                        null,
                                        gpibDevice,
                                        null);
      }
      catch (Exception ex)
      {
        ex.Source = "ReadString " + ex.Source;
        throw ex;
      }
      str = InsertCommonEscapeSequences(str);
      return str;
    }

    /// <summary>
    /// Same read as ReadString(), then parsed with the invariant culture; a reply that is still not
    /// a number makes double.Parse throw outside the try block, with no Source prefix.
    /// </summary>
    public double ReadNumeric()
    {
        string str = null;
        try
        {
            if (!IsOpen())
            {
                Open();
            }
            str = (string)gpibType.InvokeMember("ReadString",
                                            BindingFlags.InvokeMethod,
                                            null,
                                            gpibDevice,
                                            null);
        }
        catch (Exception ex)
        {
            ex.Source = "ReadString " + ex.Source;
            throw ex;
        }
        str = InsertCommonEscapeSequences(str);
        // Strips the escaped newline and carriage return added above so that double.Parse sees only the number.
        double result = double.Parse(str.Replace("\\n", "").Replace("\\r", ""), System.Globalization.CultureInfo.InvariantCulture);
        return result;
    }


    /// <summary>
    /// Passes count to the library's ReadString overload and escapes CR/LF the same way as
    /// ReadString().
    /// </summary>
    public string ReadString(int count)
    {
      string str = null;
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        str = (string)gpibType.InvokeMember("ReadString",
                                        BindingFlags.InvokeMethod,
                                        null,
                                        gpibDevice,
                                        new object[] { (int)count });
      }
      catch (Exception ex)
      {
        ex.Source = "ReadString " + ex.Source;
        throw ex;
      }
      str = InsertCommonEscapeSequences(str);
      return str;
    }

    /// <summary>
    /// With true, removes CR and LF both as real characters and as escape text, which
    /// CallBox_Function relies on before numeric parsing and splitting; with false it behaves like
    /// ReadString().
    /// </summary>
    public string ReadString(bool bRemoveCRLF)
    {
      string str = null;
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        str = (string)gpibType.InvokeMember("ReadString",
                                        BindingFlags.InvokeMethod,
                                        null,
                                        gpibDevice,
                                        null);
      }
      catch (Exception ex)
      {
        ex.Source = "ReadString " + ex.Source;
        throw ex;
      }
      if (bRemoveCRLF == true)
      {
        str = str.Replace("\\r", "").Replace("\r", "").Replace("\\n", "").Replace("\n", "");
      }
      else
      {
        str = InsertCommonEscapeSequences(str);
      }
      return str;
    }

    public void Write(byte[] data)
    {
      try
      {
        if (!IsOpen())
        {
          Open();        
        }
        gpibType.InvokeMember("Write",
                          BindingFlags.InvokeMethod,
                          null,
                          gpibDevice,
                          new object[] { data });
      }
      catch (Exception ex)
      {
        ex.Source = "Write " + ex.Source;
        throw ex;
      }
    }

    /// <summary>
    /// Wraps the byte in a one-element array and uses the same Write overload as Write(byte[]).
    /// </summary>
    public void WriteByte(byte data)
    {
      try
      {
        if (!IsOpen())
        {
          Open();
        }

        byte[] arr = new byte[1];
        arr[0] = data;
        gpibType.InvokeMember("Write",
                          BindingFlags.InvokeMethod,
                          null,
                          gpibDevice,
                          new object[] { arr });
      }
      catch (Exception ex)
      {
        ex.Source = "WriteByte " + ex.Source;
        throw ex;
      }
    }

    /// <summary>
    /// Converts escape text to real CR/LF, then calls Write with a string; InvokeMember picks the
    /// Device.Write overload matching the argument type, string here versus byte[] in Write.
    /// </summary>
    public void WriteString(string data)
    {
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        
        string str = ReplaceCommonEscapeSequences(data);
        gpibType.InvokeMember("Write",
                         BindingFlags.InvokeMethod,
                         null,
                         gpibDevice,
                         new object[] { str });
      }
      catch (Exception ex)
      {
        ex.Source = "WriteString " + ex.Source;
        throw ex;
      }
    }

    /// <summary>
    /// Only checks for a Device object and does not query the bus, so a disconnected instrument
    /// still reads as open.
    /// </summary>
    public bool IsOpen()
    {
      bool rtnVal = (gpibDevice != null);
      return rtnVal;
    }

    /// <summary>
    /// Creates a Device from the stored addresses without closing an existing one; within this
    /// class it is only called after IsOpen returns false. Cached timeout and buffer size are then
    /// reapplied through their setters, which push them to the new device.
    /// </summary>
    public void Open()
    {
      gpibDevice = Activator.CreateInstance(gpibType, BoardID, PrimAddress, ScndAddress);       
      if (gpibDevice == null)
      {
        throw new Exception("Open GPIB device(" + boardID + "," + PrimAddress + "," + ScndAddress + ") failed.");
      }
      if (ioTimeoutSet) IOTimeout = ioTimeout;
      if (bufferSizeSet) DefaultBufferSize = nDefaultBufferSize;
    }

    /// <summary>
    /// Disposes the library device and clears the field; if Dispose throws, the exception
    /// propagates before gpibDevice is cleared, so IsOpen stays true.
    /// </summary>
    public void Close()
    {
      try
      {
        if (IsOpen())
        {
          gpibType.InvokeMember("Dispose",
                            BindingFlags.InvokeMethod,
                            null,
                            gpibDevice,
                            null);
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      gpibDevice = null;
    }

    /// <summary>
    /// Same as Close; the object stays usable because the next read or write reopens it.
    /// </summary>
    public void Dispose()
    {
      Close();
    }

    /// <summary>
    /// Returns the status from Device.SerialPoll, opening on demand.
    /// </summary>
    public short SerialPoll()
    {
      try
      {
        if (!IsOpen())
        {
          Open();
        }
        short rtnVal = (short)gpibType.InvokeMember("SerialPoll",
                                                BindingFlags.InvokeMethod,
                                                null,
                                                gpibDevice,
                                                null);
        return rtnVal;
      }
      catch (Exception ex)
      {
        ex.Source = "SerialPoll " + ex.Source;
        throw ex;
      }
    }
  }//class NIGPIB
}//namespace RALNOZA.GPIB

/// <summary>
/// Names the 0-17 timeout codes used by ConvertTimeout, from None (0) to T1000s (17); it is
/// declared outside the namespace.
/// </summary>
enum TimeoutValue
{
  None,
  T10us,
  T30us,
  T100us,
  T300us,
  T1ms,
  T3ms,
  T10ms,
  T30ms,
  T100ms,
  T300ms,
  T1s,
  T3s,
  T10s,
  T30s,
  T100s,
  T300s,
  T1000s,
}
