/*
 * Reads four command-line arguments, waits for the given delay, optionally prints an embedded text
 * resource, and then prints the input power, the voltage and a doubled power value. The process
 * exit code is 0 when the doubled power is between 500 and 1500, and -2 otherwise.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ScriptTest
{
   class Script
   {
      [STAThread]
      static int Main(string[] args)
      {
          // With fewer than four arguments nothing runs and the method returns -2 at the end.
          // Non-numeric values make Parse throw.
          if (args.Length > 3)
          {
              #region load arguments

              int INPUT_DELAY = Int32.Parse(args[0]);
              double INPUT_POWER = double.Parse(args[1]);
              int INPUT_VOLTAGE = Int32.Parse(args[2]);
              bool SEND_FILE = Convert.ToBoolean(args[3]);

              // For example, an input power of 300 gives 600, which passes the range check below.
              double PRETEST_GOOD_POWER = (INPUT_POWER * 2);
              Thread.Sleep(INPUT_DELAY);

              #endregion load arguments
              #region send file 

              if (SEND_FILE)
              {
                  Assembly _assembly;
                  System.IO.Stream _imageStream;

                  _assembly = Assembly.GetExecutingAssembly();
                  _imageStream = _assembly.GetManifestResourceStream("ScriptTest.InputFile.txt");
                  RichTextBox outputTextBox = new RichTextBox();
                  // Reads the resource stream as plain text so it can be echoed to the console.
                  outputTextBox.LoadFile(_imageStream, RichTextBoxStreamType.PlainText);
                  Console.WriteLine(outputTextBox.Text);
              }

              #endregion send file
              #region print input


              Console.WriteLine("Input Power: " + INPUT_POWER);
              Console.WriteLine("Input Volts: " + INPUT_VOLTAGE);

              Console.WriteLine("Calculating Good Power Level ...");

              Console.WriteLine("Good Power Level: " + PRETEST_GOOD_POWER);

              Console.WriteLine(".Good Power Level ." + PRETEST_GOOD_POWER);

              #endregion print input

              #region calculate good power level

               // Both bounds are inclusive. An input of 250 gives exactly 500 and returns 0, while
               // 751 gives 1502 and returns -2.
               if ((PRETEST_GOOD_POWER) >= 500 && PRETEST_GOOD_POWER <= 1500)
              {
                  return 0;
              }
              else
              {
                  return -2;
              }

              #endregion  calculate good power level
          }

          return -2;
      }
  }
}
