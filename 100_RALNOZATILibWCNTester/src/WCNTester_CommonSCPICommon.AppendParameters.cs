/*
 * Resets the WLAN side of the instrument and builds comma-separated parameter lists for command
 * text. WlanSystemPreset widens the stream I/O timeout for the length of the preset and waits for
 * the preset to complete. It restores the default timeout on every exit path, then sets frequency,
 * power and time units in the syntax chosen by _scpi2Cmw and _scpiForm. The Append* helpers only
 * write into a caller's StringBuilder and send nothing, so the caller writes any command header
 * first and sends the finished text afterwards. Each helper takes the number of values to write
 * from the set bits of a mask or from a count, may write that mask or count first, and may wrap
 * each value in single quotes. With arrays, the ActiveMask family takes the next entry for each
 * set bit, while the BitMask family takes the entry whose index equals the bit position.
 */
namespace RALNOZA.TILib.WCNTester
{
   using System;
   using System.Diagnostics;
   using System.Text;

   public partial class WCNTester_CommonSCPICommon : Instrument.StreamInstrument
   {
      // this rountine should be in WCNTester_WLAN class, but there's an ambiguity between SCPI & OLD syntax that caused WlanSystemPreset to have two functions
      protected void
         WlanSystemPreset(long timeMaxSec = 120)
      {
         // The steps run in a fixed order: clear the ":WLAN" error queue, send the preset and wait
         // under a temporary timeout, restore the default timeout, make one error-check call, then
         // set units. The unit commands come last, so they are sent only after the preset wait has
         // returned true. The trace line is written only when _scpiTraceEnabled is set and the
         // switch is at info level or above.
         if (_scpiTraceEnabled)
            Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] WlanSystemPreset(): called");

         // The queue is cleared before the preset, so the later calls that check ":WLAN" errors do
         // not pick up entries left from earlier commands.
         ClearErrorQueue(":WLAN");

         try
         {
            // The timeout is given in whole seconds and is at least 1. With the default of 120 it
            // is 120 s; with 0 or a negative value it becomes 1 s, while the wait below still
            // receives timeMaxSec * 1000, which can be 0 or negative.
            streamInterface.IOTimeout = new TimeSpan(0, 0, 0, (int) Math.Max(timeMaxSec, 1), 0);

            StringBuilder sbCommands; 
            // When _scpi2Cmw is set, the common "*RST" is used. Otherwise _scpiForm picks the
            // short mnemonic spelling (false) or the long mixed-case spelling (true) of the same
            // preset command. SCPI accepts both spellings for one header.
            if (_scpi2Cmw)
               sbCommands = new StringBuilder("*RST");
            else
               sbCommands = new StringBuilder(!_scpiForm ? ":QCOM:SYST:PRES" : ":QCOM:SYSTem:PRESet"); 

            // The wait limit is passed in milliseconds, so 120 s becomes 120000. The value 250 is
            // passed unchanged. A false return means completion was not seen in time. This throw
            // happens inside the try, so the catch below wraps it again, and callers see this
            // timeout text nested inside a second "WlanSystemPreset() failed: " message.
            if (!BlockReturnUntilOperationCompleted(sbCommands, timeMaxSec * 1000, 250, ":WLAN"))
            {
               streamInterface.IOTimeout = _ioTimeoutDefault;
               throw new WCNCustomException("WlanSystemPreset() failed: timeout");
            }
         }
         catch (Exception e)
         {
            // Any failure during the preset, including the timeout thrown above, resets the I/O
            // timeout before rethrowing. Without this, later commands would keep the long preset
            // timeout.
            streamInterface.IOTimeout = _ioTimeoutDefault;
            throw new WCNCustomException("WlanSystemPreset() failed: " + e);
         }

         // The success path also resets the timeout, so every way out of the preset block leaves
         // _ioTimeoutDefault in place before any further command is sent.
         streamInterface.IOTimeout = _ioTimeoutDefault;

