using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.ZigBee;
using SELSATRO.CYNENIA.ZigBee.Packets;
using System.IO.Ports;


namespace SELSATRO.CYNENIA.ZigBee
{
  public enum ZigBeePacketDataType
  {
    Raw = 0,
    Command = 1,
    Event = 2,
    Request = 3,
    Indication = 4,
    Response = 5,
    Confirmation = 6,
    ResponseAsCommand = 7,
    Tabi20Command = 8,
    Tabi20Event = 9
  }

  /// <summary>
  /// Jallanor script commands for a serial ZigBee device; each handler sets the Jallanor result text and
  /// returns JALLANOR_OK or JALLANOR_ERROR.
  /// </summary>
  public class ZigBeeScripter : ScripterBase
  {
    private const int defaultResponseWaitTimeMs = 5000;
    private ZigBeeAPI zigBeeAPI;
    protected ZigBeePacketList zigBeePacketList;

    public ZigBeeScripter(ZigBeeAPI zigBeeAPI, ZigBeePacketList zigBeePacketList)
    {
      this.zigBeeAPI = zigBeeAPI;
      this.zigBeePacketList = zigBeePacketList;

      // Create a ModeAgnosticDataReceiver that will wrap the passed in APIBase and interface jallanor to it.
      this.modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(zigBeeAPI);

      // Need to add functions
      jallanorCommandMap.Add("ZigBee_OpenComPort", ZigBee_OpenComPort_Handler);
      jallanorCommandMap.Add("ZigBee_CloseComPort", ZigBee_CloseComPort_Handler);
      // The PHONETEST.TM interface specifies POKE/PEEK; not tVICOM's Vs_Poke/Vs_Peek.
      // Add handlers for both just to be safe.
      jallanorCommandMap.Add("VS_POKE", VS_POKE_Handler);
      jallanorCommandMap.Add("VS_Poke", VS_POKE_Handler);
      jallanorCommandMap.Add("VS_PEEK", VS_PEEK_Handler);
      jallanorCommandMap.Add("VS_Peek", VS_PEEK_Handler);
    }

