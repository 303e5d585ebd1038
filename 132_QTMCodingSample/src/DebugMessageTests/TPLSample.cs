/*
 * Sends scripted sequences of calls to a debug-message log window that the caller names, using the
 * static DebugMessage methods from the kernel interface. The recording methods follow one pattern:
 * set the list of filter names, start a test, open and close contexts, print messages each tagged
 * with a filter name, and stop the test. Four methods default to the window name "TPL", so when
 * run with defaults they all address the same window. The other two use their own default names.
 * No fields are shared; the window name passed in is the only link between methods, and each
 * method returns true.
 */
using System;
using System.Collections.Generic;


namespace DebugMessageTests
{
    using RALNOZA.QTMDotNetKernelInterface;
    using System.Threading;

    /// <summary>
    /// Each public bool method takes its window name through a QTMParameter attribute whose
    /// ArgumentName matches the method parameter.
    /// </summary>
    [QTMTestClass]
    public class TPLSample
    {
        public enum Bands { CDMA800, CDMA1900 };

  
        
        /// <summary>
        /// Sixteen filtered messages are written inside context "Level 1", then one message in a
        /// nested "Level 2", and ten more after both contexts are closed.
        /// </summary>
        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "TPL")]
        public bool TPLExample(string tpl2WindowName)
        {
            // Eight names are set as filters, and the loop below spreads its messages over exactly
            // these eight.
            string[] filters = {"FILTER0","FILTER1","FILTER2","FILTER3","FILTER4","FILTER5","FILTER6","FILTER7"};
            List<string> myfilters = new List<string>(filters);
            DebugMessage.TPLSetFilters(tpl2WindowName, myfilters);
            DebugMessage.TPLStartTest(tpl2WindowName, "TPLExample");
            DebugMessage.TPLStartContext(tpl2WindowName, "Level 1", "Algorithm");
            for (int i = 0; i < 16; i++)
            {
                string msg = String.Format("this is msg {0}", i);
                // i % 8 sends messages 0 and 8 to FILTER0 and messages 7 and 15 to FILTER7, so
                // each filter gets two of the sixteen messages.
                string filt = String.Format("FILTER{0}", i % 8);
                DebugMessage.TPLPrintMessage(tpl2WindowName, filt, msg);
                // A 50 ms pause after each print spaces the entries out in time, and the loop adds
                // about 0.8 s in total.
                Thread.Sleep(50);
            }
            // This context is opened while "Level 1" is still open, so the message text marks it
            // as level 2.
            DebugMessage.TPLStartContext(tpl2WindowName, "Level 2","Algorithm2");
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "this message belongs to level 2");
            Thread.Sleep(50);
            // The first stop closes "Level 2", which is why the next message is labelled level 1;
            // the second stop closes "Level 1".
            DebugMessage.TPLStopContext(tpl2WindowName);
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER4", "this message belongs to level 1");
            Thread.Sleep(50);
            DebugMessage.TPLStopContext(tpl2WindowName);
            // These ten prints come after both contexts are stopped but before the test is
            // stopped.
            for (int i = 0; i<10; i++)
              {
                  DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "test");
                  Thread.Sleep(50);
            }
            // Matches the TPLStartTest call above, so the whole sequence runs under one test.
            DebugMessage.TPLStopTest(tpl2WindowName);
            return true;
        }

        /// <summary>
        /// Two tests are written one after the other on the same window, and each one has init, run
        /// and exit contexts.
        /// </summary>
        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "TPL")]
        public bool TPLExample2(string tpl2WindowName)
        {

            string[] filters = {"ALG","ALG_MGR","QMSL","FILTER3" };
            List<string> myfilters = new List<string>(filters);
            DebugMessage.TPLSetFilters(tpl2WindowName, myfilters);
            DebugMessage.TPLStartTest(tpl2WindowName, "CheckPhone Communication");
            // In the first test every context is closed before the next one opens, so the three
            // contexts are siblings.
            DebugMessage.TPLStartContext(tpl2WindowName, "init", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName,  "ALG","init");
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStartContext(tpl2WindowName, "run", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "ALG","run");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "QMSL", "rsdsgn");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER3", "rsdsdsgn");
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStartContext(tpl2WindowName, "exit", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName,  "ALG","exit");
            DebugMessage.TPLStopContext(tpl2WindowName);
           
            DebugMessage.TPLStopTest(tpl2WindowName);


            // The second test nests three contexts inside "init". The three stops below then close
            // them in reverse order, innermost first.
            DebugMessage.TPLStartTest(tpl2WindowName, "XO Cal:collectSample");
            DebugMessage.TPLStartContext(tpl2WindowName, "init", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "ALG","init");
            DebugMessage.TPLStartContext(tpl2WindowName, "setRFMode", "ALG");
            // "Phone" is a filter name that does not appear in the list set above.
            DebugMessage.TPLPrintMessage(tpl2WindowName, "Phone", "setRFMode");
            DebugMessage.TPLStartContext(tpl2WindowName, "uut_setblock", "ALG");
            // "uut_setblock" is opened and closed at once, with no message in between.
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStartContext(tpl2WindowName, "run", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "ALG","run");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "QMSL", "rsdsgn");
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER3", "rsdsdsgn");
            DebugMessage.TPLStopContext(tpl2WindowName);
            DebugMessage.TPLStartContext(tpl2WindowName, "exit", "ALG");
            DebugMessage.TPLPrintMessage(tpl2WindowName,  "ALG","exit");
            DebugMessage.TPLStopContext(tpl2WindowName);

            DebugMessage.TPLStopTest(tpl2WindowName);
            return true;
        }

        /// <summary>
        /// Both arguments come from attributes, and the attribute order differs from the parameter
        /// order; binding is by name.
        /// </summary>
        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "TPL")]
        [QTMParameter(ArgumentName = "fileName", DefaultValue = @"c:\temp\bbyl.tpl2")]
        public bool SaveTPLToFile(string fileName, string tpl2WindowName)
        {
            // The window name goes first and the file name second, which is the reverse of this
            // method's own parameter order.
            DebugMessage.TPLSaveToFile(tpl2WindowName, fileName);
            return true;
        }

        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "TPL")]
        public bool cleartpl2(string tpl2WindowName)
        {
            // Acts only on the named window.
            DebugMessage.TPLClear(tpl2WindowName);
            return true;
        }

        /// <summary>
        /// Twelve filters are used here. The first test holds only the loop messages, and the
        /// contexts that follow are opened after that test has been stopped.
        /// </summary>
        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "Example2")]
        public bool Example2(string tpl2WindowName)
        {
            string[] filters = { "FILTER0", "FILTER1", "FILTER2", "FILTER3", "FILTER4", "FILTER5", "FILTER6", "FILTER7", "FILTER8" ,"FILTER9","FILTER10","FILTER11"};
            List<string> myfilters = new List<string>(filters);
            DebugMessage.TPLSetFilters(tpl2WindowName, myfilters);
            DebugMessage.TPLStartTest(tpl2WindowName, "TPLExample");
            for (int i = 0; i < 16; i++)
            {
                string msg = String.Format("this is msg {0}", i);
                // i % 12 wraps at 12: messages 12 to 15 go to FILTER0 to FILTER3, so those four
                // filters get two messages each and FILTER4 to FILTER11 get one.
                string filt = String.Format("FILTER{0}", i % 12);
                DebugMessage.TPLPrintMessage(tpl2WindowName, filt, msg);
                Thread.Sleep(50);
            }
            DebugMessage.TPLStopTest(tpl2WindowName);
            // "Level 2" and "Context2" are each opened and closed while no test is started.
            DebugMessage.TPLStartContext(tpl2WindowName, "Level 2","Algorithm2");
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "this message belongs to level 2");
            Thread.Sleep(50);
            DebugMessage.TPLStopContext(tpl2WindowName);
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER4", "this message belongs to level 1");
            DebugMessage.TPLStartContext(tpl2WindowName, "Context2", "Algorithm2");
            Thread.Sleep(50);
            DebugMessage.TPLStopContext(tpl2WindowName);
            // A second test, "Test3", holds only the ten FILTER1 messages.
            DebugMessage.TPLStartTest(tpl2WindowName, "Test3");
            for (int i = 0; i<10; i++)
              {
                  DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "test");
                  Thread.Sleep(50);
            }
            DebugMessage.TPLStopTest(tpl2WindowName);
            return true;
        }

        /// <summary>
        /// Uses the same eight-filter loop as TPLExample, but the calls below follow a different
        /// order.
        /// </summary>
        [QTMParameter(ArgumentName = "tpl2WindowName", DefaultValue = "ErrorExample")]
        public bool ErrorExample(string tpl2WindowName)
        {
            string[] filters = { "FILTER0", "FILTER1", "FILTER2", "FILTER3", "FILTER4", "FILTER5", "FILTER6", "FILTER7" };
            List<string> myfilters = new List<string>(filters);
            DebugMessage.TPLSetFilters(tpl2WindowName, myfilters);
            // A context is opened here without a TPLStartTest before it.
            DebugMessage.TPLStartContext(tpl2WindowName, "TPLExample","test");
            for (int i = 0; i < 16; i++)
            {
                string msg = String.Format("this is msg {0}", i);
                string filt = String.Format("FILTER{0}", i % 8);
                DebugMessage.TPLPrintMessage(tpl2WindowName, filt, msg);
                Thread.Sleep(50);
            }
            // "Level 2" and "Context2" are started here, and no TPLStopContext call follows either
            // of them.
            DebugMessage.TPLStartContext(tpl2WindowName, "Level 2","Algorithm2");
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "this message belongs to level 2");
            Thread.Sleep(50);
            Thread.Sleep(50);
            DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER4", "this message belongs to level 1");
            DebugMessage.TPLStartContext(tpl2WindowName, "Context2", "Algorithm2");
            Thread.Sleep(50);
            // TPLStopTest is called with no matching TPLStartTest earlier in this method. "Test3"
            // then starts and stops normally.
            DebugMessage.TPLStopTest(tpl2WindowName);
            DebugMessage.TPLStartTest(tpl2WindowName, "Test3");
            for (int i = 0; i<10; i++)
              {
                  DebugMessage.TPLPrintMessage(tpl2WindowName, "FILTER1", "test");
                  Thread.Sleep(50);
            }
            DebugMessage.TPLStopTest(tpl2WindowName);
            return true;
        }
    }

}