         // An empty builder is passed with a limit of 5000 and the ":WLAN" subsystem, so this call
         // adds no command text of its own. It is made only for its error checking, before any
         // unit is set.
         SendCommandCheckForError(new StringBuilder(), 5000, ":WLAN");

         try
         {
            // All unit settings are joined by _scpiConcatenationToken and sent as one string in a
            // single SendCommand. The _scpi2Cmw path sets only frequency (Hz) and time (ms). The
            // other two paths also set absolute power to dBm and relative power to dBc.
            if (_scpi2Cmw)
            {
               StringBuilder sbCommands = new StringBuilder(":UNIT:FREQ HZ"); // note: ratio & percentage stay as default unit
               sbCommands.Append(_scpiConcatenationToken);
               sbCommands.Append(":UNIT:TIME MS");
               SendCommand(sbCommands);
            }
            else
            {
               // When _scpiForm is false the short mnemonics are used, and when it is true the
               // long mixed-case spellings are used. The four settings and their values are the
               // same in both branches.
               if (!_scpiForm)
               {
                  StringBuilder sbCommands = new StringBuilder(":QCOM:UNIT:FREQ HZ"); // note: ratio & percentage stay as default unit
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:POW:ABS DBM");
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:POW:REL DBC");
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:TIME MS");
                  SendCommand(sbCommands);
               }
               else
               {
                  StringBuilder sbCommands = new StringBuilder(":QCOM:UNIT:FREQuency HZ"); // note: ratio & percentage stay as default unit
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:POWer:ABSolute DBM");
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:POWer:RELative DBC");
                  sbCommands.Append(_scpiConcatenationToken);
                  sbCommands.Append(":QCOM:UNIT:TIME MS");
                  SendCommand(sbCommands);
               }
            }
         }
         catch (Exception e)
         {
            // Unit failures carry the "UNITs;" marker, so they can be told apart from preset
            // failures. By the time this runs, the preset has completed and the default timeout is
            // back in place.
            throw new WCNCustomException("WlanSystemPreset() failed: UNITs; " + e);
         }
  		}