    /// <summary>
    /// This will open a com port to a ZigBee device
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private JallanorResult ZigBee_OpenComPort_Handler(string[] args)
    {
      try
      {
        // Only three or four args open the port; any other count, or a fourth arg other than NONE
        // or HW (case-insensitive), opens nothing and returns JALLANOR_ERROR.
        if (args.Length == 3)
        {
          // Args = Com port number in string form, baud rate
          zigBeeAPI.OpenConnection(args[1], Int32.Parse(args[2]), Handshake.None);
        }
        else if (args.Length == 4)
        {
          // If the 4th arg is there, then is the handshake type (hardware or none.)
          if (args[3].ToUpper() == "NONE")
          {
            zigBeeAPI.OpenConnection(args[1], Int32.Parse(args[2]), Handshake.None);
          }
          else if (args[3].ToUpper() == "HW")
          {
            zigBeeAPI.OpenConnection(args[1], Int32.Parse(args[2]), Handshake.RequestToSend);
          }
          else
          {
            JallanorWrapper.SetResult(string.Format("Unknown handshake type {0}. Use NONE or HW.", args[3]));
            return JallanorResult.JALLANOR_ERROR;
          }
        }
        else
        {
          JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?ComPort? ?BaudRate? ?Handshake?", args[0]));
          return JallanorResult.JALLANOR_ERROR;
        }
      }
      catch (Exception ex)
      {
        JallanorWrapper.SetResult(string.Format("Caught exception open ZigBee port.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));
        return JallanorResult.JALLANOR_ERROR;
      }

      JallanorWrapper.SetResult("");
      return JallanorResult.JALLANOR_OK;
    }

    /// <summary>
    /// Closes the COM port connection to a ZigBee device
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private JallanorResult ZigBee_CloseComPort_Handler(string[] args)
    {
      try
      {
        zigBeeAPI.CloseConnection();
      }
      catch (Exception ex)
      {
        JallanorWrapper.SetResult(string.Format("Caught exception closing connection.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));
        return JallanorResult.JALLANOR_ERROR;
      }

      JallanorWrapper.SetResult("");
      return JallanorResult.JALLANOR_OK;
    }

    /// <summary>
    /// Sends a vs_poke to ZigBee enum.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private JallanorResult VS_POKE_Handler(string[] args)
    {
      VsPokeRequest req;

      try
      {
        // Five arguments after the command name are required; the Length argument is parsed but
        // not checked against the data.
        if (args.Length != 6)
        {
          JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?ElementSize? ?NumElements? ?Address? ?Length? ?Data? ...", args[0]));
          return JallanorResult.JALLANOR_ERROR;
        }

        if (!zigBeeAPI.IsConnectionOpen())
        {
          JallanorWrapper.SetResult("Connection closed");
          return JallanorResult.JALLANOR_ERROR;
        }

        req = new VsPokeRequest();
        req.UserFields.Elementsize = UInt32.Parse(args[1]);
        req.UserFields.Numelements = UInt32.Parse(args[2]);
        // The address is read as hex, while element size, count and length are decimal.
        req.UserFields.Address = Convert.ToUInt32(args[3], 16);
        req.UserFields.Datalength = UInt32.Parse(args[4]);
        // Spaces are stripped first so "0A 0B" and "0A0B" give the same bytes.
        string dataStr = args[5].Replace(" ", "");
        // Odd length is tested before any "0x" is removed; "0x0A0B" (six chars) passes and leaves
        // "0A0B", which has even length.
        if (dataStr.Length % 2 != 0)
        {
          JallanorWrapper.SetResult(string.Format("Wrong # of payLoad."));
          return JallanorResult.JALLANOR_ERROR;
        }
        if (dataStr.StartsWith("0x"))
        {
          dataStr = dataStr.Remove(0, 2);
        }
        
        // Each pair of hex digits becomes one element, e.g. "0A0B" gives {0x0A, 0x0B}; a non-hex
        // pair throws and reports the generic poke error.
        uint[] list = Enumerable.Range(0, dataStr.Length)
         .Where(x => x % 2 == 0)
         .Select(x => UInt32.Parse(dataStr.Substring(x, 2), System.Globalization.NumberStyles.HexNumber))
         .ToArray();

        // Clearing first keeps only this call's bytes in the request.
        req.UserFields.DataList.Clear();
        foreach (var item in list)
        {
          req.UserFields.DataList.Add(item);
        }
        
        // Poke sends and returns without waiting for any confirmation.
        zigBeeAPI.Send(req);
        JallanorWrapper.SetResult("");
      }
      catch (Exception)
      {
        // This exception could have come from anywhere if there was an error.
        JallanorWrapper.SetResult(string.Format("Error doing VS_POKE"));
        return JallanorResult.JALLANOR_ERROR;
      }
      return JallanorResult.JALLANOR_OK;
    }

    /// <summary>
    /// Peeks; as in gets an answer to "what are the contents of one or more variables in phone memory".
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    private JallanorResult VS_PEEK_Handler(string[] args)
    {
      int address = 0;

      if (args.Length != 4)
      {
        JallanorWrapper.SetResult(string.Format("Wrong # of arguments. Usage: {0} ?ElementSize? ?NumElements? ?Address? ", args[0]));
        return JallanorResult.JALLANOR_ERROR;
      }

      if (!zigBeeAPI.IsConnectionOpen())
      {
        JallanorWrapper.SetResult("Connection closed");
        return JallanorResult.JALLANOR_ERROR;
      }

      try
      {
        // The address is parsed as hex before sending, so a bad address gives its own error
        // message.
        address = Convert.ToInt32(args[3], 16);
      }
      catch (Exception)
      {
        JallanorWrapper.SetResult(string.Format("Error converting address {0} to an int", args[3]));
        return JallanorResult.JALLANOR_ERROR;
      }

      VsPeekRequest req;
      try
      {
        req = new VsPeekRequest();
        req.UserFields.Elementsize = UInt32.Parse(args[1]);
        req.UserFields.Numelements = UInt32.Parse(args[2]);
        // A hex value at or above 0x80000000 overflows Int32 and fails above; this cast only sees
        // non-negative values.
        req.UserFields.Address = (uint)address;
        zigBeeAPI.Send(req);
      }
      catch (Exception e)
      {
        JallanorWrapper.SetResult(string.Format("Caught exception sending peek byte, {0}.\r\nSource: {1}\r\nMessage: {2}", args[1], e.Source, e.Message));
        return JallanorResult.JALLANOR_ERROR;
      }

      // Receive the Vs_Peek confirmation.  A timeout here is an error because 
      // peek was called as a synchronous command.
      VsPeekConfirmation conf;
      try
      {
        // Blocks up to defaultResponseWaitTimeMs (5000 ms) for a matching confirmation; a timeout
        // or a wrong type surfaces as an exception here.
        conf = (VsPeekConfirmation)this.modeAgnosticDataReceiver.Receive(typeof(VsPeekConfirmation), defaultResponseWaitTimeMs);
      }
      catch (Exception e)
      {
        JallanorWrapper.SetResult(string.Format("Caught exception waiting for response to peek , {0}.\r\nSource: {1}\r\nMessage: {2}", args[1], e.Source, e.Message));
        return JallanorResult.JALLANOR_ERROR;
      }
      var returnValue = Conversions.UintListToByteArray(conf.UserFields.DataList,0);
      // The returned words are turned into bytes and then into hex text, which becomes the Jallanor
      // result.
      JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(returnValue,true));
      return JallanorResult.JALLANOR_OK;
    }
  }
}