      /// <summary>
      /// Writes the mask in decimal, then ",value" once for each set bit, scanning from bit 0
      /// upward. Example: portMask 5 (binary 101) with value 7 gives "5,7,7". The do-while body
      /// runs at least once, so a portMask of 0 writes just "0". The loop stops as soon as no
      /// higher bits remain, after at most 32 passes.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, int value)
      {
         commands.Append(portMask);

         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            // Shifting right moves the next bit into bit 0. portMask is a value parameter, so the
            // caller's mask is not changed.
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// A one-element array behaves like the single-value overload. Otherwise entries are packed:
      /// each set bit takes the next unused entry, whatever its bit position. Example: portMask 10
      /// (binary 1010) with values {3,4} gives "10,3,4". Entries beyond the number of set bits are
      /// never read.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, int[] values)
      {
         commands.Append(portMask);
         // A null array throws here, outside the try, so that exception is not wrapped. An empty
         // array takes the indexed branch below and fails there if any bit is set.
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            // If there are fewer entries than set bits, the IndexOutOfRangeException is wrapped.
            // Text already appended before the failure stays in the builder. The message shows
            // portMask as already shifted at the point of failure, not the caller's value, and
            // values through the array's ToString, which gives its type name.
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index++]);
                  }
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendActiveMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// This is the uint form of the single-value layout. Example: portMask 3 with value 9 gives
      /// "3,9,9".
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, uint value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses the same packed indexing as the int[] overload. Example: portMask 6 (binary 110) with
      /// values {1,2} gives "6,1,2", since bit 1 reads entry 0 and bit 2 reads entry 1.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, uint[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index++]);
                  }
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendActiveMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// The number text comes from StringBuilder.Append(double), which formats with the current
      /// culture. The decimal separator therefore follows the thread's culture. Example: portMask 1
      /// with value 2.5 gives "1,2.5" under a culture that uses a period.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, double value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses packed indexing like the int[] overload, with each double formatted by the current
      /// culture.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, double[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index++]);
                  }
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendActiveMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// The string is written without quotes. A null value appends nothing after its comma.
      /// Example: portMask 2 (binary 10) with value "A" gives "2,A"; bit 0 is clear, so nothing is
      /// written for it.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, string value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses packed indexing. A null entry leaves an empty slot after its comma rather than
      /// failing.
      /// </summary>
      protected void AppendActiveMaskParameters(StringBuilder commands, uint portMask, string[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index++]);
                  }
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendActiveMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Same scan as the unquoted overload, but each value is wrapped in single quotes. Example:
      /// portMask 3 with value "X" gives "3,'X','X'".
      /// </summary>
      protected void AppendActiveMaskTextParameters(StringBuilder commands, uint portMask, string value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",'");
               commands.Append(value);
               commands.Append("'");
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses packed indexing with quotes. Example: portMask 5 (binary 101) with values {"a","b"}
      /// gives "5,'a','b'". A one-element array repeats its entry for each set bit.
      /// </summary>
      protected void AppendActiveMaskTextParameters(StringBuilder commands, uint portMask, string[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",'");
                  commands.Append(values[0]);
                  commands.Append("'");
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",'");
                     commands.Append(values[index++]);
                     commands.Append("'");
                  }
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               // The wrap behaves as in the other packed overloads: partial output stays in the
               // builder and the message shows the shifted mask.
               throw new WCNCustomException("AppendActiveMaskTextParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes no mask prefix. Commas go only between values, so appendComma stays false until the
      /// first value is written. Example: portMask 5 with value 7 gives "7,7". A portMask of 0
      /// leaves the builder unchanged.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, int value)
      {
         bool appendComma = false;
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               if (appendComma)
                  commands.Append(",");
               else
                  appendComma = true;
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Indexing is positional: bit i reads values[i]. Example: portMask 10 (bits 1 and 3) with
      /// values {0,5,0,8} gives "5,8". The array must reach the highest set bit, and entries at
      /// clear positions are never read. A one-element array instead repeats its single entry for
      /// each set bit.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, int[] values)
      {
         bool appendComma = false;
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  if (appendComma)
                     commands.Append(",");
                  else
                     appendComma = true;
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     if (appendComma)
                        commands.Append(",");
                     else
                        appendComma = true;
                     commands.Append(values[index]);
                  }
                  // index advances on every pass, whether the bit is set or clear. This ties each
                  // entry to its bit position rather than to the order of set bits, which is what
                  // separates these overloads from the packed ActiveMask ones.
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               // An array shorter than the highest set bit position plus one fails here. Values
               // already appended stay in the builder.
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// This is the uint form of the prefix-free layout. Example: portMask 6 (binary 110) with
      /// value 4 gives "4,4".
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, uint value)
      {
         bool appendComma = false;
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               if (appendComma)
                  commands.Append(",");
               else
                  appendComma = true;
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing. Example: portMask 1 with values {9,3} gives "9"; entry 1 is
      /// never read because bit 1 is clear.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, uint[] values)
      {
         bool appendComma = false;
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  if (appendComma)
                     commands.Append(",");
                  else
                     appendComma = true;
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     if (appendComma)
                        commands.Append(",");
                     else
                        appendComma = true;
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// The number is formatted with the current culture by StringBuilder.Append(double). Example:
      /// portMask 3 with 1.5 gives "1.5,1.5" under a period-decimal culture.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, double value)
      {
         bool appendComma = false;
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               if (appendComma)
                  commands.Append(",");
               else
                  appendComma = true;
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing over doubles. Bit i reads values[i], each formatted with the
      /// current culture.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, double[] values)
      {
         bool appendComma = false;
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  if (appendComma)
                     commands.Append(",");
                  else
                     appendComma = true;
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     if (appendComma)
                        commands.Append(",");
                     else
                        appendComma = true;
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes the string unquoted and comma-separated with no prefix. A null value writes nothing
      /// but still gets its separating comma when it is not first.
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, string value)
      {
         bool appendComma = false;
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               if (appendComma)
                  commands.Append(",");
               else
                  appendComma = true;
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing over strings. Example: portMask 4 (bit 2) with values
      /// {"a","b","c"} gives "c".
      /// </summary>
      protected void AppendBitMaskData(StringBuilder commands, uint portMask, string[] values)
      {
         bool appendComma = false;
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  if (appendComma)
                     commands.Append(",");
                  else
                     appendComma = true;
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     if (appendComma)
                        commands.Append(",");
                     else
                        appendComma = true;
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes the mask as a prefix, then ",value" for each set bit. For a single value this
      /// matches AppendActiveMaskParameters exactly; the two families differ only in how array
      /// overloads pick entries. Example: portMask 5 with value 2 gives "5,2,2".
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, uint value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing after the mask prefix. Example: portMask 6 (bits 1 and 2) with
      /// values {9,1,2} gives "6,1,2"; entry 0 is skipped because bit 0 is clear.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, uint[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// This is the int form of the prefix-and-repeat layout. A portMask of 0 writes only "0",
      /// because the do-while checks bit 0 once before stopping.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, int value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing. The same call through the ActiveMask overload would read entries
      /// 0 and 1 instead of the entries at the set-bit positions.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, int[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Doubles are formatted with the current culture. Example: portMask 2 with 0.25 gives
      /// "2,0.25" under a period-decimal culture.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, double value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing over doubles after the mask prefix.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, double[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// The string is written unquoted after the mask prefix. Use AppendBitMaskTextParameters when
      /// quotes are needed.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, string value)
      {
         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(value);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// Uses positional indexing over strings. A one-element array repeats its entry for every set
      /// bit, whatever the bit positions.
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, string[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(values[0]);
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index]);
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// The token is chosen once from _scpiForm: "1"/"0" when it is false and "ON"/"OFF" when it
      /// is true. Example: portMask 3 with true and _scpiForm set gives "3,ON,ON".
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, bool value)
      {
         string stateValueString;
         if (!_scpiForm)
            stateValueString = value ? "1" : "0";
         else
            stateValueString = value ? "ON" : "OFF";

         commands.Append(portMask);
         uint shiftedMask;
         do
         {
            if ((portMask & 0x01) != 0)
            {
               commands.Append(",");
               commands.Append(stateValueString);
            }
            shiftedMask = portMask >> 1;
            portMask = shiftedMask;
         }
         while (shiftedMask != 0);
      }

      /// <summary>
      /// With a one-element array, the token is recomputed from values[0] on each pass and gives
      /// the same text every time. Otherwise both tokens are fixed before the loop and entries are
      /// read by bit position. Example: portMask 5 with values {true,false,false} and _scpiForm
      /// false gives "5,1,0".
      /// </summary>
      protected void AppendBitMaskParameters(StringBuilder commands, uint portMask, bool[] values)
      {
         commands.Append(portMask);
         string stateValueString;
         if (values.Length == 1)
         {
            uint shiftedMask;
            do
            {
               if (!_scpiForm)
                  stateValueString = values[0] ? "1" : "0";
               else
                  stateValueString = values[0] ? "ON" : "OFF";

               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",");
                  commands.Append(stateValueString);
               }
               shiftedMask = portMask >> 1;
               portMask = shiftedMask;
            }
            while (shiftedMask != 0);
         }
         else
         {
            string falseValueString, trueValueString;

            if (!_scpiForm)
            {
               falseValueString = "0";
               trueValueString = "1";
            }
            else
            {
               falseValueString = "OFF";
               trueValueString = "ON";
            }

            try
            {
               int index = 0;
               uint shiftedMask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",");
                     commands.Append(values[index] ? trueValueString : falseValueString);
                  }
                  // This is the same positional advance as the other BitMask overloads, so
                  // values.Length must exceed the highest set bit.
                  index++;
                  shiftedMask = portMask >> 1;
                  portMask = shiftedMask;
               }
               while (shiftedMask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes bitMask, then, for each bit set in it, the state of the same bit in statePortMask.
      /// Example: bitMask 6 with statePortMask 4 gives "6,0,1", or "6,OFF,ON" when _scpiForm is
      /// set. Bits set only in statePortMask are ignored. A bitMask of 0 writes just "0".
      /// </summary>
      protected void AppendBitMaskStateMask(StringBuilder commands, uint bitMask, uint statePortMask)
      {
         int index = 0;
         commands.Append(bitMask);
         if (!_scpiForm)
         {
            while (true)
            {
               if ((((bitMask >> index) & 1) != 0))
               {
                  commands.Append(((statePortMask >> index) & 1) == 0 ? ",0" : ",1");
               }
               uint mask = bitMask;
               int num = index + 1;
               index = num;
               // The num < 32 test is needed because C# masks a uint shift count to its low five
               // bits. Shifting by 32 equals shifting by 0, so with bit 31 set the loop would
               // continue past bit 31 without it.
               if (num < 32 && mask >> num != 0)
               {
                  continue;
               }
               return;
            }
         }
         else
         {
            // Runs the same scan as the branch above, writing ",ON" or ",OFF" instead of ",1" or
            // ",0". It ends with break where the other branch uses return, which has the same
            // effect here.
            while (true)
            {
               if ((((bitMask >> index) & 1) != 0))
               {
                  commands.Append(((statePortMask >> index) & 1) == 0 ? ",OFF" : ",ON");
               }
               uint mask = bitMask;
               int num = index + 1;
               index = num;
               if (num < 32 && mask >> num != 0)
               {
                  continue;
               }
               break;
            }
         }
      }

      /// <summary>
      /// Uses positional indexing and wraps each value in single quotes, after the mask prefix.
      /// Example: portMask 2 with values {"a","b"} gives "2,'b'".
      /// </summary>
      protected void AppendBitMaskTextParameters(StringBuilder commands, uint portMask, string[] values)
      {
         commands.Append(portMask);
         if (values.Length == 1)
         {
            uint mask;
            do
            {
               if ((portMask & 0x01) != 0)
               {
                  commands.Append(",'");
                  commands.Append(values[0]);
                  commands.Append("'");
               }
               mask = portMask >> 1;
               portMask = mask;
            }
            while (mask != 0);
         }
         else
         {
            try
            {
               int index = 0;
               uint mask;
               do
               {
                  if ((portMask & 0x01) != 0)
                  {
                     commands.Append(",'");
                     commands.Append(values[index]);
                     commands.Append("'");
                  }
                  index++;
                  mask = portMask >> 1;
                  portMask = mask;
               }
               while (mask != 0);
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendBitMaskTextParameters() failed: " + portMask + ", value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes count, then count copies of the value. Example: count 3 with value 4 gives
      /// "3,4,4,4". A count of 0 or less writes only the count, such as "0" or "-2", because the
      /// loop body never runs.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, int value)
      {
         commands.Append(count);
         for (int index = 0; index < count; index++)
         {
            commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// A one-element array repeats its entry count times. Otherwise entries 0 through count-1 are
      /// written in order. The prefix is always the count argument, not values.Length, so extra
      /// entries are ignored and a shorter array fails after partial output.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, int[] values)
      {
         commands.Append(count);
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendCountParameters() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// This is the uint form. Example: count 2 with value 7 gives "2,7,7".
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, uint value)
      {
         commands.Append(count);
         for (int index = 0; index < count; index++)
         {
            commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// Reads entries by index from 0 up to count-1, or repeats a single entry.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, uint[] values)
      {
         commands.Append(count);
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendCountParameters() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Doubles are formatted with the current culture. Example: count 2 with 1.5 gives
      /// "2,1.5,1.5" under a period-decimal culture.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, double value)
      {
         commands.Append(count);
         for (int index = 0; index < count; index++)
         {
            commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// Reads doubles by index from 0 up to count-1, or repeats a single entry.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, double[] values)
      {
         commands.Append(count);
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendCountParameters() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Strings are written unquoted. A null value leaves empty slots, for example "2,," for count
      /// 2.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, string value)
      {
         commands.Append(count);
         for (int index = 0; index < count; index++)
         {
            commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// Reads strings by index from 0 up to count-1, unquoted.
      /// </summary>
      protected void AppendCountParameters(StringBuilder commands, int count, string[] values)
      {
         commands.Append(count);
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendCountParameters() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Each copy is wrapped in single quotes. Example: count 2 with "v" gives "2,'v','v'".
      /// </summary>
      protected void AppendCountTextParameters(StringBuilder commands, int count, string value)
      {
         commands.Append(count);
         for (int index = 0; index < count; index++)
         {
            commands.Append(",'");
            commands.Append(value);
            commands.Append("'");
         }
      }

      /// <summary>
      /// Quotes each entry and reads by index from 0 up to count-1. A one-element array repeats its
      /// entry count times.
      /// </summary>
      protected void AppendCountTextParameters(StringBuilder commands, int count, string[] values)
      {
         commands.Append(count);
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               commands.Append(",'");
               commands.Append(values[0]);
               commands.Append("'");
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  commands.Append(",'");
                  commands.Append(values[index]);
                  commands.Append("'");
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendCountTextParameters() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Writes no count prefix, and commas go only between values. Example: count 3 with value 4
      /// gives "4,4,4". A count of 0 or less leaves the builder unchanged.
      /// </summary>
      protected void AppendData(StringBuilder commands, int count, int value)
      {
         for (int index = 0; index < count; index++)
         {
            if (index != 0)
               commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// Writes entries 0 through count-1, comma-separated with no prefix, or repeats a one-element
      /// array count times. A count above the array length fails after partial output.
      /// </summary>
      protected void AppendData(StringBuilder commands, int count, int[] values)
      {
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               if (index != 0)
                  commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  if (index != 0)
                     commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendData() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// This is the uint form. Example: count 2 with value 5 gives "5,5".
      /// </summary>
      protected void AppendData(StringBuilder commands, int count, uint value)
      {
         for (int index = 0; index < count; index++)
         {
            if (index != 0)
               commands.Append(",");
            commands.Append(value);
         }
      }

      /// <summary>
      /// Reads uint entries by index from 0 up to count-1, or repeats a single entry.
      /// </summary>
      protected void AppendData(StringBuilder commands, int count, uint[] values)
      {
         if (values.Length == 1)
         {
            for (int index = 0; index < count; index++)
            {
               if (index != 0)
                  commands.Append(",");
               commands.Append(values[0]);
            }
         }
         else
         {
            try
            {
               for (int index = 0; index < count; index++)
               {
                  if (index != 0)
                     commands.Append(",");
                  commands.Append(values[index]);
               }
            }
            catch (Exception e)
            {
               throw new WCNCustomException("AppendData() failed: count (" + count + "), value(s)= " + values + ", " + e);
            }
         }
      }

      /// <summary>
      /// Doubles are formatted with the current culture. Example: count 2 with 0.5 gives "0.5,0.5"
      /// under a period-decimal culture.
      /// </summary>
      protected void AppendData(StringBuilder commands, int count, double value)
      {
         for (int index = 0; index < count; index++)
         {
            if (index != 0)
               commands.Append(",");
            commands.Append(value);
         }
      }
   }
}
